/*
 * Reads a dialog Lua script line by line and rebuilds it as the LuaDialog component tree that
 * LuaDialog.Build renders back to text. Parse drops blank lines, tabs and surrounding spaces, then
 * hands each NODE line to ParseNode, which collects that node's statements and passes if blocks to
 * CreateConditionComponent, which recurses for nested ifs. ParseNode and CreateConditionComponent
 * take the shared line array and a start index and return the index of the last line they
 * consumed, so each caller resumes just after it. Lines are classified by their first characters
 * as comments, declarations, assignments, conditions or command calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using NeocronSuite.Plugins.MissionEditor.Contracts;
using uneX.Hurricane.Extensions;

namespace NeocronSuite.Plugins.MissionEditor.Services
{
    /// <summary>
    /// MEF exports one shared instance; the class keeps no fields, so each Parse call is
    /// independent of earlier ones.
    /// </summary>
    [Export(typeof(LuaScriptService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LuaScriptService : IService
    {
        public LuaDialog Parse(byte[] readAllBytes)
        {
            var defaultString = readAllBytes.ToEncodedString(Encoding.ASCII);
            // Splitting on both \r and \n and dropping empty entries removes every empty line
            // whatever the line ending, so all indices below refer to non-empty lines.
            var lines = defaultString.Split(new[] { "\r", "\n", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            var luaDialog = new LuaDialog();

            for (var i = 0; i < lines.Length; i++)
            {
                var line = GetLine(i, lines);

                // ParseNode moves i to the node's last line, so the loop's i++ lands on the next
                // NODE line. Any other line that is not a declaration or assignment, such as the
                // closing end, has no effect at this level.
                if (line.Trim().StartsWith("--") || line.Equals("function DIALOG()")) continue;

                // NODES
                if (line.StartsWith("NODE")) i = ParseNode(luaDialog.Nodes, lines, i);

                // VARIABLE DECLARATION
                if (line.StartsWith("local ") ||
                    line.StartsWith("global "))
                {
                    // Outside any node a declaration goes to the dialog's top-level Components; it
                    // spans a single line, so the loop just moves on.
                    ParseVariableDeclaration(luaDialog.Components, lines, i);
                    continue;
                }

                // VARIABLE ASSIGNMENT
                if (line.Split('(')[0].Contains("=")) ParseVariableAssignment(luaDialog.Components, lines, i);
            }

            return luaDialog;
        }

        /// <summary>
        /// Turns one local or global line into a declaration; the first word, trimmed and
        /// lowercased, becomes AccessModifier and the rest is read as name = value.
        /// </summary>
        private int ParseVariableDeclaration(List<LuaComponent> components, IList<string> lines, int index)
        {
            var innerCommand = new LuaVariableDeclarationCommand();
            var line = GetLine(index, lines);

            // remove comments
            var comment = $"--{line.ExtractFromRight("--")}";
            if (!string.IsNullOrWhiteSpace(comment))
                line = line.Replace(comment, string.Empty);

            var accessModifier = line.Extract(string.Empty, " ");
            innerCommand.AccessModifier = accessModifier.Trim().ToLower();

            line = line.Substring(accessModifier.Length);

            // Splitting on every = keeps only the first two pieces: x = 5 gives name x and value
            // 5, and text after a second = is dropped. With no = at all, Value stays null and Type
            // stays Unknown.
            var parts = line.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            innerCommand.Name = parts[0].Trim();

            innerCommand.Type = LuaObjectType.Unknown;
            if (parts.Length > 1)
            {
                // Quotes are stripped from the stored value; the Build method adds one pair back
                // when Type is String.
                innerCommand.Value = parts[1].Trim().Replace("\"", string.Empty);
                innerCommand.Type = parts[1].Trim().StartsWith("\"") ? LuaObjectType.String : LuaObjectType.Numeral;
            }

            components.Add(innerCommand);

            return index + 1;
        }

        /// <summary>
        /// Same steps as ParseVariableDeclaration without the modifier word: everything left of the
        /// first = becomes the name.
        /// </summary>
        private int ParseVariableAssignment(List<LuaComponent> components, IList<string> lines, int index)
        {
            var innerCommand = new LuaVariableAssignmentCommand();
            var line = GetLine(index, lines);

            // remove comments
            var comment = $"--{line.ExtractFromRight("--")}";
            if (!string.IsNullOrWhiteSpace(comment))
                line = line.Replace(comment, string.Empty);

            var parts = line.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            innerCommand.Name = parts[0].Trim();

            innerCommand.Type = LuaObjectType.Unknown;
            if (parts.Length > 1)
            {
                innerCommand.Value = parts[1].Trim().Replace("\"", string.Empty);
                innerCommand.Type = parts[1].Trim().StartsWith("\"") ? LuaObjectType.String : LuaObjectType.Numeral;
            }

            components.Add(innerCommand);

            return index + 1;
        }

        /// <summary>
        /// Reads from the line after NODE(n) up to the next NODE line or the end of the array; the
        /// node is appended to nodes before its body is read.
        /// </summary>
        private int ParseNode(ICollection<LuaNode> nodes, string[] lines, int index)
        {
            var node = new LuaNode
            {
                // considering the node format "NODE(1)"
                Index = lines[index].Extract("(", ")").ParseTo<int>()
            };

            var maxIndex = 0;
            nodes.Add(node);

            // iterate node content - start from the next line
            for (var i = index + 1; i < lines.Count(); i++)
            {
                // Tracks the loop, so when the array runs out it holds the index of the final
                // line.
                maxIndex = i;
                var line = GetLine(i, lines);

                // GetLine has already trimmed, so the blank test catches lines that held only tabs
                // and spaces.
                if (string.IsNullOrWhiteSpace(line) || line.Trim().StartsWith("--")) continue;

                // break lines containing if-condition down into lines excluding the if-condition lines
                if (line.ToLower().StartsWith("if"))
                {
                    // add if-condition command to the newly created lua file
                    i = CreateConditionComponent(i, lines, node.Components);
                    // Any line starting with if, in any letter case, opens a block; the returned
                    // index is the block's closing end, so i++ resumes on the line after it.
                    continue;
                }

                // Only the for line itself is dropped; the lines of its body are read as ordinary
                // node statements.
                if (line.ToLower().StartsWith("for")) continue;

                // VARIABLE DECLARATION
                if (line.StartsWith("local ") || line.StartsWith("global "))
                {
                    ParseVariableDeclaration(node.Components, lines, i);
                    continue;
                }

                // VARIABLE ASSIGNMENT
                if (line.Split('(')[0].Contains("="))
                {
                    // A line counts as an assignment when = appears before its first parenthesis:
                    // x = Foo(1) qualifies, while Foo(a == 1) does not and becomes a command.
                    ParseVariableAssignment(node.Components, lines, i);
                    continue;
                }

                // stop parsing current node if the next nodes follows
                if (line.StartsWith("NODE")) return i - 1;

                // create and add command to the node
                var currentCmd = CreateNcCommand(line);
                // Lines whose name part before the parenthesis is empty or whitespace yield null
                // and are dropped.
                if (currentCmd != null)
                    node.Components.Add(currentCmd);
            }

            // Reached only when the array runs out; the caller's i++ then ends its own loop.
            return maxIndex;
        }

        /// <summary>
        /// Parses "if (left op right) then" from the text between the first "(" and the last ")",
        /// or "if left op right then" from the text between "if" and "then". Example: "a &gt;= 3"
        /// gives left "a", operator "&gt;=" and right "3"; "a" alone gives no operator and no right
        /// side. Returns the index of the closing end line.
        /// </summary>
        private int CreateConditionComponent(int index, IList<string> lines, List<LuaComponent> components)
        {
            var maxIndex = index;

            var ifLine = GetLine(index, lines);
            // Substring(2) skips the if keyword; a following parenthesis selects the parenthesised
            // form, otherwise the text between if and then is taken.
            var expr = ifLine.Substring(2).Trim().StartsWith("(") ? GetContent(ifLine, "(", ")") : ifLine.Extract("if ", " then");

            const string EqualOperator = "==";
            const string EqualNotOperator = "~=";
            const string GreaterThanOperator = ">";
            const string LowerThanOperator = "<";
            const string LowerEqualThanOperator = "<=";
            const string GreaterEqualThanOperator = ">=";

            // Two-character operators come before their one-character prefixes, so a >= 3 splits
            // on >= instead of on >, which would leave =3 as the right side.
            var exprParts = expr.Split(new[] { EqualNotOperator, EqualOperator, GreaterEqualThanOperator, GreaterThanOperator, LowerEqualThanOperator, LowerThanOperator }, StringSplitOptions.RemoveEmptyEntries);
            // Only the first two pieces are used: a == 1 and b == 2 splits into three, and its
            // right side becomes 1 and b.
            var op = exprParts.Length > 1 ? expr.Extract(exprParts[0], exprParts[1]) : string.Empty;
            var condition = new LuaConditionCommand
            {
                LeftSide = LuaArgument.CreateFromString(exprParts[0].Trim()),
                RightSide = exprParts.Length > 1 ? LuaArgument.CreateFromString(exprParts[1].Trim()) : null,
                Operator = op,
                RawLine = ifLine
            };

            // The condition is added before its body is read, so it stays ahead of statements that
            // follow the block in the same container.
            components.Add(condition);

            // iterate condition content - start from next line after if
            var elseFound = false;
            // maxIndex holds the last line this block has consumed: each handled line raises it by
            // one and a nested if sets it to that block's end. With if at 5, X() at 6 and end at
            // 7, maxIndex ends at 6 and the method returns 7.
            for (var i = index + 1; i < lines.Count; i++)
            {
                var line = GetLine(i, lines);

                if (line.StartsWith("else"))
                {
                    elseFound = true;
                    // The else line counts as consumed, so the else loop starts at the line after
                    // it. With if at 5, X() at 6, else at 7, Y() at 8 and end at 9, maxIndex
                    // reaches 8 and the method returns 9.
                    maxIndex++;
                    break;
                }

                // The end line is not counted; the + 1 at return points to it.
                if (line.StartsWith("end")) break;

                // break lines containing if-condition down into lines excluding the if-condition lines
                if (line.ToLower().StartsWith("if"))
                {
                    // The nested block's end index becomes maxIndex, and i++ resumes after that
                    // end.
                    i = CreateConditionComponent(i, lines, condition.WhenMatchesComponents);
                    maxIndex = i;
                    continue;
                }

                // ignore comments
                if (line.Trim().StartsWith("--"))
                {
                    maxIndex++;
                    continue;
                }

                // VARIABLE DECLARATION
                if (line.StartsWith("local ") || line.StartsWith("global "))
                {
                    ParseVariableDeclaration(condition.WhenMatchesComponents, lines, i);
                    maxIndex++;
                    continue;
                }

                // VARIABLE ASSIGNMENT
                if (line.Split('(')[0].Contains("="))
                {
                    ParseVariableAssignment(condition.WhenMatchesComponents, lines, i);
                    maxIndex++;
                    continue;
                }

                // Any other line counts as consumed even when CreateNcCommand yields nothing for
                // it.
                maxIndex++;

                // create and add command to the node
                var currentCmd = CreateNcCommand(line);
                if (currentCmd != null)
                    condition.WhenMatchesComponents.Add(currentCmd);
            }

            if (!elseFound) return maxIndex + 1;

            // The else branch starts after the else line. Its lines go to
            // WhenNotMatchesComponents, and each consumed line raises maxIndex by one.
            for (var i = maxIndex + 1; i < lines.Count; i++)
            {
                var line = GetLine(i, lines);

                // break lines containing if-condition down into lines excluding the if-condition lines
                if (line.ToLower().StartsWith("if"))
                {
                    // add if-condition command to the newly created lua file
                    i = CreateConditionComponent(i, lines, condition.WhenNotMatchesComponents);
                    maxIndex = i;
                    continue;
                }

                if (line.StartsWith("end"))
                    break;

                // Counting comes before the comment test here, so comments in the else branch are
                // consumed just as in the then-branch.
                maxIndex++;

                // ignore comments
                if (line.Trim().StartsWith("--")) continue;

                // VARIABLE DECLARATION
                if (line.StartsWith("local ") || line.StartsWith("global "))
                {
                    ParseVariableDeclaration(condition.WhenNotMatchesComponents, lines, i);
                    continue;
                }

                // VARIABLE ASSIGNMENT
                if (line.Split('(')[0].Contains("="))
                {
                    ParseVariableAssignment(condition.WhenNotMatchesComponents, lines, i);
                    continue;
                }

                // create and add command to the node
                var currentCmd = CreateNcCommand(line);
                if (currentCmd != null)
                    condition.WhenNotMatchesComponents.Add(currentCmd);
            }

            // Index of the end line that closes the else branch and with it the whole if block.
            return maxIndex + 1;
        }

        private static string GetLine(int index, IList<string> lines)
        {
            // Removes every tab, including tabs inside string literals, then trims spaces, so the
            // StartsWith checks see unindented text.
            return lines[index].Replace("\t", string.Empty).Trim();
        }

        private static string GetContent(string input, string firstMatch, string secondMatch)
        {
            // Takes the text between the first firstMatch and the last secondMatch; the length
            // term subtracts secondMatch.Length, which equals the opening marker's length since
            // every call passes one-character markers. For Foo(1, 2) the start is 4 and the length
            // 8 - 3 - 1 = 4, giving 1, 2.
            return input.Substring(input.IndexOf(firstMatch) + firstMatch.Length, input.LastIndexOf(secondMatch) - input.IndexOf(firstMatch) - secondMatch.Length);
        }

        private static LuaNcCommand CreateNcCommand(string line)
        {
            var cmd = line.Extract(string.Empty, "(");

            if (string.IsNullOrWhiteSpace(cmd)) return null;

            NcCommandType name;
            // This Enum.TryParse overload is case-sensitive and leaves name at the enum's default
            // value when the text matches no member; RawLine keeps the original text either way.
            Enum.TryParse(cmd, out name);
            var newCmd = new LuaNcCommand { Name = name, RawLine = line };

            var param = GetContent(line, "(", ")");

            // pars first generic argument value: string
            var first = param.Extract("\"", "\"");
            // The text found between quotes becomes a String argument and is removed from param
            // with its quotes, so only the remainder is split on commas.
            if (!string.IsNullOrWhiteSpace(first))
            {
                param = param.Replace("\"" + first + "\"", string.Empty);
                newCmd.Arguments.Add(new LuaArgument { Value = first, Type = LuaObjectType.String });
            }

            if (!string.IsNullOrWhiteSpace(param))
            {
                // pars next generic argument value: int
                var pars = param.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // Example: param "Hi", 3, 4 leaves , 3, 4 after the removal, which splits into 3
                // and 4, both read as Numeral.
                foreach (var p in pars)
                    newCmd.Arguments.Add(LuaArgument.CreateFromString(p.Trim()));
            }

            return newCmd;
        }
    }
}
