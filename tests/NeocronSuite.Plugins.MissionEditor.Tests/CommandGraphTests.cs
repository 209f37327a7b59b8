/*
 * Drives the MEF-composed Editor from the template script, whose Startpoint and Endpoint nodes
 * start the graph with Startpoint's say and answer. It checks that one graph selection reaches the
 * command bar and properties pane, that an answer's chosen target and text reach the built script,
 * that reselecting a node rebuilds the graph once per change, and that connections track their
 * connectors.
 */
using System.Linq;
using System.Windows;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Editors;
using NeocronSuite.Plugins.MissionEditor.Models.Logic;
using NeocronSuite.Plugins.MissionEditor.Models.Repository;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class CommandGraphTests
    {
        [Fact]
        public void SelectedCommandReachesThePropertiesPane()
        {
            var editor = Editor.WithNewScript(out _);
            var network = editor.Get<CommandEditorViewModel>().Network;
            var say = network.Nodes[0];
            var answer = network.Nodes[1];
            var connection = network.Connections.Single();
            // The one connection starts at the answer's input and ends at the say's output, so it
            // is held from the answer back to the command it hangs under, not the other way round.
            Assert.Same(answer.InputConnector, connection.SourceConnector);
            Assert.Same(say.OutputConnector, connection.DestConnector);
            var properties = editor.Get<CommandPropertiesViewModel>();

            editor.SelectCommand(say.Command);
            Assert.Same(say.Command, editor.Get<CommandBarViewModel>().SelectedCommand);
            Assert.IsType<SayEditor>(properties.CurrentEditor);

            editor.SelectCommand(answer.Command);
            // The template answer already points at Endpoint, so its editor opens with that node
            // selected.
            Assert.Equal("Endpoint", Assert.IsType<AnswerEditor>(properties.CurrentEditor).SelectedNode.Name);

            editor.SelectNode("Endpoint");
            // Network is read again because selecting Endpoint rebuilds the graph; the nodes
            // captured above belong to Startpoint's graph.
            editor.SelectCommand(editor.Get<CommandEditorViewModel>().Network.Nodes[1].Command);
            Assert.IsType<NoEditor>(properties.CurrentEditor);

            editor.SelectCommand(null);
            Assert.Null(editor.Get<CommandBarViewModel>().SelectedCommand);
            Assert.IsType<NoEditor>(properties.CurrentEditor);
        }

        [Fact]
        public void AnswerTargetChosenInTheEditorIsBuiltAsThatNodesPosition()
        {
            var editor = Editor.WithNewScript(out _);
            // With Endpoint selected, the added node lands after it as the third node, position 2,
            // which is the number the answer must build with below.
            editor.SelectNode("Endpoint");
            editor.Get<NodeNavigatorViewModel>().AddNodeCommand.Execute(null);
            editor.SelectNode("Startpoint");
            var answer = editor.Get<DataModel>().Mission.Dialog.Nodes[0].Commands.OfType<Answer>().Single();
            editor.SelectCommand(answer);
            var answerEditor = (AnswerEditor)editor.Get<CommandPropertiesViewModel>().CurrentEditor;

            answerEditor.SelectedNode = answerEditor.Nodes.Single(node => node.Name == "New Node");
            answerEditor.Text = "Anything else?";

            Assert.Contains("ANSWER(\"Anything else?\", 2)", editor.Get<DataModel>().Mission.Build());

            // The target list clears its selection: the answer keeps no target, and a quote in its text stays inside the string.
            answerEditor.SelectedNode = null;
            answerEditor.Text = "Say \"bye\"";
            // With no target the second argument is left empty, and the inner quotes come out
            // escaped with a backslash.
            Assert.Contains("ANSWER(\"Say \\\"bye\\\"\", )", editor.Get<DataModel>().Mission.Build());
        }

        [Fact]
        public void AnswerWhoseTargetNodeWasDeletedOpensWithoutATarget()
        {
            var editor = Editor.WithNewScript(out _);
            var navigator = editor.Get<NodeNavigatorViewModel>();
            // Delete needs more than two nodes, so a third is added before Endpoint, the answer's
            // target, can be removed.
            navigator.AddNodeCommand.Execute(null);
            editor.SelectNode("Endpoint");
            navigator.DeleteNodeCommand.Execute(null);
            editor.SelectNode("Startpoint");

            editor.SelectCommand(navigator.SelectedNode.Commands.OfType<Answer>().Single());

            Assert.Null(Assert.IsType<AnswerEditor>(editor.Get<CommandPropertiesViewModel>().CurrentEditor).SelectedNode);
        }

        [Fact]
        public void ANodeSelectedAgainRebuildsItsGraphOncePerChange()
        {
            var editor = Editor.WithNewScript(out _);
            var graph = editor.Get<CommandEditorViewModel>();
            editor.SelectNode("Endpoint");
            editor.SelectNode("Startpoint");
            editor.SelectCommand(graph.Network.Nodes[0].Command);
            var rebuilds = 0;
            // Counting starts only after the setup selections, so it sees just the rebuilds caused
            // by adding the answer.
            graph.PropertyChanged += (sender, args) => rebuilds += args.PropertyName == nameof(graph.Network) ? 1 : 0;

            editor.Get<CommandBarViewModel>().AddAnswerCommand.Execute(null);

            // Startpoint was selected twice, yet one added answer raises exactly one Network
            // change.
            Assert.Equal(1, rebuilds);
        }

        [Fact]
        public void ConnectionsFollowTheirConnectorsUntilRemoved()
        {
            var network = new Network();
            var source = new Connector();
            var dest = new Connector();
            var connection = new Connection { SourceConnector = source, DestConnector = dest };
            network.Connections.Add(connection);

            source.Hotspot = new Point(1, 2);
            dest.Hotspot = new Point(3, 4);
            Assert.Equal(new Point(1, 2), connection.SourceConnectorHotspot);
            Assert.Equal(new Point(3, 4), connection.DestConnectorHotspot);

            // Clearing the network's collection detaches the connection from both connectors and
            // drops its source, so removal alone ends the tracking.
            network.Connections.Clear();
            Assert.Empty(source.AttachedConnections);
            Assert.Empty(dest.AttachedConnections);
            Assert.Null(connection.SourceConnector);
        }
    }
}
