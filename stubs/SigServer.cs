// Stand-in for the signature server, which is not here. It keeps each signature with its transaction details
// in the folder SigServer beside this assembly and gives the next transaction id.
using System.IO;

namespace SigServerConnection
{
    public static class SigServer
    {
        private static readonly object SigLock = new object();

        /// <summary>
        /// The new transaction id; -1 for empty signature data, -2 for details without the 16 ';'-separated fields
        /// </summary>
        public static int GetSigServerTransId(string transactionDetails, string signatureVectorBlockData)
        {
            if (string.IsNullOrEmpty(signatureVectorBlockData))
                return -1;
            if (transactionDetails == null || transactionDetails.Split(';').Length != 16)
                return -2;

            lock (SigLock)
            {
                var folder = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(SigServer).Assembly.Location), "SigServer")).FullName;
                var transId = Directory.GetFiles(folder, "*.sig").Length + 1;
                File.WriteAllText(Path.Combine(folder, transId + ".sig"), transactionDetails + "\r\n" + signatureVectorBlockData);
                return transId;
            }
        }
    }
}
