namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events {
    using Definitions;

    using Prism.Events;

    /// <summary>
    ///     Is raised whenever all data has been completly read into the <see cref="Mission" /> instance.
    /// </summary>
    public class MissionLoaded : PubSubEvent<Mission> {
    }
}
