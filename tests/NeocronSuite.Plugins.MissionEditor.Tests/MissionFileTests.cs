/*
 * Exercises saving and opening mission files through the MEF-composed Editor: the template script
 * written on creation, a mission reopened by a fresh editor through the LoadMissionRequest event,
 * overview details and node edits saved back, and the generated Lua script written to disk. Saved
 * files are read back with ObjectXMLSerializer and compared with what the panes and the data model
 * hold.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using NeocronSuite.Plugins.MissionEditor.Models.Repository;
using NeocronSuite.Plugins.MissionEditor.Services;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class MissionFileTests
    {
        [Fact]
        public void NewScriptIsSavedAndShownInThePanes()
        {
            // Creating the script both writes the XML file and loads it into the panes, with
            // Startpoint selected.
            var editor = Editor.WithNewScript(out var file);

            var saved = ObjectXMLSerializer<Mission>.Load(file);
            Assert.Equal(new[] { "Startpoint", "Endpoint" }, saved.Dialog.Nodes.Select(node => node.Name));
            Assert.Equal("Startpoint", editor.Get<NodeNavigatorViewModel>().SelectedNode.Name);
            var network = editor.Get<CommandEditorViewModel>().Network;
            Assert.Equal(2, network.Nodes.Count);
            Assert.Single(network.Connections);
        }

        [Fact]
        public void OpenedMissionGetsItsParentLinksBackAndAMissingFileChangesNothing()
        {
            // The first editor only writes the template file; a second, separate editor then opens
            // it through the event.
            Editor.WithNewScript(out var file);
            var editor = new Editor();

            editor.Events.GetEvent<LoadMissionRequest>().Publish(file);

            var mission = editor.Get<DataModel>().Mission;
            var startpoint = mission.Dialog.Nodes[0].Commands;
            // Answer is itself a Say, so the filter excludes it; the restored parent must be that
            // very say object, not an equal copy.
            Assert.Same(startpoint.OfType<Say>().Single(command => !(command is Answer)), startpoint.OfType<Answer>().Single().ParentCommand);
            Assert.Equal("Startpoint", editor.Get<NodeNavigatorViewModel>().SelectedNode.Name);
            Assert.Single(editor.Get<CommandEditorViewModel>().Network.Connections);

            editor.Events.GetEvent<LoadMissionRequest>().Publish(file + ".missing");

            // A missing path leaves the loaded mission object in place.
            Assert.Same(mission, editor.Get<DataModel>().Mission);

            // An answer with no target yet does not stop the others' targets from being restored.
            var withoutTarget = new Answer();
            mission.Dialog.Nodes[1].Commands.Add(withoutTarget);
            mission.ReloadNodeReferences();
            Assert.Same(mission.Dialog.Nodes[1], startpoint.OfType<Answer>().Single().Target);
            Assert.Null(withoutTarget.Target);
        }

        [Fact]
        public void DetailsEditedInTheOverviewAreSaved()
        {
            var editor = Editor.WithNewScript(out var file);
            var details = editor.Get<MissionDetailViewModel>();

            details.Title = "Lost cargo";
            details.Author = "Dispatcher";
            details.Description = "Find the cargo.";
            details.Purpose = "Training";
            details.VersionNumber = 3;
            // The details pane writes straight into the mission, and the save command stores it to
            // the file the script was created at.
            editor.Get<MissionActionViewModel>().SaveCommand.Execute(null);

            var saved = ObjectXMLSerializer<Mission>.Load(file);
            Assert.Equal(new object[] { "Lost cargo", "Dispatcher", "Find the cargo.", "Training", 3 },
                new object[] { saved.Title, saved.Author, saved.Description, saved.Purpose, saved.VersionNumber });
        }

        [Fact]
        public void SaveWritesTheNodesAsEdited()
        {
            var editor = Editor.WithNewScript(out var file);
            var navigator = editor.Get<NodeNavigatorViewModel>();
            navigator.AddNodeCommand.Execute(null);
            navigator.Nodes[1].Name = "Middle";

            // Positions were renumbered when the node was added, so the saved file holds 0, 1, 2
            // with Endpoint moved to 2.
            editor.Get<MissionLoadAndSavingService>().SaveCurrentMission();

            var saved = ObjectXMLSerializer<Mission>.Load(file).Dialog.Nodes;
            Assert.Equal(new[] { "Startpoint", "Middle", "Endpoint" }, saved.Select(node => node.Name));
            Assert.Equal(new[] { 0, 1, 2 }, saved.Select(node => node.Position));
        }

        [Fact]
        public void GenerateWritesTheBuiltScript()
        {
            var editor = Editor.WithNewScript(out _);
            var script = Editor.TempFile(".lua");

            try
            {
                editor.Events.GetEvent<GenerateScriptRequest>().Publish(script);
            }
            catch (Win32Exception)
            {
                // Off Windows no program opens the script after it is written.
            }

            // The written file matches Build character for character, including its bare newline
            // line ends.
            var written = File.ReadAllText(script);
            Assert.Equal(editor.Get<DataModel>().Mission.Build(), written);
            // The template's Startpoint answer targets node 1, Endpoint.
            Assert.Contains("NODE(0)\nSAY(\"Hello %PLAYER_NAME()!\")\nANSWER(\"Hello NPC!\", 1)\n", written);
            Assert.Contains("NODE(1)\nSAY(\"Have a nice day!\")\nENDDIALOG()\n", written);
        }
    }
}
