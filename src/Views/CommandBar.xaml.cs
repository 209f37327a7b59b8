/*
 * Code-behind for a view exported into "CommandBarRegion". MEF injects a CommandBarViewModel
 * through a setter-only property, which becomes the DataContext.
 */
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI;
using NeocronSuite.Plugins.MissionEditor.Contracts.Network;
using NeocronSuite.Plugins.MissionEditor.Contracts.Regions;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [ViewExport(typeof(CommandBar), "CommandBarRegion", false)]
    public partial class CommandBar : UserControl
    {
        /// <summary>
        /// The import is set after the constructor runs, so bindings only see the view model once
        /// composition finishes.
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public CommandBarViewModel ViewModel { set => DataContext = value; }

        public CommandBar()
        {
            InitializeComponent();
        }

    }
}
