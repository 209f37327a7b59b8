/*
 * Holds the graph's nodes and connections. Both collections are created on first read, so callers
 * never see null.
 */
namespace NeocronSuite.Plugins.MissionEditor.Models.Logic
{
    using Assets.VisualScriptingControl.Utils;
    using Prism.Mvvm;

    public sealed class Network : BindableBase
    {
        private ImpObservableCollection<Connection> connections;
        private ImpObservableCollection<Contracts.Network.NetworkNode> nodes;

        public ImpObservableCollection<Connection> Connections
        {
            get
            {
                if (connections == null)
                {
                    connections = new ImpObservableCollection<Connection>();
                    // The handler is hooked once, when the list is made. Removing a connection
                    // from Connections then detaches both of its ends, which takes it off each
                    // connector's list and stops its hotspot tracking.
                    connections.ItemsRemoved += connections_ItemsRemoved;
                }

                return connections;
            }
        }

        public ImpObservableCollection<Contracts.Network.NetworkNode> Nodes
        {
            get
            {
                if (nodes == null)
                {
                    nodes = new ImpObservableCollection<Contracts.Network.NetworkNode>();
                }

                return nodes;
            }
        }

        private void connections_ItemsRemoved(object sender, CollectionItemsChangedEventArgs e)
        {
            // Clearing each end runs the Connection setters, which do the detaching.
            foreach (Connection connection in e.Items)
            {
                connection.SourceConnector = null;
                connection.DestConnector = null;
            }
        }
    }
}
