/*
 * Signature for handlers of events that query feedback about a connection.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    public delegate void QueryConnectionFeedbackEventHandler(
        object sender,
        QueryConnectionFeedbackEventArgs e);
}
