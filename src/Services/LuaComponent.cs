/*
 * Component model for generated Lua dialog scripts: an abstract base that every script element
 * derives from, and an argument type that renders one literal. The XmlInclude attributes let
 * XmlSerializer read and write the listed subclasses wherever a property or list is declared as
 * LuaComponent.
 */
using System.Xml.Serialization;

namespace NeocronSuite.Plugins.MissionEditor.Services
{
    [XmlInclude(typeof(LuaConditionCommand))]
    [XmlInclude(typeof(LuaArgument))]
    [XmlInclude(typeof(LuaNcCommand))]
    [XmlInclude(typeof(LuaVariableDeclarationCommand))]
    [XmlInclude(typeof(LuaVariableAssignmentCommand))]
    public abstract class LuaComponent
    {
        public Component ComponentType { get; set; }

        public string RawLine { get; set; }

        protected LuaComponent()
        {
            ComponentType = Component.Unknown;
        }

        /// <summary>
        /// Returns the element's Lua text; container types indent with tabDepth tabs, while
        /// LuaArgument ignores the depth.
        /// </summary>
        public abstract string Build(int tabDepth = 0);
    }

    public class LuaArgument : LuaComponent
    {
        public LuaObjectType Type { get; set; }

        public string Value { get; set; }

        public override string Build(int tabDepth = 0)
        {
            if (Type == LuaObjectType.String)
                return $"\"{Value}\"";

            return Value;
        }

        public static LuaArgument CreateFromString(string input)
        {
            var arg = new LuaArgument
            {
                Type = LuaObjectType.Numeral,
                Value = input
            };

            // if expression starts with "\"" then the expression is a string
            if (input.StartsWith("\""))
            {
                arg.Type = LuaObjectType.String;
                // Keeps the text between the first and last quote: for the four characters "Hi"
                // with quotes, the start is 1 and the length is 3 - 0 - 1 = 2, giving Hi.
                arg.Value = GetContent(input, "\"", "\"");
            }

            return arg;
        }

        private static string GetContent(string input, string firstMatch, string secondMatch)
        {
            return input.Substring(input.IndexOf(firstMatch) + firstMatch.Length, input.LastIndexOf(secondMatch) - input.IndexOf(firstMatch) - secondMatch.Length);
        }
    }
}
