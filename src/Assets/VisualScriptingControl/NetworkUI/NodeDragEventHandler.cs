/*
 * Signature for handlers that receive the general node drag event data.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void NodeDragEventHandler(
        object sender,
        NodeDragEventArgs e);
}
