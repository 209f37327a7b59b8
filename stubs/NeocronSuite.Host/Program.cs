// Stand-in for the host program: the start. It makes the WPF application, loads the plugin, hands it
// the host window as its communication manager, starts it and shows the window.
using System;
using System.Windows;
using NeocronSuite.Contracts;
using NeocronSuite.Plugins.MissionEditor;

namespace NeocronSuite.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The application comes first, since the plugin's constructor already loads pack URIs.
            var application = new Application();
            var window = new HostWindow();

            INeocronSuitePlugin plugin = new MissionEditorPlugin();
            plugin.CommunicationManager = window;
            plugin.Start();

            application.Run(window);
        }
    }
}
