/*
 * A command that builds a SAY call from its Text, defaulting to a greeting when made without
 * arguments.
 */
namespace NeocronSuite.Plugins.MissionEditor.Contracts.Definitions
{
    public class Say : CommandBase
    {

        private string _Text;


        public string Text
        {
            get => _Text;
            set
            {
                if (_Text == value) return;
                _Text = value;
                OnPropertyChanged(nameof(Text));
                // Label is derived from Text, so its bindings must be told to refresh as well.
                OnPropertyChanged(nameof(Label));
            }
        }


        public Say()
        {
            Text = "Hello Runner.";
        }


        public Say(string runnerMessage)
        {
            Text = runnerMessage;
        }


        /// <summary>
        /// Text goes between the quotes as stored, with each quote escaped.
        /// </summary>
        public override string Build() => $"SAY(\"{Text.Replace("\"", "\\\"")}\")";


        public override string ToString() => "SAY";


        /// <summary>
        /// For example, Text "Hi" gives a label of "Say" and "Hi" on two lines.
        /// </summary>
        public override string Label => "Say\n" + Text;
    }
}
