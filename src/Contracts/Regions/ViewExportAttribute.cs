namespace NeocronSuite.Plugins.MissionEditor.Contracts.Regions
{
    using System;
    using System.ComponentModel.Composition;

    /// <summary>
    /// A MEF attribute to attach metadata to exported views to indicate their target region name in Prism.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public sealed class ViewExportAttribute : ExportAttribute, IViewRegionRegistration
    {
        /// <summary>
        /// Returns the target region name.
        /// </summary>
        public string RegionName { get; }

        /// <summary>
        /// Whether the view should stay active when inserted into the target region.
        /// </summary>
        public bool ShowOnStartUp { get; }

        /// <summary>
        /// Returns the name of the view.
        /// </summary>
        public string ViewName { get; }

        /// <summary>
        /// Constructs the attribute and specifies its meta-data
        /// </summary>
        /// <param name="viewType">The class of the view to automatically instantiate and insert into the region.</param>
        /// <param name="regionName">The target region name.</param>
        /// <param name="showOnStartUp">Whether the view stays active when inserted into the region.</param>
        public ViewExportAttribute(Type viewType, string regionName, bool showOnStartUp = false)
            : base(typeof(object))
        {
            // ToString of a Type gives its full name, which RegionNavigatorService uses as the
            // lookup key.
            ViewName = viewType.ToString();
            RegionName = regionName;
            ShowOnStartUp = showOnStartUp;
        }
    }
}
