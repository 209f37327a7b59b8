/*
 * Signature for handlers of the event raised while a connection is being dragged.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void ConnectionDraggingEventHandler(
        object sender,
        ConnectionDraggingEventArgs e);
}
