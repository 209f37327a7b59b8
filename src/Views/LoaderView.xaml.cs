/*
 * Code-behind for a view exported into "ExpandedContentRegion" with true as the third export
 * argument. It receives its LoaderViewModel as DataContext through MEF.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(LoaderView), "ExpandedContentRegion", true)]
    public partial class LoaderView : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public LoaderViewModel ViewModel { set => DataContext = value; }

        public LoaderView()
        {
            InitializeComponent();
        }
    }
}
