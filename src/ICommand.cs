/*
 * IDispatch COM interface with two calls that send a request string to an address and port with a
 * timeout and a target, returning the response via out.
 */
using System.Runtime.InteropServices;

namespace AlvaVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICommand
    {
        int EvtetecPerformCommandTarget(string ipAddress, int port, int timeoutSec, string requestStr, int target , out string responseStr);
        int EvtetecPerformCommandTcp(string ipAddress, string tcPport, int timeoutMSec, string requestStr, int target , out string responseStr, System.Action<string> sAction = null);
    }
}
