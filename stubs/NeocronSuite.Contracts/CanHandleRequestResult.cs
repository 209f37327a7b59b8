// Stand-in for the host program's contracts: a plugin's answer to whether it handles a message.
namespace NeocronSuite.Contracts
{
    public class CanHandleRequestResult
    {
    }
}
