/*
 * Declares the start page control as a shared MEF export, so one container yields one instance,
 * used as both shell and start view.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using NeocronSuite.Plugins.MissionEditor.Contracts;
using NeocronSuite.Plugins.MissionEditor.ViewModels;

namespace NeocronSuite.Plugins.MissionEditor.Views
{
    [Export(typeof(Startpage))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class Startpage : UserControl
    {
        public Startpage()
        {
            InitializeComponent();
        }
    }
}
