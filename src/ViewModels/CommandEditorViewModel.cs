/*
 * Builds a node-and-connection graph from the commands of whichever dialog node was last selected,
 * and republishes the command the user picks in that graph. A NodeSelected event moves the
 * collection-change handler to the new node and rebuilds the graph, and any later change to that
 * node's command list rebuilds it again from scratch. Each rebuild assigns a new Network, so bound
 * views receive a fresh object rather than edits to the old one. Picking a graph node publishes
 * SelectedCommandChanged with its command, or null when the pick is cleared.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using NeocronSuite.Plugins.MissionEditor.Contracts.Network;
using NeocronSuite.Plugins.MissionEditor.Models.Logic;
using Prism.Events;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export(typeof(CommandEditorViewModel))]
    public class CommandEditorViewModel: BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        private Network _Network;
        private NetworkNode _SelectedCommand;
        private Node selectedNode;

        public Network Network
        {
            get => _Network;
            private set
            {
                if (_Network == value)
                {
                    return;
                }

                _Network = value;
                OnPropertyChanged();
            }
        }

        public NetworkNode SelectedCommand
        {
            get => _SelectedCommand;
            set
            {
                if (_SelectedCommand == value) return;
                _SelectedCommand = value;
                OnPropertyChanged();
                // Runs only when the value really changed, so re-picking the same graph node
                // publishes nothing.
                OnSelectedCommandChanged(value);
            }
        }

        [ImportingConstructor]
        public CommandEditorViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            SubscribeEvents();
        }

        private void LoadNetwork()
        {
            // A new Network never equals the old reference, so the setter always raises its change
            // notification here.
            Network = new Network();

            foreach (var command in selectedNode.Commands)
            {
                Network.Nodes.Add(new NetworkNode(command));
            }

            // A second pass is needed because looking up a parent only works once every command
            // already has its wrapper node.
            foreach (var networkNode in Network.Nodes)
            {
                if (networkNode.Command.ParentCommand == null) continue;

                // Each child's input connector joins its parent's output connector; for commands A
                // (no parent) and B (parent A) one connection is made, from B's input to A's
                // output. Single throws unless exactly one command in this node has the parent's
                // identifier.
                var connection = new Connection
                {
                    SourceConnector = networkNode.InputConnector,
                    DestConnector = Network.Nodes.Single(node => node.Command.Identifier == networkNode.Command.ParentCommandId).OutputConnector
                };
                Network.Connections.Add(connection);
            }
        }

        private void OnNodeSelected(Node newSelectedNode)
        {
            // Only the selected node's commands rebuild the graph, so the previous node's handler
            // is removed first.
            if (selectedNode != null) selectedNode.Commands.CollectionChanged -= OnCommandsChanged;
            selectedNode = newSelectedNode;
            selectedNode.Commands.CollectionChanged += OnCommandsChanged;
            LoadNetwork();
        }

        /// <summary>
        /// Any add, remove, move or reset on the command list triggers a full rebuild rather than
        /// an incremental edit.
        /// </summary>
        private void OnCommandsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            LoadNetwork();
        }

        private void OnSelectedCommandChanged(NetworkNode value)
        {
            eventAggregator.GetEvent<SelectedCommandChanged>().Publish(value?.Command);
        }

        private void SubscribeEvents()
        {
            eventAggregator.GetEvent<NodeSelected>().Subscribe(OnNodeSelected);
        }
    }
}
