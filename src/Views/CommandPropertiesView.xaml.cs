/*
 * Code-behind for the view placed in "PropertiesRegion". Its CommandPropertiesViewModel arrives
 * through MEF import and is used directly as the DataContext.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(CommandPropertiesView), "PropertiesRegion", false)]
    public partial class CommandPropertiesView : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public CommandPropertiesViewModel ViewModel { set => DataContext = value; }

        public CommandPropertiesView()
        {
            InitializeComponent();
        }
    }
}
