namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the NodeDragStartedEventHandler delegate.
    /// </summary>
    public class NodeDragStartedEventArgs : NodeDragEventArgs
    {
    }
}
