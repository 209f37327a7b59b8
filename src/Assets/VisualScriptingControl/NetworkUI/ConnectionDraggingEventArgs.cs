using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the ConnectionDraggingEventHandler delegate.
    /// </summary>
    public class ConnectionDraggingEventArgs : RoutedEventArgs
    {
    }
}
