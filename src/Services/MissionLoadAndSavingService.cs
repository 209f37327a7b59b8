using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using NeocronSuite.Plugins.MissionEditor.Contracts;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Enums;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using Prism.Events;

namespace NeocronSuite.Plugins.MissionEditor.Services
{
    /// <summary>
    /// Holds the currently open mission and its path. Save and script generation act on whatever
    /// the last load or create set.
    /// </summary>
    [Export(typeof(MissionLoadAndSavingService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MissionLoadAndSavingService : IService
    {
        private readonly IEventAggregator eventAggregator;
        private readonly LuaScriptService luaScript = new LuaScriptService();
        private string file;
        private Mission mission;

        [ImportingConstructor]
        public MissionLoadAndSavingService(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            InitializeEventSubscriptions();
        }

        /// <summary>
        ///     Creates a new mission script and saves it at the given file path.
        ///     Object construction and notification as well are covered here.
        /// </summary>
        /// <param name="file">Automatically generated (user-created) path to file.</param>
        public void CreateNewScript(string file)
        {
            // The path is stored before saving, so later SaveCurrentMission calls write to the
            // same file.
            this.file = file;
            mission = ApplyScriptTemplate();
            ObjectXMLSerializer<Mission>.Save(mission, file);

            NotifyMissionLoaded(mission);
        }

        /// <summary>
        /// Returns null for a missing file. The current mission is left unchanged.
        /// </summary>
        public LuaDialog ImportLuaScriptFile(string file)
        {
            return File.Exists(file) ? luaScript.Parse(File.ReadAllBytes(file)) : null;
        }

        /// <summary>
        ///     Saves the currently opened Mission.
        /// </summary>
        public void SaveCurrentMission()
        {
            // build scripts - save object nodes to other objects (answer=>say)
            mission.Build();

            // Requires a prior load or create, otherwise mission and file are null.
            ObjectXMLSerializer<Mission>.Save(mission, file);
        }

        /// <summary>
        ///     Creates a new mission object (including nodes/lua script structure) with initialized properties.
        /// </summary>
        private Mission ApplyScriptTemplate()
        {
            // Template with two nodes: Startpoint's answer leads to Endpoint. DateTime.Today
            // stores the date without a time.
            var mission = new Mission
            {
                CreationDate = DateTime.Today,
                Dialog = new Dialog()
            };

            // STARTPOINT NODE
            var startNode = new Node { Name = "Startpoint", Position = 0 };
            var say = new Say("Hello %PLAYER_NAME()!")
            {
                X = 19.0,
                Y = 25.0
            };

            var endNode = new Node { Name = "Endpoint", Position = 1 };
            var answer = new Answer("Hello NPC!", endNode)
            {
                X = 150.0,
                Y = 25.0
            };
            // After a load, PrepareCommandConnections rebuilds this reference from
            // ParentCommandId.
            answer.ParentCommand = say;

            startNode.Commands.Add(say);
            startNode.Commands.Add(answer);

            // END NODE
            var endSay = new Say("Have a nice day!")
            {
                X = 19.0,
                Y = 25.0
            };

            var enddialog = new Enddialog
            {
                X = 150.0,
                Y = 25.0
            };
            enddialog.ParentCommand = endSay;

            endNode.Commands.Add(endSay);
            endNode.Commands.Add(enddialog);

            mission.Dialog.Nodes.Add(startNode);
            mission.Dialog.Nodes.Add(endNode);

            return mission;
        }

        /// <summary>
        /// Only CreationType.Script is handled. Other values do nothing.
        /// </summary>
        private void CreateMission(CreationType missionType)
        {
            switch (missionType)
            {
                case CreationType.Script:
                    var dialog = new SaveFileDialog
                    {
                        Filter = "Mission file (*.xml)|*.xml",
                        FilterIndex = 1,
                        RestoreDirectory = true
                    };

                    dialog.ShowDialog();

                    // A cancelled dialog leaves FileName empty, so nothing is created.
                    if (string.IsNullOrEmpty(dialog.FileName)) return;

                    CreateNewScript(dialog.FileName);
                    break;
            }
        }

        /// <summary>
        /// Overwrites the file with the built script, then opens it with the program the shell
        /// associates with it.
        /// </summary>
        private void GenerateScript(string file)
        {
            File.WriteAllText(file, mission.Build());
            Process.Start(file);
        }

        /// <summary>
        ///     Used to initialize all event subscriptions regarding related functionality which is managed by this service.
        /// </summary>
        private void InitializeEventSubscriptions()
        {
            eventAggregator.GetEvent<LoadMissionRequest>().Subscribe(LoadMission);
            eventAggregator.GetEvent<CreateMissionRequest>().Subscribe(CreateMission);
            eventAggregator.GetEvent<GenerateScriptRequest>().Subscribe(GenerateScript);
        }

        /// <summary>
        ///     Loads the given script and notifies about successfully loading a mission definition.
        /// </summary>
        /// <param name="file">The complete path to the selected/created file.</param>
        private void LoadMission(string file)
        {
            // A missing file is ignored, and the current mission and path stay as they were.
            if (!File.Exists(file)) return;

            this.file = file;
            mission = ObjectXMLSerializer<Mission>.Load(file);

            // pass reference of parent command to commands
            PrepareCommandConnections(mission);

            NotifyMissionLoaded(mission);
        }

        /// <summary>
        ///     Parses the GUI (xml-based) variant of the library representation and creates its component's relations.
        /// </summary>
        private void PrepareCommandConnections(Mission currentMission)
        {
            // Parents are looked up across all nodes. Single throws if an id matches no command or
            // more than one.
            var commands = currentMission.Dialog.Nodes.SelectMany(node => node.Commands).ToArray();

            foreach (var commandBase in commands)
            {
                if (commandBase.ParentCommandId != Guid.Empty)
                    commandBase.ParentCommand =
                        commands.Single(command => command.Identifier == commandBase.ParentCommandId);
            }
        }
        /// <summary>
        /// Published after both create and load, carrying the new mission instance.
        /// </summary>
        private void NotifyMissionLoaded(Mission mission)
        {
            eventAggregator.GetEvent<MissionLoaded>().Publish(mission);
        }
    }
}
