/*
 * Sends a request string to a device over TCP and collects the reply as text in code page 28598.
 * The TCP entry point starts an asynchronous connect and waits on a shared ManualResetEvent, which
 * Connected signals after recording success or failure. Send then resets the event and starts the
 * send, SendData begins receiving, and ReceiveData appends chunks until the peer closes the
 * connection and signals again. The event, receive buffer, connection flag and client socket are
 * static, so all instances share them and exchanges must not overlap.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UtilsLib;

namespace AlvaVo
{
    public class PclCommandCopy
    {
        private const int Size = 16384;
        private static readonly byte[] Data = new byte[Size];
        private static readonly Encoding HebEncoding = Encoding.GetEncoding(28598);

        /// <summary>
        /// 599000 ms is 599 seconds, the wait for a complete reply after sending.
        /// </summary>
        private const int TimeOutMilliseconds = 599000;

        private static readonly ManualResetEvent TimeoutObject = new ManualResetEvent(false);
        private static Socket _client;
        private static bool _isConnectionSuccessful;
        private string _sData;

        #region Public Methods

        public int EvtetecPerformCommandTarget(string ipAddress, int port, int timeoutSec, string requestStr, int target, out string responseStr)
        {
            responseStr = "";
            // Returns 702 without connecting when the unsecured-connection setting is "1" and the
            // port differs from the configured non-secure port.
            if (port != Convert.ToInt32(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.PortNonSecure, "")) && UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UnSecureConnection, "") == "1")
                return 702;

            TimeoutObject.Reset();

            IPAddress ip;
            if (!IPAddress.TryParse(ipAddress, out ip))
            {
                responseStr = Utils.CheckOutput(requestStr, "", "1043");
                return 1043;
            }

            responseStr = "ipAddress is not Valid";
            return 10043;
        }

        public int EvtetecPerformCommandTcp(string ipAddress, int port, int timeoutMSec, string requestStr, out string responseStr, AsyncCallback requestCallback, Action<string> sAction)
        {
            responseStr = "";
            if (port != Convert.ToInt32(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.PortNonSecure, "")) && UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UnSecureConnection, "") == "1")
                return 702;

            TimeoutObject.Reset();

            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip;
            if (!IPAddress.TryParse(ipAddress, out ip))
            {
                responseStr = Utils.CheckOutput(requestStr, "", "1043");
                return 1043;
            }

            sock.BeginConnect(new IPEndPoint(ip, port), Connected, sock);

            // The wait ends in one of two ways. If Connected signals, the flag decides between
            // sending and returning 10043. If timeoutMSec passes with no signal, the socket is
            // closed and 10000 is returned.
            if (TimeoutObject.WaitOne(timeoutMSec, false))
            {
                if (_isConnectionSuccessful)
                {
                    // Stored before Send because Send and Dispose both work through _client.
                    _client = sock;
                    return Send(requestStr, out responseStr);
                }
                responseStr = Utils.CheckOutput(requestStr, "", "10043");
                return 10043;
            }
            sock.Close();
            responseStr = Utils.CheckOutput(requestStr, "", "10000");
            return 10000;
        }

        /// <summary>
        /// Closes the current client socket, if any, and stops the TCP server thread.
        /// </summary>
        public void Dispose()
        {
            if (_client != null) _client.Close();
            ThreadTcpServer.StopThreadTcpServer();
        }

        #endregion

        #region Public and private methods

        /// <summary>
        /// Result codes: 0 with the trimmed reply; 10003 when receiving failed or an exception
        /// occurred; 10000 when no complete reply arrives within TimeOutMilliseconds.
        /// </summary>
        private int Send(string dataSend, out string sOut)
        {
            try
            {
                // Reset first, because Connected left the event signalled and the wait below would
                // otherwise return at once.
                TimeoutObject.Reset();
                _sData = "";
                var data = HebEncoding.GetBytes(dataSend);
                _client.BeginSend(data, 0, data.Length, SocketFlags.None, SendData, _client);

                if (TimeoutObject.WaitOne(TimeOutMilliseconds, false))
                {
                    sOut = _sData == null ? Utils.CheckOutput(dataSend, "", "10003") : _sData.Trim();
                    return _sData == null ? 10003 : 0; 
                }
                sOut = "TimeOut Exception";
                return 10000;
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "Send", true);
                _client.Close();
                sOut = ex.Message;
                return 10003;
            }
        }

        /// <summary>
        /// The flag is written before the finally block signals, so the thread waiting in
        /// EvtetecPerformCommandTcp reads the final result.
        /// </summary>
        private static void Connected(IAsyncResult iar)
        {
            try
            {
                _isConnectionSuccessful = false;
                var client = (Socket) iar.AsyncState;
                if (client != null)
                {
                    client.EndConnect(iar);
                    _isConnectionSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Connected", true);
                _isConnectionSuccessful = false;
            }
            finally
            {
                TimeoutObject.Set();
            }
        }

        /// <summary>
        /// Each chunk is appended in arrival order. A zero-byte read means the peer has closed, so
        /// trailing spaces and NULs are trimmed and the waiter is released.
        /// </summary>
        private void ReceiveData(IAsyncResult iar)
        {
            int recv = 0;
            try
            {
                Socket remote = (Socket) iar.AsyncState;
                recv = remote.EndReceive(iar);
                _sData += HebEncoding.GetString(Data, 0, recv);
                if (recv > 0) // the answer goes on until the PinPad closes the connection
                    remote.BeginReceive(Data, 0, Size, 0, ReceiveData, remote);
                else
                    _sData = _sData.TrimEnd(' ', '\0');
            }
            catch (Exception ex)
            {
                // A failed read sets _sData to null, which Send reports as 10003, and forces recv
                // to 0 so the waiter is still signalled.
                recv = 0;
                _sData = null;
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "ReceiveData2", true);
            }
            finally
            {
                if (recv == 0)
                    TimeoutObject.Set();
            }
        }

        /// <summary>
        /// Starts the first receive once the send completes. If that fails, nothing signals the
        /// event, and Send returns 10000 after the full timeout.
        /// </summary>
        private void SendData(IAsyncResult iar)
        {
            try
            {
                Socket remote = (Socket)iar.AsyncState;
                remote.BeginReceive(Data, 0, Size, 0, ReceiveData, remote);
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "SendData", true);
            }
        }
        #endregion
    }
}
