/*
 * Prism pub-sub event that carries a Node as its payload.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Events
{
    using Definitions;

    using Prism.Events;

    public class NodeSelected : PubSubEvent<Node>
    {
    }
}
