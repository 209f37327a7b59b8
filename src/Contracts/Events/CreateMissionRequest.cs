namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events
{
    using Enums;
    using Prism.Events;

    /// <summary>
    ///     Is raised whenever the user wants to create a new mission
    /// </summary>
    public class CreateMissionRequest : PubSubEvent<CreationType>
    {
    }
}
