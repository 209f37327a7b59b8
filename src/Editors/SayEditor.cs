/*
 * Exposes a Say command's Text for binding. The property reads and writes the command directly and
 * raises a change notification only when the text actually differs.
 */
namespace NeocronSuite.Plugins.MissionEditor.Editors {
    using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;

    public class SayEditor : Prism.Mvvm.BindableBase {
        private readonly Say command;
        public string Text {
            get {
                return command.Text;
            }

            set {
                if (command.Text == value)
                    return;

                command.Text = value;
                OnPropertyChanged("Text");
            }
        }

        public SayEditor(Say command) {
            this.command = command;
        }
    }
}
