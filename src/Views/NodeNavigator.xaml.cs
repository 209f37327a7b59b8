/*
 * Code-behind for the navigator view in "NavigatorRegion", with its view model injected by MEF.
 * When a text box inside a list row gains focus, that row's item becomes the ListView's selected
 * item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(NodeNavigator), "NavigatorRegion", false)]
    public partial class NodeNavigator : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public NodeNavigatorViewModel ViewModel { set => DataContext = value; }
        
        public NodeNavigator()
        {
            InitializeComponent();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var container = VisualTreeHelper.GetParent((TextBox)sender);
            // The walk climbs the visual tree until it finds a ListViewItem, so the text box must
            // sit inside one.
            while (!(container is ListViewItem))
            {
                container = VisualTreeHelper.GetParent(container);
            }

            var listViewItem = container as ListViewItem;

            // Selecting the row's data item makes editing a row's text box also select that row.
            ListView.SelectedItem = listViewItem.DataContext;
        }
    }
}
