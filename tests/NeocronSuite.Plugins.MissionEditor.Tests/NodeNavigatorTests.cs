/*
 * Checks how the navigator adds and deletes nodes: where new nodes go, how positions are
 * renumbered, which node is selected after a delete, and when the delete command is enabled.
 */
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class NodeNavigatorTests
    {
        [Fact]
        public void AddInsertsAfterTheSelectionAndRenumbers()
        {
            var navigator = Editor.WithNewScript(out _).Get<NodeNavigatorViewModel>();
            var deleteUpdates = 0;
            navigator.DeleteNodeCommand.CanExecuteChanged += (sender, args) => deleteUpdates++;

            navigator.AddNodeCommand.Execute(null);

            Assert.Equal(new[] { "Startpoint", "New Node", "Endpoint" }, navigator.Nodes.Select(node => node.Name));
            Assert.Equal(new[] { 0, 1, 2 }, navigator.Nodes.Select(node => node.Position));
            // The delete button learns that a third node makes it usable.
            Assert.Equal(1, deleteUpdates);
            Assert.True(navigator.DeleteNodeCommand.CanExecute(null));
        }

        [Fact]
        public void DeleteNeedsMoreThanTwoNodesAndSelectsTheNeighbour()
        {
            var navigator = Editor.WithNewScript(out _).Get<NodeNavigatorViewModel>();
            Assert.False(navigator.DeleteNodeCommand.CanExecute(null));
            navigator.AddNodeCommand.Execute(null);
            navigator.AddNodeCommand.Execute(null);
            // Both added nodes sit between Startpoint and Endpoint.
            var added = navigator.Nodes.Skip(1).Take(2).ToArray();

            navigator.SelectedNode = navigator.Nodes[0];
            // Deleting the first node selects the node that moves into its place.
            navigator.DeleteNodeCommand.Execute(null);
            Assert.Same(added[0], navigator.SelectedNode);

            navigator.SelectedNode = navigator.Nodes[2];
            // Deleting the last node, Endpoint, leaves no next neighbour, so the one before it is
            // selected.
            navigator.DeleteNodeCommand.Execute(null);
            Assert.Same(added[1], navigator.SelectedNode);

            Assert.Equal(added, navigator.Nodes);
            Assert.Equal(new[] { 0, 1 }, navigator.Nodes.Select(node => node.Position));
            // Back to two nodes, delete is disabled again.
            Assert.False(navigator.DeleteNodeCommand.CanExecute(null));
        }
    }
}
