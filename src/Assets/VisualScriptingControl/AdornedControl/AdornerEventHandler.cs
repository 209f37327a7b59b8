/*
 * Signature for handlers of routed events that carry adorner data.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.AdornedControl
{
    public delegate void AdornerEventHandler(object sender, AdornerEventArgs e);
}
