/*
 * Internal signature for handlers of the event raised while a connector item is being dragged.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    internal delegate void ConnectorItemDraggingEventHandler(
        object sender,
        ConnectorItemDraggingEventArgs e);
}
