using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the ConnectionDragStartedEventHandler delegate.
    /// </summary>
    public class ConnectionDragStartedEventArgs : RoutedEventArgs
    {
    }
}
