/*
 * Internal signature for handlers of the event raised when a connector item drag starts.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    internal delegate void ConnectorItemDragStartedEventHandler(
        object sender,
        ConnectorItemDragStartedEventArgs e);
}
