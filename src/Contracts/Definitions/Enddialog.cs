/*
 * A command that builds to ENDDIALOG(), shown on the canvas with a two-line label.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public class Enddialog : CommandBase
    {

        public override string Build() => "ENDDIALOG()";


        public override string ToString() => "ENDDIALOG";


        public override string Label => "End of\nDialog.";
    }
}
