/*
 * Kinds of script component; Unknown comes first, so it is the zero default value.
 */
namespace NeocronSuite.Plugins.MissionEditor.Services
{
    public enum Component
    {
        Unknown,
        NcCommand,
        Condition,
        For,
        LuaCommand,
        Declaration,
        Assignment,
        Argument
    }
}
