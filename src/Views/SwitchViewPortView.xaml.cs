/*
 * Code-behind for the view in "EditorModeRegion". MEF sets its SwitchViewPortViewModel, which
 * becomes the DataContext for the XAML bindings.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(SwitchViewPortView), "EditorModeRegion", false)]
    public partial class SwitchViewPortView : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public SwitchViewPortViewModel ViewModel { set => DataContext = value; }

        public SwitchViewPortView()
        {
            InitializeComponent();
        }
    }
}
