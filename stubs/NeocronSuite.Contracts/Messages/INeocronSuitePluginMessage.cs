// Stand-in for the host program's contracts: a message the host passes to plugins.
namespace NeocronSuite.Contracts.Messages
{
    public interface INeocronSuitePluginMessage
    {
    }
}
