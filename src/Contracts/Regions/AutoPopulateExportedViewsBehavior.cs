namespace NeocronSuite.Plugins.MissionEditor.Contracts.Regions
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Prism.Regions;

    /// <summary>
    /// An implementation of RegionBehavior which populates a region with views that match the metadata specified in the ViewExportAttribute
    /// </summary>
    [Export(typeof(AutoPopulateExportedViewsBehavior))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoPopulateExportedViewsBehavior : RegionBehavior, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// All views imported by MEF that carry IViewRegionRegistration metadata.
        /// </summary>
        [ImportMany(AllowRecomposition = true)]
        public Lazy<object, IViewRegionRegistration>[] RegisteredViews { get; set; }

        /// <summary>
        /// Called by MEF when our MEF objects that are supposed to be automatically populated in a region are ready.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Imports may be satisfied before or after the region is attached, so both paths add
            // views and AddRegisteredViews checks for a region.
            AddRegisteredViews();
        }

        /// <summary>
        /// Populates a Prism Region with the matching views discovered via MEF.
        /// </summary>
        protected override void OnAttach()
        {
            // Runs when Prism attaches the behavior to a region.
            AddRegisteredViews();
        }

        /// <summary>
        /// Queries each imported exported view's metadata to determine the intended target region as specified in the ViewExportAttribute.  If a match is found, we add it via region.Add.
        /// </summary>
        private void AddRegisteredViews()
        {
            // Returns without work until a region is attached.
            if (Region != null)
            {
                foreach (Lazy<object, IViewRegionRegistration> viewRegion in RegisteredViews)
                {
                    // Only views exported for this region's name are added.
                    if (viewRegion.Metadata.RegionName == Region.Name)
                    {
                        // Reading Value creates the lazy view on first access.
                        object view = viewRegion.Value;
                        // Guards against adding the same instance twice, since both
                        // OnImportsSatisfied and OnAttach call this and recomposition can rerun
                        // it.
                        if (!Region.Views.Contains(view))
                        {
                            Region.Add(view, viewRegion.Metadata.ViewName);

                            // Views not flagged ShowOnStartUp are added inactive, to be activated
                            // later by name.
                            if (!viewRegion.Metadata.ShowOnStartUp)
                                Region.Deactivate(view);
                        }
                    }
                }
            }
        }
    }
}
