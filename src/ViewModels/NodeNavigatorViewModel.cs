/*
 * Lists the loaded mission's dialog nodes, tracks the selected one and lets the user insert and
 * delete nodes. Setting the selection publishes NodeSelected so other views follow it. After each
 * insert or delete every node's Position is rewritten to match its index and the delete command's
 * can-execute state is re-evaluated. Loading a mission selects its first node.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    public class NodeNavigatorViewModel : BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        private Mission mission;
        private Node _SelectedNode;

        /// <summary>
        /// Null before any mission has loaded; otherwise it is the mission's own collection, so
        /// inserts and removals here change the mission.
        /// </summary>
        public ObservableCollection<Node> Nodes => mission?.Dialog.Nodes;

        public Node SelectedNode
        {
            get => _SelectedNode;
            set
            {
                if (_SelectedNode == value)
                {
                    return;
                }

                _SelectedNode = value;
                OnPropertyChanged();
                eventAggregator.GetEvent<NodeSelected>().Publish(value);
            }
        }

        public DelegateCommand AddNodeCommand { get; private set;}

        public DelegateCommand DeleteNodeCommand { get; private set; }

        [ImportingConstructor]
        public NodeNavigatorViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            SubscribeEvents();
            InitCommands();
        }

        private void InitCommands()
        {
            AddNodeCommand = new DelegateCommand(AddNode);
            DeleteNodeCommand = new DelegateCommand(DeleteNode, CanDeleteNode);
        }

        private bool CanDeleteNode()
        {
            // With no mission the comparison is against null and yields false; deleting is allowed
            // only while more than two nodes exist, so at least two always remain.
            return Nodes?.Count > 2;
        }

        private void DeleteNode()
        {
            // The selection moves before removal so NodeSelected names a node that stays: deleting
            // index 3 selects index 2, while deleting index 0 selects index 1, which then shifts
            // to index 0.
            var indexToDelete = Nodes.IndexOf(SelectedNode);
            var indexToSelect = indexToDelete - 1;

            if (indexToSelect == -1)
            {
                indexToSelect = 1;
            }
            SelectedNode = Nodes[indexToSelect];

            Nodes.RemoveAt(indexToDelete);
            UpdateNodePositions();
            DeleteNodeCommand.RaiseCanExecuteChanged();
        }

        private void AddNode()
        {
            // The new node goes right after the selection; if the selection is not in the list
            // IndexOf gives -1, so the node is inserted at index 0.
            var index = Nodes.IndexOf(SelectedNode) + 1;

            var newNode = new Node("New Node", index);

            Nodes.Insert(index, newNode);
            UpdateNodePositions();
            DeleteNodeCommand.RaiseCanExecuteChanged();
        }

        private void UpdateNodePositions()
        {
            foreach (var node in Nodes)
            {
                // Afterwards each Position equals the node's index; inserting at 2 in a list of
                // four moves the nodes formerly at 2 and 3 to Positions 3 and 4.
                var index = Nodes.IndexOf(node);
                node.Position = index;
            }
        }

        private void OnMissionLoaded(Mission loadedMission)
        {
            mission = loadedMission;
            OnNodesChanged();
        }

        private void SubscribeEvents()
        {
            eventAggregator.GetEvent<MissionLoaded>().Subscribe(OnMissionLoaded);
        }

        private void OnNodesChanged()
        {
            if (Nodes.Any())
            {
                SelectedNode = Nodes.First();
            }

            // Nodes is computed from the mission, so its change must be raised by hand after the
            // swap.
            OnPropertyChanged(nameof(Nodes));
            DeleteNodeCommand.RaiseCanExecuteChanged();
        }
    }
}
