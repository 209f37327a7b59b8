/*
 * Kinds of item that can be created: script, mission or repeatable mission.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Enums
{
    public enum CreationType
    {
        Script,
        Mission,
        RepeatableMission
    }
}
