/*
 * Holds a toggle command that publishes SwitchViewPortRequest with this view model as payload and
 * then flips the label between "Overview" and "Editor". The label starts as "Overview", and one
 * shared instance serves every importer.
 */
using System.ComponentModel.Composition;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SwitchViewPortViewModel : BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        private string _SwitchLabel;

        public string SwitchLabel
        {
            get => _SwitchLabel;
            private set
            {
                if (_SwitchLabel == value)
                {
                    return;
                }

                _SwitchLabel = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand SwitchViewPortCommand { get; private set; }

        [ImportingConstructor]
        public SwitchViewPortViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            SwitchLabel = "Overview";
            InitCommands();
        }

        private void InitCommands()
        {
            SwitchViewPortCommand = new DelegateCommand(SwitchViewPort);
        }

        private void SwitchViewPort()
        {
            eventAggregator.GetEvent<SwitchViewPortRequest>().Publish(this);
            // Flipped after publishing, so subscribers see the label from before the switch; the
            // first press publishes while it reads "Overview", then it becomes "Editor".
            SwitchLabel = SwitchLabel == "Overview" ? "Editor" : "Overview";
        }
    }
}
