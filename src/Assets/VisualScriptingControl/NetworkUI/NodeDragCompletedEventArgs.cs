namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the NodeDragCompletedEventHandler delegate.
    /// </summary>
    public class NodeDragCompletedEventArgs : NodeDragEventArgs
    {
    }
}
