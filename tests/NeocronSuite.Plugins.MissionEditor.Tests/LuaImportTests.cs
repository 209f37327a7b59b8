using System;
using System.IO;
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
                "\tENDDIALOG()",
                "end");
            var file = Path.GetTempFileName();
            File.WriteAllText(file, script);
            var service = new MissionLoadAndSavingService(new EventAggregator());

            var built = service.ImportLuaScriptFile(file).Build();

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
                "\t\tENDDIALOG()",
                "",
                "end",
                "");
            Assert.Equal(expected, built);
            Assert.Null(service.ImportLuaScriptFile(file + ".missing"));
        }
    }
}
