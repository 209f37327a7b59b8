namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events {
    using Prism.Events;

    /// <summary>
    ///     Is raised whenever the view port is requested to be switched.
    /// </summary>
    public class SwitchViewPortRequest : PubSubEvent<object> {
    }
}
