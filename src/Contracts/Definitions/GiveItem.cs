/*
 * Command that gives one item by its numeric id; Build emits GIVEITEM with the id and a trailing
 * newline, so ItemId 42 builds GIVEITEM(42) plus a newline.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public class GiveItem : CommandBase
    {
        public GiveItem()
        {
        }

        public GiveItem(int itemId)
        {
            ItemId = itemId;
        }

        public int ItemId { get; set; }

        public override string Build()
        {
            return $"GIVEITEM({ItemId})\n";
        }

        public override string ToString()
        {
            return "GIVEITEM";
        }

        public override string Label { get; }
    }
}
