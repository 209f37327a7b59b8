/*
 * One edge of the node graph, running between a source and a destination Connector. Assigning
 * either end first detaches the connection from the old connector, removing it from that
 * connector's AttachedConnections and unsubscribing from its HotspotUpdated. It then attaches the
 * connection to the new connector and copies that connector's current hotspot. From then on the
 * connector's hotspot events keep the two Point properties current, which lets a drawn line follow
 * a moving connector.
 */
namespace NeocronSuite.Plugins.MissionEditor.Models.Logic
{
    using System;
    using System.Windows;
    using Prism.Mvvm;
    using static System.Diagnostics.Trace;

    public sealed class Connection : BindableBase
    {
        private Connector destConnector;

        private Point destConnectorHotspot;

        private Connector sourceConnector;

        private Point sourceConnectorHotspot;

        public Connector DestConnector
        {
            get
            {
                return destConnector;
            }

            set
            {
                // The same connector returns early; otherwise the connection would be added to its
                // list a second time.
                if (destConnector == value)
                    return;

                if (destConnector != null)
                {
                    // Trace.Assert checks that the connection is listed on the connector it is
                    // leaving.
                    Assert(destConnector.AttachedConnections.Contains(this));
                    destConnector.AttachedConnections.Remove(this);
                    destConnector.HotspotUpdated -= destConnector_HotspotUpdated;
                }

                destConnector = value;

                if (destConnector != null)
                {
                    Assert(!destConnector.AttachedConnections.Contains(this));
                    destConnector.AttachedConnections.Add(this);
                    destConnector.HotspotUpdated += destConnector_HotspotUpdated;

                    // Copying the hotspot now makes the endpoint correct before the connector
                    // first moves; assigning null leaves the last position in place.
                    DestConnectorHotspot = destConnector.Hotspot;
                }

                OnPropertyChanged("DestConnector");
            }
        }

        public Point DestConnectorHotspot
        {
            get
            {
                return destConnectorHotspot;
            }

            // There is no equality check, so every assignment raises a change event.
            set
            {
                destConnectorHotspot = value;
                OnPropertyChanged("DestConnectorHotspot");
            }
        }

        public Connector SourceConnector
        {
            get
            {
                return sourceConnector;
            }

            set
            {
                if (sourceConnector == value)
                    return;

                if (sourceConnector != null)
                {
                    Assert(sourceConnector.AttachedConnections.Contains(this));
                    sourceConnector.AttachedConnections.Remove(this);
                    sourceConnector.HotspotUpdated -= sourceConnector_HotspotUpdated;
                }

                sourceConnector = value;

                if (sourceConnector != null)
                {
                    Assert(!sourceConnector.AttachedConnections.Contains(this));
                    sourceConnector.AttachedConnections.Add(this);
                    sourceConnector.HotspotUpdated += sourceConnector_HotspotUpdated;

                    SourceConnectorHotspot = sourceConnector.Hotspot;
                }

                OnPropertyChanged("SourceConnector");
            }
        }

        public Point SourceConnectorHotspot
        {
            get
            {
                return sourceConnectorHotspot;
            }

            set
            {
                sourceConnectorHotspot = value;
                OnPropertyChanged("SourceConnectorHotspot");
            }
        }

        /// <summary>
        /// Reads the property rather than the sender. The handler is removed whenever this end
        /// changes, so DestConnector is the connector that raised the event.
        /// </summary>
        private void destConnector_HotspotUpdated(object sender, EventArgs e)
        {
            DestConnectorHotspot = DestConnector.Hotspot;
        }

        private void sourceConnector_HotspotUpdated(object sender, EventArgs e)
        {
            SourceConnectorHotspot = SourceConnector.Hotspot;
        }
    }
}
