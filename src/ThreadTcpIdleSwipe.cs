/*
 * Runs one background TCP listener that takes Step messages from a client and writes each one to
 * an event file. StartThreadTcpServer reads the IdleSwipeEnable config value and the
 * EnableIdleSwipe and IdleSwipeAddress fields of a response text, and starts the listener thread
 * if it finds a port. StopThreadTcpServer stops the listener, which ends that thread, and clears
 * the static fields so a later start can create a new thread. Both methods delete the event file.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AlvaVo.Entities.AlvaVo;
using UtilsLib;

namespace AlvaVo
{
    class ThreadTcpIdleSwipe
    {
        #region VARIABLES
        private static int _connectionPort;
        private static TcpListener _listener = null;
        private static Thread _thread = null;
        private static TcpClient _tcpClient;
        private static NetworkStream _netStream;
        private static bool _withIdleSwipe = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IdleSwipeEnable, "") != "0"; 
        private static readonly string IdleSwipeEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.DefaultFilesPath, "IdleSwipe.event");
        #endregion
        public static void StopThreadTcpServer()
        {
            if (_withIdleSwipe == false) return;
            try
            {
                if (_listener != null) _listener.Stop();
                if (_thread != null)
                {
                    // Stopping the listener above makes a thread blocked in AcceptTcpClient throw,
                    // and that thread's catch ends it; Interrupt only affects a thread that is
                    // waiting or sleeping.
                    _thread.Interrupt();
                }
            }
            catch { }
            finally
            {
                _listener = null;
                _thread = null;
                UtilsL.MyFileDelete(IdleSwipeEvent);
            }
        }

        public static void StartThreadTcpServer(string responseStr)
        {
            _connectionPort = 0;
            _withIdleSwipe = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IdleSwipeEnable, "") != "0"; 
            if (_withIdleSwipe)
            {
                var enable = UtilsL.GetStringBetweenTwoStrings(responseStr, "<EnableIdleSwipe>", "</");
                if (enable == "1")
                {
                    var server = UtilsL.GetStringBetweenTwoStrings(responseStr, "<IdleSwipeAddress>", "</");
                    // The port is read from the address text after the colon; if nothing there
                    // parses to a positive number, no thread starts.
                    server = UtilsL.GetStringBetweenTwoStrings(server, ":", "</IdleSwipeAddress>");
                    if (server != "")
                    {
                        int.TryParse(server, out _connectionPort);
                        if (_connectionPort > 0)
                        {
                            // A second start while a thread exists does not create another
                            // listener.
                            if (_thread == null)
                            {
                                _thread = new Thread(TryToReceiveMessageFromClient) { Name = "StartThreadTcpIdleSwipe" };
                                _thread.Start();
                            }
                        }
                    }
                }
            }
            // The flag ends up true only when a positive port was found; the listener thread and
            // CheckConnection test it.
            _withIdleSwipe = _connectionPort > 0;
            UtilsL.MyFileDelete(IdleSwipeEvent);
        }

        private static void TryToReceiveMessageFromClient()
        {
            if (_withIdleSwipe == false) return;
            try
            {
                var ipAddress = IPAddress.Parse(Utils.IpAddress(Environment.MachineName));
                var ipEndPoint = new IPEndPoint(ipAddress, _connectionPort);
                _listener = new TcpListener(ipEndPoint);
                _listener.Start();
                if (GlobalObject.Log != null) GlobalObject.Log.Info(string.Format("Started Thread listening requests at: {0}:{1}", ipEndPoint.Address, ipEndPoint.Port), "TCP IdleSwipe", true);

                while (true)
                {//* while *//
                    var bytes = new byte[512];
                    _tcpClient = _listener.AcceptTcpClient();    // блокируется и ждет подключения*//
                    // Clients are served one at a time: the inner loop spins until the current
                    // client disconnects, then the outer loop waits for the next.
                    while (_tcpClient.Connected && _tcpClient.Client != null && _tcpClient.Client.Connected && CheckConnection(_tcpClient))
                    {//* while 2 *//
                        _netStream = _tcpClient.GetStream();
                        if (_netStream.DataAvailable)
                        {//* if 1 *//
                            Array.Clear(bytes, 0, bytes.Length);
                            // A message longer than 512 bytes is read in parts, and each part is
                            // handled and written on its own.
                            _tcpClient.GetStream().Read(bytes, 0, 512);
                            var incomingMessageStr = ConvertByteArrayToString(bytes);
                            var idx = incomingMessageStr.LastIndexOf("<Step>", StringComparison.Ordinal);
                            // Text before the last Step tag is dropped only when the tag starts
                            // after index 4; a tag at index 0 to 4 leaves the message unchanged.
                            if (idx > 4)
                                incomingMessageStr = incomingMessageStr.Substring(idx);                            
                            if (GlobalObject.Log != null) GlobalObject.Log.Info(incomingMessageStr, "Send IdleSwipe Event", true);
                            try
                            {
                                // Each message overwrites the event file; write errors are ignored
                                // and the loop continues.
                                System.IO.File.WriteAllText(IdleSwipeEvent, incomingMessageStr);
                            }
                            catch
                            {
                            }
                        }//* End If 1 *//
                    }//* End While 2 *//
                } //* End while *//
            }
            catch (ThreadAbortException)
            {
                if (_listener != null) {
                    _listener.Stop();
                    _listener = null;
                }
            }
            catch
            {
                if (_listener != null) {
                    _listener.Stop();
                    _listener = null;
                }
            }
        }

        private static bool CheckConnection(TcpClient tcpClient)
        {
            // Poll returns true when data is waiting or the peer has closed. A peek that returns
            // zero bytes means the peer closed, and peeking leaves any data in place for the later
            // Read.
            if (_withIdleSwipe && tcpClient.Client.Poll(0, SelectMode.SelectRead))
            {
                var checkConn = new byte[1];
                if (tcpClient.Client.Receive(checkConn, SocketFlags.Peek) == 0)
                    return false;
            }
            return true;
        }

        private static string ConvertByteArrayToString(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes).Replace("\0", string.Empty);
        }
    }
}
