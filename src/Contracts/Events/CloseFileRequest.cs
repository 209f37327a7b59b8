namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events {
    using Prism.Events;

    /// <summary>
    ///     Is raised whenever the current file is requested to be closed.
    /// </summary>
    public class CloseFileRequest : PubSubEvent<object> {
    }
}
