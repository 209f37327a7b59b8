/*
 * Signature for handlers of the event raised when a connection drag starts.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void ConnectionDragStartedEventHandler(
        object sender,
        ConnectionDragStartedEventArgs e);
}
