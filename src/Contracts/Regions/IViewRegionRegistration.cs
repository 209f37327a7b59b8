/*
 * Contract naming a view, the region it goes in, and whether it shows at startup.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Regions
{
    public interface IViewRegionRegistration
    {
        string RegionName { get; }
        bool ShowOnStartUp { get; }
        string ViewName { get; }
    }
}
