/*
 * Checks the command bar's add and delete commands against a fresh script. Each test moves the
 * selection through the editor, checks CanExecute before and after, runs the command, and then
 * inspects the selected node's commands and the command editor's network. xUnit builds a new
 * instance for each test, so every test starts from its own editor, Say and Answer.
 */
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class CommandBarTests
    {
        /// <summary>
        /// The discarded out value is not needed by these tests.
        /// </summary>
        private readonly Editor editor = Editor.WithNewScript(out _);
        private readonly CommandBarViewModel bar;
        private readonly CommandBase say;
        private readonly Answer answer;

        /// <summary>
        /// Startpoint is selected: a Say and an Answer that follows it.
        /// </summary>
        public CommandBarTests()
        {
            bar = editor.Get<CommandBarViewModel>();
            // Single throws unless the selected node holds exactly one non-Answer and one Answer,
            // so every test first confirms the shape it relies on.
            say = SelectedNode.Commands.Single(command => !(command is Answer));
            answer = SelectedNode.Commands.OfType<Answer>().Single();
        }

        private Node SelectedNode => editor.Get<NodeNavigatorViewModel>().SelectedNode;

        [Fact]
        public void SayStartsAnEmptyNodeOnlyWhileNothingIsSelected()
        {
            // Startpoint already holds commands, so Say is refused there.
            Assert.False(bar.AddSayCommand.CanExecute(null));
            editor.Get<NodeNavigatorViewModel>().AddNodeCommand.Execute(null);
            editor.SelectNode("New Node");
            Assert.True(bar.AddSayCommand.CanExecute(null));
            var updates = 0;
            // Subscribing only after the checks counts just the notification raised by the Execute
            // call below.
            bar.AddSayCommand.CanExecuteChanged += (sender, args) => updates++;

            bar.AddSayCommand.Execute(null);

            Assert.Null(Assert.IsType<Say>(SelectedNode.Commands.Single()).ParentCommand);
            Assert.Equal(1, updates);
            // The node is no longer empty, so Say stays refused whether or not its command is
            // selected.
            Assert.False(bar.AddSayCommand.CanExecute(null));
            editor.SelectCommand(SelectedNode.Commands.Single());
            Assert.False(bar.AddSayCommand.CanExecute(null));
        }

        [Fact]
        public void AnswerFollowsTheSelectedSayOrJoinsTheSelectedAnswersSay()
        {
            Assert.False(bar.AddAnswerCommand.CanExecute(null));

            editor.SelectCommand(say);
            Assert.True(bar.AddAnswerCommand.CanExecute(null));
            bar.AddAnswerCommand.Execute(null);
            editor.SelectCommand(answer);
            Assert.True(bar.AddAnswerCommand.CanExecute(null));
            bar.AddAnswerCommand.Execute(null);

            // Three Answers: the original one, one added after the Say, and one added with the
            // Answer selected, which joins that Answer's Say rather than following the Answer.
            Assert.Equal(3, SelectedNode.Commands.OfType<Answer>().Count(command => command.ParentCommand == say));
            // One connection for each Answer to its Say.
            Assert.Equal(3, editor.Get<CommandEditorViewModel>().Network.Connections.Count);
        }

        [Fact]
        public void EnddialogEndsANodeWithoutAnswersOnce()
        {
            Assert.False(bar.AddEnddialogCommand.CanExecute(null));
            editor.SelectNode("Endpoint");
            // Endpoint refuses it, and so does a new node that has no command selected.
            Assert.False(bar.AddEnddialogCommand.CanExecute(null));
            editor.Get<NodeNavigatorViewModel>().AddNodeCommand.Execute(null);
            editor.SelectNode("New Node");
            Assert.False(bar.AddEnddialogCommand.CanExecute(null));
            bar.AddSayCommand.Execute(null);
            var newSay = SelectedNode.Commands.Single();
            editor.SelectCommand(newSay);
            Assert.True(bar.AddEnddialogCommand.CanExecute(null));
            var updates = 0;
            bar.AddEnddialogCommand.CanExecuteChanged += (sender, args) => updates++;

            bar.AddEnddialogCommand.Execute(null);

            // The Enddialog lands right after its Say, at index 1, and the command refuses a
            // second one.
            Assert.Same(newSay, Assert.IsType<Enddialog>(SelectedNode.Commands[1]).ParentCommand);
            Assert.Equal(1, updates);
            Assert.False(bar.AddEnddialogCommand.CanExecute(null));
        }

        [Fact]
        public void DeleteRemovesOnlyACommandThatIsNoParent()
        {
            Assert.False(bar.DeleteCommand.CanExecute(null));
            editor.SelectCommand(say);
            // The Say is the Answer's parent, so it cannot be deleted.
            Assert.False(bar.DeleteCommand.CanExecute(null));
            editor.SelectCommand(answer);
            Assert.True(bar.DeleteCommand.CanExecute(null));

            bar.DeleteCommand.Execute(null);

            Assert.Same(say, SelectedNode.Commands.Single());
            // The network follows the node's commands: only the Say's node is left, and with it no
            // connection.
            Assert.Single(editor.Get<CommandEditorViewModel>().Network.Nodes);
            Assert.Empty(editor.Get<CommandEditorViewModel>().Network.Connections);
        }
    }
}
