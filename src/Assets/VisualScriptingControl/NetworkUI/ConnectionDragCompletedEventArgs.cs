using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the ConnectionDragCompletedEventHandler delegate.
    /// </summary>
    public class ConnectionDragCompletedEventArgs : RoutedEventArgs
    {
    }
}
