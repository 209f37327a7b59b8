/*
 * Backs the start-screen commands: opening a mission file and creating a new script, both done by
 * publishing a request on the event aggregator for subscribers to handle. The new mission and new
 * repeatable mission commands report can-execute as false, so controls bound to them stay
 * disabled.
 */
using System.ComponentModel.Composition;
using Microsoft.Win32;
using NeocronSuite.Contracts;
using NeocronSuite.Plugins.MissionEditor.Contracts.Enums;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using Prism.Commands;
using Prism.Events;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LoaderViewModel
    {
        private readonly IEventAggregator eventAggregator;

        public DelegateCommand CreateNewMissionCommand { get; private set; }

        public DelegateCommand CreateNewRepeatableMissionCommand { get; private set; }

        public DelegateCommand CreateNewScriptCommand { get; private set; }

        public DelegateCommand OpenMissionCommand { get; private set; }

        [ImportingConstructor]
        public LoaderViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            InitCommands();
        }

        private void CreateNewMission()
        {

        }

        private void CreateNewRepeatableMission()
        {
   
        }

        private void CreateNewScript()
        {
            // Publishes CreationType.Script as the kind of mission to create.
            eventAggregator.GetEvent<CreateMissionRequest>().Publish(CreationType.Script);
        }

        private void InitCommands()
        {
            OpenMissionCommand = new DelegateCommand(OpenMission);
            CreateNewMissionCommand = new DelegateCommand(CreateNewMission, () => false);
            CreateNewRepeatableMissionCommand = new DelegateCommand(CreateNewRepeatableMission, () => false);
            CreateNewScriptCommand = new DelegateCommand(CreateNewScript);
        }

        private void OpenMission()
        {
            var openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                CheckFileExists = true,
                Filter = "Mission file (*.xml)|*.xml",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            // The dialog's return value is not used; a cancelled dialog leaves FileName empty,
            // which the check below catches so nothing is published.
            openFileDialog.ShowDialog();

            if (string.IsNullOrEmpty(openFileDialog.FileName))
            {
                return;
            }

            // Only the chosen path is published; reading the file is left to subscribers.
            eventAggregator.GetEvent<LoadMissionRequest>().Publish(openFileDialog.FileName);
        }
    }
}
