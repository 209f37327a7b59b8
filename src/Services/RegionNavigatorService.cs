/*
 * Switches which views are visible in the shell's named Prism regions in reply to three events. A
 * loaded mission brings up the editing views and hides the loader, a close request does the
 * reverse, and a viewport switch toggles between the mission details and the editing views. Views
 * are found with GetView by their type's full name, which matches the ViewName that
 * ViewExportAttribute records from the view type. The service keeps no state of its own; the
 * regions' active views are the state.
 */
namespace NeocronSuite.Plugins.MissionEditor.Services
{
    using System.ComponentModel.Composition;

    using NeocronSuite.Plugins.MissionEditor.Contracts;
    using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;
    using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
    using NeocronSuite.Plugins.MissionEditor.Views;

    using Prism.Events;
    using Prism.Regions;

    [Export]
    public class RegionNavigatorService : IService
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IRegionManager regionManager;

        [ImportingConstructor]
        public RegionNavigatorService(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            this.eventAggregator = eventAggregator;
            this.regionManager = regionManager;
            // Subscriptions start in the constructor, and Prism events are not replayed, so the
            // service must exist before the first MissionLoaded event or request is published.
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            eventAggregator.GetEvent<MissionLoaded>().Subscribe(OnMissionLoaded);
            // The payload of both requests is ignored.
            eventAggregator.GetEvent<SwitchViewPortRequest>().Subscribe((sender) => { SwitchViewPort(); });
            eventAggregator.GetEvent<CloseFileRequest>().Subscribe((sender) => { SwitchToStartpage(); });
        }

        /// <summary>
        /// Undoes OnMissionLoaded: the loader is shown and the six editing views, one in each of
        /// six regions, are hidden. Indexing Regions with a name that is not registered throws.
        /// </summary>
        private void SwitchToStartpage()
        {
            regionManager.Regions["ExpandedContentRegion"].Activate(regionManager.Regions["ExpandedContentRegion"].GetView(typeof(LoaderView).FullName));
            regionManager.Regions["NavigatorRegion"].Deactivate(regionManager.Regions["NavigatorRegion"].GetView(typeof(NodeNavigator).FullName));
            regionManager.Regions["EditorContentRegion"].Deactivate(regionManager.Regions["EditorContentRegion"].GetView(typeof(CommandEditorView).FullName));
            regionManager.Regions["EditorModeRegion"].Deactivate(regionManager.Regions["EditorModeRegion"].GetView(typeof(SwitchViewPortView).FullName));
            regionManager.Regions["ControlsRegion"].Deactivate(regionManager.Regions["ControlsRegion"].GetView(typeof(MissionActionView).FullName));
            regionManager.Regions["PropertiesRegion"].Deactivate(regionManager.Regions["PropertiesRegion"].GetView(typeof(CommandPropertiesView).FullName));
            regionManager.Regions["CommandBarRegion"].Deactivate(regionManager.Regions["CommandBarRegion"].GetView(typeof(CommandBar).FullName));
        }

        /// <summary>
        /// The mission itself is not used here; only the layout changes.
        /// </summary>
        private void OnMissionLoaded(Mission newMission)
        {
            regionManager.Regions["ExpandedContentRegion"].Deactivate(regionManager.Regions["ExpandedContentRegion"].GetView(typeof(LoaderView).FullName));
            regionManager.Regions["NavigatorRegion"].Activate(regionManager.Regions["NavigatorRegion"].GetView(typeof(NodeNavigator).FullName));
            regionManager.Regions["EditorContentRegion"].Activate(regionManager.Regions["EditorContentRegion"].GetView(typeof(CommandEditorView).FullName));
            regionManager.Regions["EditorModeRegion"].Activate(regionManager.Regions["EditorModeRegion"].GetView(typeof(SwitchViewPortView).FullName));
            regionManager.Regions["ControlsRegion"].Activate(regionManager.Regions["ControlsRegion"].GetView(typeof(MissionActionView).FullName));
            regionManager.Regions["PropertiesRegion"].Activate(regionManager.Regions["PropertiesRegion"].GetView(typeof(CommandPropertiesView).FullName));
            regionManager.Regions["CommandBarRegion"].Activate(regionManager.Regions["CommandBarRegion"].GetView(typeof(CommandBar).FullName));
        }

        private void SwitchViewPort()
        {
            // Whether MissionDetails is active decides the direction. With details showing, a
            // switch hides them and shows the navigator, command editor and command bar; the next
            // switch reverses this.
            if (regionManager.Regions["ExpandedContentRegion"].ActiveViews.Contains(regionManager.Regions["ExpandedContentRegion"].GetView(typeof(MissionDetails).FullName)))
            {
                regionManager.Regions["ExpandedContentRegion"].Deactivate(regionManager.Regions["ExpandedContentRegion"].GetView(typeof(MissionDetails).FullName));

                regionManager.Regions["NavigatorRegion"].Activate(regionManager.Regions["NavigatorRegion"].GetView(typeof(NodeNavigator).FullName));
                regionManager.Regions["EditorContentRegion"].Activate(regionManager.Regions["EditorContentRegion"].GetView(typeof(CommandEditorView).FullName));
                regionManager.Regions["CommandBarRegion"].Activate(regionManager.Regions["CommandBarRegion"].GetView(typeof(CommandBar).FullName));

            }
            else
            {
                // The toggle does not touch EditorModeRegion, ControlsRegion or PropertiesRegion,
                // so those views stay as OnMissionLoaded left them. The loader view in the same
                // region is also left as it is.
                regionManager.Regions["ExpandedContentRegion"].Activate(regionManager.Regions["ExpandedContentRegion"].GetView(typeof(MissionDetails).FullName));

                regionManager.Regions["NavigatorRegion"].Deactivate(regionManager.Regions["NavigatorRegion"].GetView(typeof(NodeNavigator).FullName));
                regionManager.Regions["EditorContentRegion"].Deactivate(regionManager.Regions["EditorContentRegion"].GetView(typeof(CommandEditorView).FullName));
                regionManager.Regions["CommandBarRegion"].Deactivate(regionManager.Regions["CommandBarRegion"].GetView(typeof(CommandBar).FullName));
            }
        }
    }
}
