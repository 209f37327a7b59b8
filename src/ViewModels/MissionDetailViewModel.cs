/*
 * Exposes the loaded mission's metadata as bindable properties that read and write straight
 * through to the Mission object. Before any MissionLoaded event the getters return defaults (null
 * strings, DateTime.MinValue, version -1) and the setters drop writes. Each MissionLoaded swaps in
 * the new mission and raises change notifications for all six properties so bound views reread
 * them. One shared instance serves every importer.
 */
using System;
using System.ComponentModel.Composition;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using Prism.Events;
using Prism.Mvvm;

namespace NeocronSuite.Plugins.MissionEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MissionDetailViewModel : BindableBase
    {
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Setters write into this object itself, so any other holder of the same Mission sees the
        /// edits.
        /// </summary>
        private Mission mission;

        public string Author { 
            get => mission?.Author;
            set
            {
                // Writes arriving before a mission has loaded are discarded and raise no
                // notification.
                if (mission == null)
                {
                    return;
                }

                mission.Author = value;
                OnPropertyChanged();
            }
        }

        public DateTime CreationDate
        {
            // DateTime.MinValue is returned when no mission has loaded.
            get => mission?.CreationDate ?? DateTime.MinValue;
            set
            {
                if (mission == null)
                {
                    return;
                }

                mission.CreationDate = value;
                OnPropertyChanged();
            }
        }

        public string Description {
            get => mission?.Description;
            set
            {
                if (mission == null)
                {
                    return;
                }

                mission.Description = value;
                OnPropertyChanged();
            }
        }

        public string Purpose
        {
            get => mission?.Purpose;
            set
            {
                if (mission == null)
                {
                    return;
                }

                mission.Purpose = value;
                OnPropertyChanged();
            }
        }


        public string Title
        {
            get => mission?.Title;
            set
            {
                if (mission == null)
                {
                    return;
                }

                mission.Title = value;
                OnPropertyChanged();
            }
        }

        public int VersionNumber
        {
            // Reports -1 when no mission has loaded.
            get => mission?.VersionNumber ?? -1;
            set
            {
                if (mission == null)
                {
                    return;
                }

                mission.VersionNumber = value;
                OnPropertyChanged();
            }
        }

        [ImportingConstructor]
        public MissionDetailViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            InitEventSubscriptions();
        }

        private void InitEventSubscriptions()
        {
            eventAggregator.GetEvent<MissionLoaded>().Subscribe(OnMissionLoaded);
        }

        private void OnMissionLoaded(Mission mission)
        {
            this.mission = mission;
            // The backing values changed without going through the setters, so views must be told
            // to reread every property.
            RunPropertyChanged();
        }

        /// <summary>
        /// Names are passed explicitly because the caller is not the property whose value changed.
        /// </summary>
        private void RunPropertyChanged()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Author));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(Purpose));
            OnPropertyChanged(nameof(CreationDate));
            OnPropertyChanged(nameof(VersionNumber));
        }

    }
}
