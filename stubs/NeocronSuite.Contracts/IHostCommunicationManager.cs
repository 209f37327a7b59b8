// Stand-in for the host program's contracts: what the host offers a plugin for its user interface.
using System;
using System.Windows.Media;

namespace NeocronSuite.Contracts
{
    public interface IHostCommunicationManager
    {
        /// <summary>
        /// The ribbon tab that general plugin buttons go on.
        /// </summary>
        object GeneralTab();

        /// <summary>
        /// A button on the tab that runs click with the button when pressed.
        /// </summary>
        void CreateRibbonButton(object tab, string name, ImageSource icon, Action<object> click);

        /// <summary>
        /// Shows the view in the host's document area under the title.
        /// </summary>
        void CreateView(string title, object view, ImageSource icon, string toolTip, bool activate);
    }
}
