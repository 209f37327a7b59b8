/*
 * Internal signature for handlers of the event raised when a connector item drag completes.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    internal delegate void ConnectorItemDragCompletedEventHandler(
        object sender,
        ConnectorItemDragCompletedEventArgs e);
}
