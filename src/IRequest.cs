/*
 * IDispatch COM interface whose single call returns a Request object.
 */
using System.Runtime.InteropServices;

namespace AlvaVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRequest
    {
        Request GetRequest();
    }
}
