namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events
{
    using Prism.Events;

    /// <summary>
    ///     Is raised whenever the generation of a script is requested.
    /// </summary>
    public class GenerateScriptRequest : PubSubEvent<string>
    {

    }
}
