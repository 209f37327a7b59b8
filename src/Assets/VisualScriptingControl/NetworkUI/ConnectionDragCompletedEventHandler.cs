/*
 * Signature for handlers of the event raised when a connection drag completes.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void ConnectionDragCompletedEventHandler(
        object sender,
        ConnectionDragCompletedEventArgs e);
}
