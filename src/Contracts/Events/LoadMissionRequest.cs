namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events {
    using Prism.Events;

    /// <summary>
    ///     Is raised whenever an action to open another file has benn started.
    /// </summary>
    public class LoadMissionRequest : PubSubEvent<string> {
    }
}
