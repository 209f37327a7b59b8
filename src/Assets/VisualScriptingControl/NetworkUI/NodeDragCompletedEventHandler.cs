/*
 * Signature for handlers of the event raised when a node drag completes.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void NodeDragCompletedEventHandler(
        object sender,
        NodeDragCompletedEventArgs e);
}
