/*
 * Reads Lua dialog text through the import service or the parser and checks what comes back,
 * mostly by building it again: which lines survive, how conditions nest, and how the text is
 * re-indented.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using NeocronSuite.Plugins.MissionEditor.Services;
using Prism.Events;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class LuaImportTests
    {
        [Fact]
        public void ImportedScriptBuildsBackWhole()
        {
            // The input uses bare newlines, uneven indentation, a header block of comment lines, a
            // local and a global assignment before the first node, and an if/else inside a node.
            var script = string.Join("\n",
                "--************************",
                "--title: Greeting",
                "--************************",
                "function DIALOG()",
                "local greeting = \"hi\"",
                "mood = \"good\"",
                "NODE(0)",
                "\tSAY(\"Hello %PLAYER_NAME()!\")",
                "\tANSWER(\"Bye\", 1)",
                "\tif (mood == \"good\") then",
                "\t\tSAY(\"Many\")",
                "\telse",
                "\t\tSAY(\"Few\")",
                "\tend",
                "NODE(1)",
                "\tSAY(\"Have a nice day!\")",
                "\tSAY(\"Two = two\")",
                "\tENDDIALOG()",
                "end");
            var file = Path.GetTempFileName();
            File.WriteAllText(file, script);
            var service = new MissionLoadAndSavingService(new EventAggregator());

            var built = service.ImportLuaScriptFile(file).Build();

            // Rebuilt text has the header dropped, one tab per nesting level, blank lines after
            // the assignments, after each node's block and around the condition, and
            // Environment.NewLine in place of the input's newlines.
            var expected = string.Join(Environment.NewLine,
                "function DIALOG()",
                "",
                "\tlocal greeting = \"hi\"",
                "\tmood = \"good\"",
                "",
                "",
                "\tNODE(0)",
                "\t\tSAY(\"Hello %PLAYER_NAME()!\")",
                "\t\tANSWER(\"Bye\", 1)",
                "",
                "\t\tif (mood == \"good\") then",
                "\t\t\tSAY(\"Many\")",
                "\t\telse",
                "\t\t\tSAY(\"Few\")",
                "\t\tend",
                "",
                "\tNODE(1)",
                "\t\tSAY(\"Have a nice day!\")",
                "\t\tSAY(\"Two = two\")",
                "\t\tENDDIALOG()",
                "",
                "end",
                "");
            Assert.Equal(expected, built);
            // A path with no file gives null rather than an exception.
            Assert.Null(service.ImportLuaScriptFile(file + ".missing"));
        }

        [Fact]
        public void NestedConditionsKeepTheirPlaceAndLoopLinesAreSkipped()
        {
            var script = string.Join("\n",
                "NODE(2)",
                "\t-- greets by mood",
                "\tif (mood == \"good\") then",
                "\t\tif (count > 2) then",
                "\t\t\tSAY(\"Again!\")",
                "\t\tend",
                "\t\tcount = 0",
                "\tend",
                "\tfor i = 1, 3 do",
                "\t\tGIVEMONEY(10)",
                "\tend",
                "\tlocal reward",
                "\tSETNEXTDIALOGSTATE(3)");

            var node = new LuaScriptService().Parse(Encoding.ASCII.GetBytes(script)).Nodes.Single();

            Assert.Equal(2, node.Index);
            // The comment line yields no component, so the outer condition comes first.
            var outer = Assert.IsType<LuaConditionCommand>(node.Components[0]);
            Assert.Equal(LuaObjectType.String, outer.RightSide.Type);
            var inner = Assert.IsType<LuaConditionCommand>(outer.WhenMatchesComponents[0]);
            Assert.Equal(">", inner.Operator);
            Assert.Equal(NcCommandType.SAY, Assert.IsType<LuaNcCommand>(inner.WhenMatchesComponents.Single()).Name);
            // The assignment after the inner end lands in the outer branch, so each end closes
            // only the innermost open condition.
            Assert.Equal("count", Assert.IsType<LuaVariableAssignmentCommand>(outer.WhenMatchesComponents[1]).Name);
            // The for line and its end leave no trace, but the loop body stays as a plain node
            // component; the bare local builds with a trailing equals sign.
            Assert.Equal(new[] { "GIVEMONEY(10)", "local reward =", "SETNEXTDIALOGSTATE(3)" }, node.Components.Skip(1).Select(component => component.Build().Trim()));
        }

        [Fact]
        public void ConditionsWithoutParenthesesOrOperatorAndWholeElseBranchesAreRead()
        {
            // Conditions here lack parentheses, one also lacks an operator, and the else branch
            // mixes a comment with two statements.
            var script = string.Join("\n",
                "function DIALOG()",
                "NODE(0)",
                "\tif ready then",
                "\t\tSAY(\"Go\")",
                "\telse",
                "\t\t-- not yet",
                "\t\tcount = count + 1",
                "\t\tSAY(\"Wait\")",
                "\tend",
                "\tif count >= 3 then",
                "\t\tENDDIALOG()",
                "\tend",
                "end");

            var node = new LuaScriptService().Parse(Encoding.ASCII.GetBytes(script)).Nodes.Single();

            // Both conditions gain parentheses, and the else comment is dropped while both
            // statements stay. A node built on its own starts at no indent, one tab shallower than
            // inside the whole-file build above.
            var expected = string.Join(Environment.NewLine,
                "NODE(0)",
                "",
                "\tif (ready) then",
                "\t\tSAY(\"Go\")",
                "\telse",
                "\t\tcount = count + 1",
                "\t\tSAY(\"Wait\")",
                "\tend",
                "",
                "\tif (count >= 3) then",
                "\t\tENDDIALOG()",
                "\tend",
                "",
                "");
            Assert.Equal(expected, node.Build());
        }
    }
}
