// Stand-in for the host program: its window, with a toolbar for a ribbon and a tab for each view.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NeocronSuite.Contracts;

namespace NeocronSuite.Host
{
    public class HostWindow : Window, IHostCommunicationManager
    {
        private readonly ToolBar ribbon = new ToolBar();
        private readonly TabControl views = new TabControl();

        public HostWindow()
        {
            Title = "Host";
            Width = 1200;
            Height = 800;

            var layout = new DockPanel();
            DockPanel.SetDock(ribbon, Dock.Top);
            layout.Children.Add(ribbon);
            layout.Children.Add(views);
            Content = layout;
        }

        public object GeneralTab()
        {
            return ribbon;
        }

        public void CreateRibbonButton(object tab, string name, ImageSource icon, Action<object> click)
        {
            var content = new StackPanel { Orientation = Orientation.Horizontal };
            content.Children.Add(new Image { Source = icon, Width = 16, Height = 16 });
            content.Children.Add(new TextBlock { Text = name });

            var button = new Button { Content = content };
            button.Click += (sender, args) => click(button);
            ((ToolBar)tab).Items.Add(button);
        }

        public void CreateView(string title, object view, ImageSource icon, string toolTip, bool activate)
        {
            // A view can stand in one tab only, so a view shown before gets its tab back.
            var tab = views.Items.OfType<TabItem>().FirstOrDefault(shown => shown.Content == view);
            if (tab == null)
            {
                tab = new TabItem { Header = title, Content = view, ToolTip = string.IsNullOrEmpty(toolTip) ? null : toolTip };
                views.Items.Add(tab);
            }

            if (activate)
            {
                tab.IsSelected = true;
            }
        }
    }
}
