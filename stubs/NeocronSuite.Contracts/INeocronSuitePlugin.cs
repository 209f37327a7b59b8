// Stand-in for the host program's contracts: a plugin the host loads, hands itself to and starts.
using System;
using System.Windows.Media;
using NeocronSuite.Contracts.Messages;

namespace NeocronSuite.Contracts
{
    public interface INeocronSuitePlugin
    {
        IHostCommunicationManager CommunicationManager { get; set; }

        string DisplayName { get; }

        ImageSource Icon { get; }

        string Name { get; }

        bool SupressStandardUiCreation { get; set; }

        Version Version { get; }

        void HandlePluginMessage(INeocronSuitePluginMessage pluginMessage);

        CanHandleRequestResult CanHandleMessage(INeocronSuitePluginMessage pluginMessage);

        void Hide();

        void SaveNow();

        void Show();

        void Start();

        void Stop();
    }
}
