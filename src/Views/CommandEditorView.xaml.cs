/*
 * Code-behind for the editor view in "EditorContentRegion". MEF supplies its view model as
 * DataContext, and the view copies the network control's selection into that view model.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI;
using NeocronSuite.Plugins.MissionEditor.Contracts.Network;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(CommandEditorView), "EditorContentRegion", false)]
    public partial class CommandEditorView : UserControl
    {
        [System.ComponentModel.Composition.Import]
        public CommandEditorViewModel ViewModel { set => DataContext = value; }

        public CommandEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A selected item that is not a NetworkNode also ends up as null because of the as-cast.
        /// This relies on the imported CommandEditorViewModel already being the DataContext.
        /// </summary>
        private void NetworkView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (NetworkView.SelectedNode == null)
            {
                ((CommandEditorViewModel)DataContext).SelectedCommand = null;
                return;
            }

            ((CommandEditorViewModel)DataContext).SelectedCommand = NetworkView.SelectedNode as NetworkNode;
        }
    }
}
