/*
 * View model for one Answer command. Text edits go straight to the command, Nodes offers the given
 * nodes as targets, and choosing SelectedNode writes the command's target. Nothing is copied, so
 * every change lands in the Answer at once.
 */
namespace NeocronSuite.Plugins.MissionEditor.Editors
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Contracts.Definitions;
    using Prism.Mvvm;

    public class AnswerEditor : BindableBase
    {
        private readonly Answer command;

        private ReadOnlyObservableCollection<Node> _Nodes;

        private Node _SelectedNode;

        public ReadOnlyObservableCollection<Node> Nodes
        {
            get
            {
                return _Nodes;
            }

            private set
            {
                if (_Nodes == value)
                    return;

                _Nodes = value;
                OnPropertyChanged("Nodes");
            }
        }

        public Node SelectedNode
        {
            get
            {
                return _SelectedNode;
            }

            set
            {
                if (_SelectedNode == value)
                    return;
                _SelectedNode = value;
                // Sets both the id and the reference so the command serialises the id and builds
                // from the node; null clears the target.
                command.TargetId = value?.Identiy ?? Guid.Empty;
                command.Target = value;
                OnPropertyChanged("SelectedNode");
            }
        }

        public string Text
        {
            get { return command.Text; }

            set
            {
                // An equal text returns early, so no change event fires.
                if (command.Text == value)
                    return;
                command.Text = value;
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Preselects the stored target. When no node matches, SelectedNode stays null and its
        /// setter returns early, so the command's TargetId is left unchanged.
        /// </summary>
        public AnswerEditor(Answer command, ObservableCollection<Node> availableNodes)
        {
            this.command = command;
            // The read-only wrapper follows additions and removals in the given collection but
            // offers no way to change it.
            Nodes = new ReadOnlyObservableCollection<Node>(availableNodes);

            // Guid.Empty means no target. A target node that was deleted leaves the selection
            // unset too.
            if (command.TargetId != Guid.Empty)
                SelectedNode = Nodes.SingleOrDefault(node => node.Identiy == command.TargetId);
        }
    }
}
