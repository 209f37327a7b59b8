using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the ConnectorItemDraggingEventHandler delegate.
    /// </summary>
    internal class ConnectorItemDraggingEventArgs : RoutedEventArgs
    {
    }
}
