/*
 * An attachment point on a node that holds a hotspot position and the connections ending at it.
 * Connection adds itself to and removes itself from AttachedConnections, and it listens to
 * HotspotUpdated, which fires after PropertyChanged whenever the hotspot changes.
 */
namespace NeocronSuite.Plugins.MissionEditor.Models.Logic
{
    using System;
    using System.Windows;
    using Contracts.Definitions;
    using Contracts.Network;
    using Assets.VisualScriptingControl.Utils;
    using Prism.Mvvm;

    public sealed class Connector : BindableBase
    {
        private Point hotspot;

        public Connector()
        {
            AttachedConnections = new ImpObservableCollection<Connection>();
        }

        public ImpObservableCollection<Connection> AttachedConnections { get; internal set; }

        public Point Hotspot
        {
            get
            {
                return hotspot;
            }

            set
            {
                // An equal point raises neither notification, so attached connections are not
                // touched.
                if (hotspot == value)
                    return;

                hotspot = value;
                OnHotspotUpdated();
            }
        }

        public NetworkNode ParentNode { get; set; }

        public event EventHandler<EventArgs> HotspotUpdated;

        private void OnHotspotUpdated()
        {
            OnPropertyChanged("Hotspot");
            // The event is null while nothing subscribes.
            if (HotspotUpdated != null)
                HotspotUpdated(this, EventArgs.Empty);
        }
    }
}
