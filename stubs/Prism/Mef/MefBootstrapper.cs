// Stand-in for Prism's MEF bootstrapper: builds the container from the catalogs, exports the event
// aggregator, the region manager and the behavior factory, creates the shell, then makes a region
// for every element of the shell that names one and fills it through the registered behaviors.
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;

namespace Prism.Mef
{
    public abstract class MefBootstrapper
    {
        private readonly RegionManager regionManager = new RegionManager();
        private readonly RegionBehaviorFactory regionBehaviorFactory = new RegionBehaviorFactory();

        public CompositionContainer Container { get; private set; }

        protected AggregateCatalog AggregateCatalog { get; private set; }

        public void Run()
        {
            // No module is loaded from the catalog: the plugin configures none.
            CreateModuleCatalog();
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();
            Container = new CompositionContainer(AggregateCatalog);
            ConfigureContainer();
            var regionBehaviors = ConfigureDefaultRegionBehaviors();
            CreateRegions(CreateShell(), regionBehaviors);
            InitializeModules();
        }

        protected abstract IModuleCatalog CreateModuleCatalog();

        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual void ConfigureContainer()
        {
            Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            Container.ComposeExportedValue<IRegionManager>(regionManager);
            Container.ComposeExportedValue<IRegionBehaviorFactory>(regionBehaviorFactory);
        }

        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            return regionBehaviorFactory;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeModules()
        {
        }

        private void CreateRegions(DependencyObject element, IRegionBehaviorFactory regionBehaviors)
        {
            var regionName = RegionManager.GetRegionName(element);
            if (regionName != null)
            {
                var region = new Region(regionName);
                if (element is ContentControl control)
                {
                    region.ActiveViews.CollectionChanged += (sender, args) => control.Content = region.ActiveViews.FirstOrDefault();
                }

                regionManager.Regions.Add(regionName, region);

                // Each behavior comes from the container, so its imports are satisfied first.
                foreach (var behaviorType in regionBehaviors)
                {
                    var behavior = (RegionBehavior)Container.GetExports(behaviorType, null, null).First().Value;
                    behavior.Region = region;
                    behavior.Attach();
                }
            }

            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
            {
                CreateRegions(child, regionBehaviors);
            }
        }
    }
}
