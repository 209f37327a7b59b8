/*
 * The plugin is both a Prism MEF bootstrapper and a host plugin. Its constructor sets the identity
 * properties and then calls Run, which builds the MEF container, catalogs, region behaviors and
 * shell before the host calls Start. Start adds a ribbon button to the host's general tab, and
 * each click asks the host to create a view holding the shared Startpage from the container. The
 * container exports itself so that parts can import it. Every IService export is created during
 * module initialization. The messaging and lifecycle members other than Start do nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NeocronSuite.Contracts;
using NeocronSuite.Contracts.Messages;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.Views;
using Prism.Mef;
using Prism.Modularity;
using Prism.Regions;
using uneX.Hurricane.Xaml;

namespace NeocronSuite.Plugins.MissionEditor
{
    public class MissionEditorPlugin : MefBootstrapper, INeocronSuitePlugin
    {
        #region Implementation of INeocronSuitePlugin

        public IHostCommunicationManager CommunicationManager { get; set; }
        
        public string DisplayName { get; }

        public ImageSource Icon { get; }

        public string Name { get; }

        public bool SupressStandardUiCreation { get; set; }

        public Version Version { get; }

        /// <summary>
        /// The explicit interface member forwards to the public property, so both views of the
        /// plugin read and write the same value.
        /// </summary>
        IHostCommunicationManager INeocronSuitePlugin.CommunicationManager { get => CommunicationManager; set => CommunicationManager = value; }

        public void HandlePluginMessage(INeocronSuitePluginMessage pluginMessage)
        {
        }
        
        public CanHandleRequestResult CanHandleMessage(INeocronSuitePluginMessage pluginMessage)
        {
            // No result object is built, so any caller reading this result receives null.
            return null;
        }

        public void Hide()
        {
        }

        public void SaveNow()
        {
        }

        public void Show()
        {
        }

        public void Start()
        {
            // CommunicationManager must be assigned by the host before Start runs, because it is
            // dereferenced immediately.
            CommunicationManager.CreateRibbonButton(CommunicationManager.GeneralTab(), "MissionEditor", ImageSourceHelper.GetResourceImage("/Assets/Icons/missionEditor.png"), x =>
            {
                // Startpage is a shared export, so every click passes the same instance that
                // CreateShell already produced.
                CommunicationManager.CreateView("Mission Startpage", Container.GetExport<Startpage>().Value, ImageSourceHelper.GetResourceImage("/Assets/Icons/missionEditor.png"), string.Empty, true);
            });
        }

        protected override void InitializeModules()
        {
            base.InitializeModules();

            // The returned list is discarded; the call only forces every IService export to be
            // constructed now.
            Container.GetExportedValues<Contracts.IService>();
        }

        public void Stop()
        {
        }

        #endregion


        public MissionEditorPlugin()
        {
            Name = "Mission Startpage";
            DisplayName = "Lua Mission Editing Tools";
            Version = GetType().Assembly.GetName().Version;
            Icon = ImageSourceHelper.GetResourceImage("/Assets/Icons/missionEditor.png");
            SupressStandardUiCreation = true;
            
            // The whole bootstrap sequence, including the overrides below, runs inside the
            // constructor, after the identity properties are set.
            Run();
        }


        protected override IModuleCatalog CreateModuleCatalog()
        {
            // The module list is read from the application configuration file rather than from
            // code.
            return new ConfigurationModuleCatalog();
        }

        protected override DependencyObject CreateShell()
        {
            // The shell is the same shared Startpage instance that Start later hands to the host.
            return Container.GetExportedValue<Startpage>();
        }

        protected override void ConfigureAggregateCatalog()
        {
            base.ConfigureAggregateCatalog();
            // This adds the plugin's own assembly, so its Export and ViewExport parts are
            // discovered.
            AggregateCatalog.Catalogs.Add(new System.ComponentModel.Composition.Hosting.AssemblyCatalog(typeof(MissionEditorPlugin).Assembly));
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            // The container is registered as an exported value of itself, so parts can import it.
            AttributedModelServices.ComposeExportedValue(Container, Container);
        }

        /// <summary>
        /// Configures the default region behavior classes associated with this instance.
        /// </summary>
        /// <returns>The <see cref="IRegionBehaviorFactory"/> instance containg all the <see cref="RegionBehavior"/> types that 
        /// should be added to its regions.</returns>
        protected override IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            IRegionBehaviorFactory regionBehaviors = base.ConfigureDefaultRegionBehaviors();
            // AddIfMissing leaves an existing behavior under the same key in place.
            regionBehaviors.AddIfMissing("AutoPopulateExportedViewsBehavior", typeof(Contracts.Regions.AutoPopulateExportedViewsBehavior));
            return regionBehaviors;
        }
    }
}
