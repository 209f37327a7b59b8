/*
 * Signature for handlers of the event raised while a node is being dragged.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void NodeDraggingEventHandler(
        object sender,
        NodeDraggingEventArgs e);
}
