using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the ConnectorItemDragCompletedEventHandler delegate.
    /// </summary>
    internal class ConnectorItemDragCompletedEventArgs : RoutedEventArgs
    {
    }
}
