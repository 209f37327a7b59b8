/*
 * MEF-exported model that keeps the currently loaded Mission and replaces it whenever a
 * MissionLoaded event is published.
 */
namespace NeocronSuite.Plugins.MissionEditor.Models.Repository
{
    using System.ComponentModel.Composition;

    using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
    using NeocronSuite.Plugins.MissionEditor.Contracts.Events;

    using Prism.Events;
    using Prism.Mvvm;

    [Export]
    public class DataModel : BindableBase
    {
        private readonly Dialog dialog;
        private readonly IEventAggregator eventAggregator;

        [ImportingConstructor]
        public DataModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            // Because subscribing happens in the constructor, loads published before this model
            // exists are not seen.
            SubscribeEvents();
            dialog = new Dialog();
        }

        private Mission _Mission;
        /// <summary>
        /// Setting the same instance again raises no change event.
        /// </summary>
        public Mission Mission { get { return _Mission; } private set { if (_Mission == value) { return; } _Mission = value; OnPropertyChanged("Mission"); } }

        private void OnMissionLoaded(Mission mission)
        {
            Mission = mission;
        }

        private void SubscribeEvents()
        {
            // With Prism's default options, the handler runs on the publisher's thread.
            eventAggregator.GetEvent<MissionLoaded>().Subscribe(OnMissionLoaded);
        }
    }
}
