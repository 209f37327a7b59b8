/*
 * Checks that the switch and close commands publish their events and that the switch label
 * toggles.
 */
using NeocronSuite.Plugins.MissionEditor.Contracts.Events;
using NeocronSuite.Plugins.MissionEditor.ViewModels;
using Xunit;

namespace NeocronSuite.Plugins.MissionEditor.Tests
{
    public class SwitchViewPortTests
    {
        [Fact]
        public void SwitchAndCloseArePublishedForTheNavigator()
        {
            var editor = Editor.WithNewScript(out _);
            var switcher = editor.Get<SwitchViewPortViewModel>();
            string labelWhenPublished = null;
            // The handler reads the label while the event is published, showing it is still
            // Overview then and flips to Editor afterwards.
            editor.Events.GetEvent<SwitchViewPortRequest>().Subscribe(sender => labelWhenPublished = ((SwitchViewPortViewModel)sender).SwitchLabel);
            var closed = false;
            editor.Events.GetEvent<CloseFileRequest>().Subscribe(payload => closed = true);

            switcher.SwitchViewPortCommand.Execute(null);
            Assert.Equal("Overview", labelWhenPublished);
            Assert.Equal("Editor", switcher.SwitchLabel);
            // A second switch toggles the label back.
            switcher.SwitchViewPortCommand.Execute(null);
            Assert.Equal("Overview", switcher.SwitchLabel);

            editor.Get<MissionActionViewModel>().CloseFileCommand.Execute(null);
            Assert.True(closed);
        }
    }
}
