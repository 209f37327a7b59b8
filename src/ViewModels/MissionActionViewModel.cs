/*
 * Backs the save, generate-script and close-file commands for the open mission. Save calls the
 * injected loading-and-saving service directly, while script generation and closing are sent out
 * as events for subscribers to carry out. One shared instance serves every importer.
 */
using System.ComponentModel.Composition;
using Microsoft.Win32;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using NeocronSuite.Plugins.MissionEditor.Services;
using Prism.Commands;
using Prism.Events;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MissionActionViewModel
    {
        private readonly IEventAggregator eventAggregator;
        private readonly MissionLoadAndSavingService missionLoadAndSavingService;

        public DelegateCommand GenerateScriptCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CloseFileCommand { get; private set; }

        [ImportingConstructor]
        public MissionActionViewModel(IEventAggregator eventAggregator, MissionLoadAndSavingService missionLoadAndSavingService )
        {
            this.eventAggregator = eventAggregator;
            this.missionLoadAndSavingService = missionLoadAndSavingService;
            InitCommands();
        }

        private void GenerateScript()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Lua script file (*.lua)|*.lua",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            // The return value is not used; a cancelled dialog leaves FileName empty, so the check
            // below publishes nothing.
            saveFileDialog.ShowDialog();

            if (string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                return;
            }

            // Only the target path is published; writing the Lua file is left to subscribers.
            eventAggregator.GetEvent<GenerateScriptRequest>().Publish(saveFileDialog.FileName);
        }

        private void InitCommands()
        {
            SaveCommand = new DelegateCommand(Save);
            GenerateScriptCommand = new DelegateCommand(GenerateScript);
            CloseFileCommand = new DelegateCommand(CloseFile);
        }

        private void CloseFile()
        {
            // The event carries no data, so the payload is null.
            eventAggregator.GetEvent<CloseFileRequest>().Publish(null);
        }

        private void Save()
        {
            missionLoadAndSavingService.SaveCurrentMission();
        }
    }
}
