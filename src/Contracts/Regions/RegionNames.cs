/*
 * Region names kept as string constants, each value spelled exactly like its field name, so code
 * that places or finds views can share one name instead of repeating the literal.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Regions
{
    public static class RegionNames
    {
        public const string NavigatorRegion = "NavigatorRegion";
        public const string PropertiesRegion = "PropertiesRegion";
        public const string ExpandedContentRegion = "ExpandedContentRegion";
        public const string EditorContentRegion = "EditorContentRegion";
        public const string ControlsRegion = "ControlsRegion";
        public const string EditorModeRegion = "EditorModeRegion";
        public const string CommandBarRegion = "CommandBarRegion";
    }
}
