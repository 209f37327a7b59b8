/*
 * Code-behind for the view in "ControlsRegion". MEF sets its MissionActionViewModel through a
 * write-only property that assigns the DataContext.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(MissionActionView), "ControlsRegion", false)]
    public partial class MissionActionView : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public MissionActionViewModel ViewModel { set => DataContext = value; }
        
        public MissionActionView()
        {
            InitializeComponent();
        }
    }
}
