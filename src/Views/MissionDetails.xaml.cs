/*
 * Code-behind for the mission details view in "ExpandedContentRegion". MEF injects a
 * MissionDetailViewModel that becomes its DataContext.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(MissionDetails), "ExpandedContentRegion", false)]
    public partial class MissionDetails : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public MissionDetailViewModel ViewModel { set => DataContext = value; }

        public MissionDetails()
        {
            InitializeComponent();
        }
    }
}
