/*
 * Chooses a property editor for the command published by SelectedCommandChanged and exposes it as
 * CurrentEditor. It keeps the node list of the last MissionLoaded mission so the answer editor can
 * offer target nodes; before any mission has loaded, that list is still null when passed in. Each
 * selection replaces CurrentEditor with a newly built editor.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using NeocronSuite.Plugins.MissionEditor.Editors;
using Prism.Events;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    public class CommandPropertiesViewModel : BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        private object _CurrentEditor;
        private CommandBase currentCommand;
        /// <summary>
        /// Holds the mission's own collection rather than a copy, so nodes added or removed
        /// elsewhere are visible to editors built later.
        /// </summary>
        private ObservableCollection<Node> nodeList;

        public object CurrentEditor
        {
            get => _CurrentEditor;
            private set
            {
                // Comparison is by reference and LoadEditor always builds a new editor, so every
                // selection raises the notification.
                if (_CurrentEditor == value)
                {
                    return;
                }

                _CurrentEditor = value;
                OnPropertyChanged();
            }
        }

        [ImportingConstructor]
        public CommandPropertiesViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            SubscribeEvents();
        }

        /// <summary>
        /// Answer gets the mission's node list to pick its target node from; a null command
        /// or any other command type falls to NoEditor, so CurrentEditor is never left null after a
        /// selection.
        /// </summary>
        private void LoadEditor()
        {
            switch(currentCommand)
            {
                case Answer answerCommand:
                    CurrentEditor = new AnswerEditor(answerCommand, nodeList);
                    break;
                case Say sayCommand:
                    CurrentEditor = new SayEditor(sayCommand);
                    break;
                default:
                    CurrentEditor = new NoEditor();
                    break;
            }
        }

        private void OnSelectedCommandChanged(CommandBase command)
        {
            currentCommand = command;
            LoadEditor();
        }

        private void SubscribeEvents()
        {
            eventAggregator.GetEvent<SelectedCommandChanged>().Subscribe(OnSelectedCommandChanged);
            eventAggregator.GetEvent<MissionLoaded>().Subscribe(OnMissionLoaded);
        }

        private void OnMissionLoaded(Mission mission)
        {
            // Only stored; the editor already shown keeps its old list until the next command
            // selection rebuilds it.
            nodeList = mission.Dialog.Nodes;
        }
    }
}
