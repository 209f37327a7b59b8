/*
 * Choices for where an adorner is placed: inside, outside, or at the mouse.
 */
namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.Utils
{
    public enum AdornerPlacement
    {
        Inside,
        Outside,
        Mouse,
    }
}
