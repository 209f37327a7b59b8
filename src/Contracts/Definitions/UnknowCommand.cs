/*
 * Placeholder command that builds to nothing, so a node's script gets only an empty line for it.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public class UnknowCommand : CommandBase
    {
        public override string Build() => string.Empty;
        public override string ToString() => "Unknown";
        public override string Label => "Unknown";
    }
}
