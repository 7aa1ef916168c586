/*
 * IDispatch COM interface: transaction calls taking either a Request with a by-ref GlobalObject or
 * an XML string returning XML via out, plus signature calls and a closing notice.
 */
using System.Runtime.InteropServices;

namespace AlvaVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAshraitCommand
    {
        int PerformingTransactionObj(Request inputObj, ref GlobalObject globalObj);

        int PerformingTransactionXml(string xmlStr, out string xmlOutStr);

        int GetSigServerTransactionId(string transactionDetails, string signatureVectorBlockData);

        void OnEcrClosing();

        int MakeJpegFileFromSignatureVectorBlockData(string signatureJpegFilename, string signatureVectorBlockData);

    }
}
