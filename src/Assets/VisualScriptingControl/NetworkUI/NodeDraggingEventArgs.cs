namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the NodeDraggingEventHandler delegate.
    /// </summary>
    public class NodeDraggingEventArgs : NodeDragEventArgs
    {
    }
}
