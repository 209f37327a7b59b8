/*
 * Models a parsed dialog script as a tree and turns it back into Lua text. LuaDialog holds
 * top-level statements and a list of nodes, and each node, condition and command renders itself
 * through Build. Every container passes tabDepth + 1 to its children, so nesting alone decides
 * indentation. Command, declaration, assignment and condition output each end with
 * Environment.NewLine, which lets containers join their children's text by plain concatenation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NeocronSuite.Plugins.MissionEditor.Services
{
    public class LuaDialog
    {
        /// <summary>
        /// Statements written before the first node; the parser fills it with declarations and
        /// assignments found outside NODE blocks.
        /// </summary>
        public List<LuaComponent> Components { get; set; }

        /// <summary>
        /// Rendered after Components in list order; Index plays no part in the ordering.
        /// </summary>
        public List<LuaNode> Nodes { get; set; }

        public LuaDialog()
        {
            Components = new List<LuaComponent>();
            Nodes = new List<LuaNode>();
        }

        public string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);

            var content = tab + $"function DIALOG(){Environment.NewLine}";
            content += Environment.NewLine;

            foreach (var component in Components)
                content += component.Build(tabDepth + 1);

            // The last component already ends its own line, so these two newlines leave two blank
            // lines before the first node.
            content += Environment.NewLine;
            content += Environment.NewLine;

            foreach (var node in Nodes)
                content += node.Build(tabDepth + 1);

            // No newline is added first: the last node's trailing blank line separates it from
            // end, and with no nodes end follows the blank lines above.
            content += $"{tab}end";
            content += Environment.NewLine;
            return content;
        }
    }

    public class LuaNode
    {
        public List<LuaComponent> Components { get; set; }

        /// <summary>
        /// Number written inside NODE(...); the parser reads it from the text between the
        /// parentheses.
        /// </summary>
        public int Index { get; set; }

        public LuaNode()
        {
            Components = new List<LuaComponent>();
        }

        public string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);
            // A node has no closing keyword; the next NODE line or the dialog's end closes it,
            // which is also how the parser finds where a node stops.
            var content = tab + $"NODE({Index}){Environment.NewLine}";

            foreach (var component in Components)
                content += component.Build(tabDepth + 1);

            content += Environment.NewLine;
            return content;
        }
    }

    public class LuaNcCommand : LuaComponent
    {
        public List<LuaArgument> Arguments { get; set; }

        /// <summary>
        /// Written through the enum's own name, so the Lua function name is exactly the
        /// NcCommandType member's text.
        /// </summary>
        public NcCommandType Name { get; set; }

        public LuaNcCommand()
        {
            ComponentType = Component.NcCommand;
            Arguments = new List<LuaArgument>();
        }

        public override string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);
            // With a String argument Hi and a Numeral 3 this yields the name followed by ("Hi", 3)
            // and a newline.
            return tab + $"{Name}({BuildArguments()})" + Environment.NewLine;
        }

        /// <summary>
        /// Joins argument texts with a comma and space and no trailing separator; null or empty
        /// Arguments gives empty parentheses. Arguments are built at depth 0, so no tabs appear
        /// inside the call.
        /// </summary>
        private string BuildArguments()
        {
            var content = string.Empty;

            if (Arguments == null || Arguments.Count == 0)
                return string.Empty;

            if (Arguments.Count > 1)
            {
                for (var i = 0; i < Arguments.Count - 1; i++)
                {
                    var argument = Arguments[i];
                    content += argument.Build() + ", ";
                }

                content += Arguments[Arguments.Count - 1].Build();
            }
            else
                content += Arguments[0].Build();

            return content;
        }
    }

    public class LuaVariableDeclarationCommand : LuaComponent
    {
        /// <summary>
        /// Written verbatim before the name; the parser stores the line's first word trimmed and
        /// lowercased.
        /// </summary>
        public string AccessModifier { get; set; }

        public string Name { get; set; }

        public LuaObjectType Type { get; set; }

        public string Value { get; set; }

        public LuaVariableDeclarationCommand()
        {
            ComponentType = Component.Declaration;
        }

        public override string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);
            // Only String values get quotes added back; Numeral and Unknown values are written as
            // stored, so a declaration parsed without = renders as local x = with nothing after
            // it.
            var value = Type == LuaObjectType.String ? $"\"{Value}\"" : Value;

            tab += $"{AccessModifier} {Name} = {value}{Environment.NewLine}";
            return tab;
        }
    }

    public class LuaVariableAssignmentCommand : LuaComponent
    {
        public string Name { get; set; }

        public LuaObjectType Type { get; set; }

        public string Value { get; set; }

        public LuaVariableAssignmentCommand()
        {
            ComponentType = Component.Assignment;
        }

        public override string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);
            // Same quoting rule as declarations: Name a, Type String and Value hi give a = "hi"
            // plus a newline.
            var value = Type == LuaObjectType.String ? $"\"{Value}\"" : Value;

            tab += $"{Name} = {value}{Environment.NewLine}";
            return tab;
        }
    }

    /// <summary>
    /// Output is a blank line, then "if (L op R) then" ("if (L) then" without a right side), the
    /// body one tab deeper, an optional else branch and end. Else is written only when
    /// WhenNotMatchesComponents has entries, so an empty else disappears on a round trip.
    /// </summary>
    public class LuaConditionCommand : LuaComponent
    {
        /// <summary>
        /// Operator is a free string; the parser fills it with the text found between the two sides
        /// and Build writes it unchanged.
        /// </summary>
        public const string EqualOperator = "==";
        public const string EqualNotOperator = "~=";
        public const string GreaterThanOperator = ">";
        public const string LowerThanOperator = "<";
        public const string LowerEqualThanOperator = "<=";
        public const string GreaterEqualThanOperator = ">=";

        public LuaArgument LeftSide { get; set; }

        public string Name { get; set; }

        public string Operator { get; set; }

        public LuaArgument RightSide { get; set; }

        public List<LuaComponent> WhenMatchesComponents { get; set; }

        public List<LuaComponent> WhenNotMatchesComponents { get; set; }

        public LuaConditionCommand()
        {
            WhenMatchesComponents = new List<LuaComponent>();
            WhenNotMatchesComponents = new List<LuaComponent>();
            ComponentType = Component.Condition;
        }

        public override string Build(int tabDepth = 0)
        {
            var tab = new string('\t', tabDepth);
            var content = Environment.NewLine;
            // LeftSide.Build() runs in both branches, so LeftSide must be set; with LeftSide a,
            // Operator >= and RightSide 3 the line reads if (a >= 3) then.
            var expression = RightSide == null ? LeftSide.Build() : $"{LeftSide.Build()} {Operator} {RightSide.Build()}";
            content += tab + $"if ({expression}) then" + Environment.NewLine;

            foreach (var component in WhenMatchesComponents)
                content += component.Build(tabDepth + 1);

            if (WhenNotMatchesComponents.Any())
            {
                content += tab + "else" + Environment.NewLine;
                foreach (var component in WhenNotMatchesComponents)
                    content += component.Build(tabDepth + 1);
            }

            content += tab + "end" + Environment.NewLine;
            return content;
        }
    }
}
