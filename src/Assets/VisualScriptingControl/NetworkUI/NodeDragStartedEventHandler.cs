/*
 * Signature for handlers of the event raised when a node drag starts.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void NodeDragStartedEventHandler(
        object sender,
        NodeDragStartedEventArgs e);
}
