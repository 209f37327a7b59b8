/*
 * Kinds of Lua value object; Unknown comes first, so it is the zero default value.
 */
namespace NeocronSuite.Plugins.MissionEditor.Services
{
    public enum LuaObjectType
    {
        Unknown,
        String,
        Numeral,
        Variable,
    }
}
