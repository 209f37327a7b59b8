using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the NodeDragEventHandler delegate.
    /// </summary>
    public class NodeDragEventArgs : RoutedEventArgs
    {
    }
}
