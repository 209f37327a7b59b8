using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Arguments of the QueryConnectionFeedbackEventHandler delegate.
    /// </summary>
    public class QueryConnectionFeedbackEventArgs : RoutedEventArgs
    {
    }
}
