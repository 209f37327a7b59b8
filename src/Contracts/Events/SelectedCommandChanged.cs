/*
 * Prism pub-sub event that carries a CommandBase as its payload.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events
{
    using Definitions;
    using Prism.Events;

    public class SelectedCommandChanged : PubSubEvent<CommandBase>
    {
    }
}
