/*
 * Builds commands and dialogs from hand-made objects and checks the script text directly.
 */
using System;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class MissionBuildTests
    {
        [Fact]
        public void CommandsAreBuiltInLinkOrderWithTargetsFoundById()
        {
            var target = new Node("Target", 4);
            var say = new Say("Hi");
            var far = new Answer("Far", target) { ParentCommand = say, X = 10, Y = 20 };
            var near = new Answer("Near", target) { ParentCommand = say, X = 10, Y = 5 };
            var node = new Node("Start", 0);
            node.Commands.Add(far);
            node.Commands.Add(near);
            node.Commands.Add(say);
            // Far's Target is cleared, yet the expected text still gives it 4, so the build looks
            // its target up by id in the dialog instead of reading Target.
            far.Target = null;
            var dialog = new Dialog();
            dialog.Nodes.Add(node);
            dialog.Nodes.Add(target);

            // The say is built first although added last, and Near, with the smaller Y, comes
            // before Far.
            Assert.Equal("function DIALOG()\n\n--Start\nNODE(0)\nSAY(\"Hi\")\nANSWER(\"Near\", 4)\nANSWER(\"Far\", 4)\n\n--Target\nNODE(4)\n\n\nend", dialog.Build());
        }

        [Fact]
        public void ADetachedCommandLosesItsParentAndQuotesStayInsideTheSaidText()
        {
            var say = new Say("Call me \"Boss\"");
            var answer = new Answer { ParentCommand = say };

            answer.ParentCommand = null;

            Assert.Equal(Guid.Empty, answer.ParentCommandId);
            Assert.Equal("SAY(\"Call me \\\"Boss\\\"\")", say.Build());
        }
    }
}
