/*
 * Exposes four Prism commands that add Say, Answer and Enddialog entries to the currently selected
 * node's command list, or remove the selected entry. The view model knows nothing until the event
 * aggregator delivers a NodeSelected (sets the node) or a SelectedCommandChanged (sets the
 * selected command). Each such change re-raises CanExecuteChanged, so bound controls re-query the
 * Can* guards against the new node and selection.
 */
namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    using System.ComponentModel.Composition;
    using System.Linq;
    using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
    using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;

    /// <summary>
    /// Shared creation policy means MEF hands every importer this one instance, so all of them see
    /// the same node and selection state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommandBarViewModel
        : BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        private CommandBase _SelectedCommand;
        private Node selectedNode;

        [ImportingConstructor]
        public CommandBarViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.SubscribeEvents();
            this.InitCommands();
        }

        private void AddAnswer()
        {
            // The new answer hangs under the selected command; if that is itself an Answer, it
            // takes that Answer's parent instead, so answers stay one level below their Say.
            var answer = new Answer { ParentCommand = SelectedCommand };
            if (SelectedCommand is Answer)
            {
                answer.ParentCommand = SelectedCommand.ParentCommand;
            }
            this.selectedNode.Commands.Add(answer);
        }

        private void AddEnddialog()
        {
            var enddialog = new Enddialog { ParentCommand = SelectedCommand };
            this.selectedNode.Commands.Add(enddialog);
            this.UpdateAllowedCommands();
        }
        private void AddSay()
        {
            // With nothing selected the Say is top-level with no parent; otherwise it is nested
            // under the selection.
            if (this.SelectedCommand == null)
            {
                this.selectedNode.Commands.Add(new Say());
            }
            else
            {
                var say = new Say { ParentCommand = SelectedCommand };
                this.selectedNode.Commands.Add(say);
            }
            this.UpdateAllowedCommands();
        }

        private bool CanAddAnswer()
        {
            return SelectedCommand is Say;
        }

        private bool CanAddEnddialog()
        {
            if (this.selectedNode != null )
            {
                // Enddialog is allowed only once per node, only when the node has no Answer, and
                // never on an empty node. For example, a node holding a single Say passes, while
                // one holding a Say plus an Answer fails.
                return !this.selectedNode.Commands.Any(cmd => cmd is Enddialog) && !this.selectedNode.Commands.Any(cmd => cmd is Answer) && this.selectedNode.Commands.Any();
            }
            return false;
        }


        private bool CanAddSay()
        {
            // A Say can be added only while nothing is selected and the node holds no Say yet,
            // which matches the parentless branch of AddSay.
            if (this.SelectedCommand == null && this.selectedNode != null)
            {
                return !this.selectedNode.Commands.Any(cmd => cmd is Say);
            }
            return false;

        }

        private void InitCommands()
        {
            // Each guard is re-evaluated only when UpdateAllowedCommands raises CanExecuteChanged.
            this.AddSayCommand = new DelegateCommand(this.AddSay, this.CanAddSay);
            this.AddAnswerCommand = new DelegateCommand(this.AddAnswer, this.CanAddAnswer);
            this.AddEnddialogCommand = new DelegateCommand(this.AddEnddialog, this.CanAddEnddialog);
            this.DeleteCommand = new DelegateCommand(this.Delete, this.CanDelete);
        }

        private bool CanDelete()
        {
            // A command is deletable only if no command in the node names it as ParentCommand, so
            // children have to be removed before their parent.
            return selectedNode != null && SelectedCommand != null && this.selectedNode.Commands.All(command => command.ParentCommand != this.SelectedCommand);
        }

        private void Delete()
        {
            this.selectedNode.Commands.Remove(this.SelectedCommand);
        }

        public DelegateCommand AddAnswerCommand { get; private set; }

        public DelegateCommand AddEnddialogCommand { get; private set; }

        public DelegateCommand AddSayCommand { get; private set; }

        public CommandBase SelectedCommand
        {
            get
            {
                return this._SelectedCommand;
            }
            private set
            {
                // This is a reference comparison, so publishing the same object again raises no
                // notifications.
                if (this._SelectedCommand != value)
                {
                    this._SelectedCommand = value;
                    this.UpdateAllowedCommands();
                    this.OnPropertyChanged("SelectedCommand");
                }
            }
        }

        public DelegateCommand DeleteCommand { get; private set; }

        private void OnSelectedCommandChanged(CommandBase command)
        {
            this.SelectedCommand = command;
        }

        private void SubscribeEvents()
        {
            this.eventAggregator.GetEvent<SelectedCommandChanged>().Subscribe(this.OnSelectedCommandChanged);
            this.eventAggregator.GetEvent<NodeSelected>().Subscribe(this.OnNodeSelected);
        }

        private void OnNodeSelected(Node currentNode)
        {
            // Changing node leaves SelectedCommand as it was.
            this.selectedNode = currentNode;
            this.UpdateAllowedCommands();
        }

        /// <summary>
        /// This dereferences all four commands, so it relies on InitCommands having run first.
        /// </summary>
        private void UpdateAllowedCommands()
        {
            this.AddSayCommand.RaiseCanExecuteChanged();
            this.AddAnswerCommand.RaiseCanExecuteChanged();
            this.AddEnddialogCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();
        }
    }
}
