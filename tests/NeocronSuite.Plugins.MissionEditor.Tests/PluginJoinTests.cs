/*
 * Composes small MEF catalogs to check how the plugin joins its host: every service is exported as
 * IService, and the region behaviour fills a region with the views exported for it.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NeocronSuite.Plugins.MissionEditor.Contracts;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.Services;
using Prism.Events;
using Prism.Regions;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class PluginJoinTests
    {
        [Fact]
        public void EveryServiceIsExportedAsIService()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(LuaScriptService), typeof(MissionLoadAndSavingService), typeof(RegionNavigatorService)));
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            container.ComposeExportedValue<IRegionManager>(new RegionManager());

            var services = container.GetExportedValues<IService>().ToList();

            Assert.Equal(new[] { "LuaScriptService", "MissionLoadAndSavingService", "RegionNavigatorService" }, services.Select(service => service.GetType().Name).OrderBy(name => name));
            // The concrete export is the same object found among the IService exports, so each
            // service is one shared instance.
            Assert.Contains(container.GetExportedValue<MissionLoadAndSavingService>(), services);
        }

        [Fact]
        public void RegionGetsTheViewsExportedForItInactiveUnlessShownOnStartUp()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(AutoPopulateExportedViewsBehavior), typeof(HiddenView), typeof(StartView), typeof(OtherRegionView)));
            var behavior = container.GetExportedValue<AutoPopulateExportedViewsBehavior>();
            var region = new Region("MainRegion");
            behavior.Region = region;

            // With the region set, Attach and then OnImportsSatisfied are called by hand to fill
            // it.
            behavior.Attach();
            behavior.OnImportsSatisfied();

            // OtherRegionView names another region, so only the two MainRegion views are added.
            Assert.Equal(new[] { typeof(HiddenView), typeof(StartView) }, region.Views.Select(view => view.GetType()).OrderBy(type => type.Name));
            Assert.IsType<StartView>(region.ActiveViews.Single());
            // Each view is registered under its type's full name, so it can be fetched by that
            // name.
            Assert.IsType<HiddenView>(region.GetView(typeof(HiddenView).FullName));
        }

        [ViewExport(typeof(HiddenView), "MainRegion")]
        public class HiddenView
        {
        }

        /// <summary>
        /// The third argument marks the view to be shown on start-up, so only StartView is active.
        /// </summary>
        [ViewExport(typeof(StartView), "MainRegion", true)]
        public class StartView
        {
        }

        [ViewExport(typeof(OtherRegionView), "OtherRegion", true)]
        public class OtherRegionView
        {
        }
    }
}
