/*
 * Sends XML-like command requests to a pinpad and returns its responses, either over a TCP socket
 * when GlobalObject.WithAlvaVoService is set or through PclServiceWrapper's direct transaction
 * call otherwise. EvtetecPerformCommandTarget is the public entry point: it gates the port, tracks
 * the terminal id, makes sure TrayApp and Rba are running, routes commands 204/205 to signature
 * block collection, can send a preliminary command 013, and then passes the request to
 * PerformCommandTarget, which calls Send. Socket work is asynchronous: the Connected, SendData and
 * ReceiveData callbacks signal one static ManualResetEvent that the calling thread waits on, and
 * received text builds up in _sData. The socket, event, flags and receive buffer are static, so
 * every instance and every overlapping call shares them. Each response is then passed to
 * Command13Response, which saves the pinpad configuration and restarts the idle-swipe server.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.IO;
using System.Windows.Forms;
using AlvaVoPcl.Class;
using Logger;
using UtilsLib;

namespace AlvaVo
{
    public class PclCommand : ICommand, IDisposable
    {
        /// <summary>
        /// Text received for the current socket request: Send clears it before each send,
        /// ReceiveData appends to it, and it is read only after TimeoutObject is signaled.
        /// </summary>
        private string _sData = "";

        public class StateObject
        {
            public const int BufferSize = 1024;
            public Socket WorkSocket = null;
            public byte[] Buffer = new byte[BufferSize];
            public StringBuilder Sb = new StringBuilder();
        }

        /// <summary>
        /// Length of the shared receive buffer Data; each BeginReceive asks for at most this many
        /// bytes.
        /// </summary>
        private const int Size = 16384;

        /// <summary>
        /// Appended right after the machine address in the command 013 request, so it supplies both
        /// the port and the closing TranStepsAddress tag, which the format string leaves out.
        /// </summary>
        private const string TranStepsPort = ":24321</TranStepsAddress>";

        /// <summary>
        /// Upper bound for every TimeoutObject wait: 599000 ms is 599 seconds, the same value
        /// EvtetecPerformCommandTcp assigns to timeoutSec.
        /// </summary>
        private const int TimeOutMilliseconds = 599000;

        /// <summary>
        /// Static receive buffer shared by all instances; ReceiveData decodes only the first recv
        /// bytes of each read, so leftover bytes from earlier reads never reach _sData.
        /// </summary>
        private static readonly byte[] Data = new byte[Size];

        /// <summary>
        /// Used both to encode outgoing requests and to decode received bytes, so both directions
        /// use the same code page.
        /// </summary>
        private static readonly Encoding HebEncoding = Encoding.GetEncoding(28598);
        /// <summary>
        /// One event serves connect, send and receive: each phase resets it before starting, and
        /// the callbacks set it when they finish or fail, so the waiting thread wakes up and reads
        /// _isConnectionSuccessful or _sData.
        /// </summary>
        private static readonly ManualResetEvent TimeoutObject = new ManualResetEvent(false);
        /// <summary>
        /// Socket kept after a successful connect; Send writes to it and Dispose closes it.
        /// </summary>
        private static Socket _client;
        /// <summary>
        /// Written by Connected before it sets TimeoutObject, and read by the waiting thread only
        /// after WaitOne returns true.
        /// </summary>
        private static bool _isConnectionSuccessful;

        /// <summary>
        /// True until the first EvtetecPerformCommandTarget call, so that call always stores the
        /// terminal id and re-arms the Monitor flag, even when the id matches the stored one.
        /// </summary>
        private bool _onLoad = true;

        /// <summary>
        /// Read from configuration once, at type load; a command above 23 or a 204/205 request sets
        /// it to false, and nothing in this class sets it back to true.
        /// </summary>
        private static bool _withMonitor = (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithMonitor, "")) ==
                                           "1";

        /// <summary>
        /// Rba executable path; it is launched with arguments "-1 -1" before a monitored
        /// transaction when no process named Rba is running.
        /// </summary>
        private static readonly string RbaExe = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Root, "Rba.Exe");

        /// <summary>
        /// File that receives the full text of a PinpadConfig response.
        /// </summary>
        private readonly string _pinpadConfiguration = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles,
            "PinpadConfiguration.Response");
        /// <summary>
        /// TrayApp path tried first; if the process still isn't running afterwards, a copy at the
        /// TrayApp config path is started instead.
        /// </summary>
        private readonly string _trayAppFileName = (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Root,
            "TrayApp.exe"));
        /// <summary>
        /// Local server created by EvtetecPerformCommandTcp and used by SendAbort; StopTcpServer
        /// stops it and sets it back to null.
        /// </summary>
        private TcpServer _mServer;
        private IPAddress _mIpAddress;
        private int _mPort;

        /// <summary>
        /// Reads the Command number from any response, not only from 13. For PinpadConfig it saves
        /// the whole response and restarts the idle-swipe server with it; for PerformTransaction it
        /// hands the response to SigServerConnectionFile. Exceptions are swallowed, so a failed
        /// file write never changes the caller's result.
        /// </summary>
        private void Command13Response(string responseStr)
        {
            #region Read the Info Response field from Command 13 response

            // Save PinpadConfiguration.Response file (Info response)
            try
            {
                int command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(responseStr, "<Command>", "</"));
                if (command == (int)Enums.Command.PinpadConfig)
                {
                    File.WriteAllText(_pinpadConfiguration, responseStr);

                    // Stop the IdleSwipe service on Command 13
                    ThreadTcpIdleSwipe.StopThreadTcpServer();                    
                    
                    // Start the IdleSwipe service on Command 13
                    ThreadTcpIdleSwipe.StartThreadTcpServer(responseStr);
                }
                
                if (command == (int)Enums.Command.PerformTransaction)
                    SigServerConnectionFile.TransactionDetailsFile(responseStr);

            }
            catch
            {
            }

            #endregion Read the Info Response field from Command 13 response
        }

        /// <summary>
        /// Returns 0 or an error code and always assigns responseStr. The steps run in a fixed
        /// order: port gate, terminal bookkeeping, helper process startup, the 204/205 branch, the
        /// optional 013 preamble, and then the real request.
        /// </summary>
        public int EvtetecPerformCommandTarget(string ipAddress, int port, int timeoutSec, string requestStr,
            int target, out string responseStr)
        {
            responseStr = "";
            // When WithAlvaVo is "1", only the configured PortScanSendCommand port is accepted;
            // any other port returns 702 with an empty response. Convert.ToInt32 throws if that
            // configured value isn't numeric.
            if (port != Convert.ToInt32(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.PortScanSendCommand, "")) &&
                UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithAlvaVo, "") == "1")
                return 702;

            int res = 0;
            bool trayStarted = false;
            bool rbaStarted = false;

            int command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", "</"));
            // Any command above 23, e.g. 204, turns monitoring off for the rest of the process.
            if (command > 23)
                _withMonitor = false;

            string terminalid = UtilsL.GetStringBetweenTwoStrings(requestStr, "<TerminalId>", "</");
            // Runs on the first call, or when a non-empty TerminalId differs from LastTerminalId.
            // For example, with "A" stored and "B" in the request, "B" is passed to ConfigIniValue
            // and Monitor is set to "1", so the next monitored transaction first sends command
            // 013.
            if (_onLoad || ((terminalid != "") && (terminalid != UtilsL.ConfigIniValue(UtilsL.ConfigIniType.LastTerminalId, ""))))
            {
                _onLoad = false;
                if (terminalid != "")
                    UtilsL.ConfigIniValue(UtilsL.ConfigIniType.LastTerminalId, terminalid);
                if (_withMonitor)
                    UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Monitor, "1");
            }

            // A 14-digit local timestamp, used only as the RequestId of command 013.
            String datetime = (DateTime.Now).ToString("yyyyMMddHHmmss");
            // ProcessName has no extension, so these comparisons match running Rba.exe and
            // TrayApp.exe instances.
            Process[] p = Process.GetProcesses();
            foreach (Process t in p)
            {
                if (t.ProcessName == "Rba") rbaStarted = true;
                if (t.ProcessName == "TrayApp") trayStarted = true;
            }
            // Each start attempt is followed by a one-second wait and a fresh process scan. A
            // failure only gets logged, and the command still goes ahead.
            if (!trayStarted && File.Exists(_trayAppFileName))
            {
                try { Process.Start(_trayAppFileName); } catch (Exception ex) { if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Process.Start(TrayApp.exe)"); }

                Thread.Sleep(1000);
                p = Process.GetProcesses();
                foreach (Process t in p) { if (t.ProcessName == "TrayApp") { trayStarted = true; break; } }

                if (!trayStarted)
                {
                    var tPath = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.TrayApp, "TrayApp.exe");
                    if (!File.Exists(tPath))
                        UtilsL.MoveCopyFile(_trayAppFileName, tPath, true);
                    if (GlobalObject.Log != null) GlobalObject.Log.Error(tPath, "Copy to ");
                    try { Process.Start(tPath); } catch (Exception ex) { if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Process.Start(TrayApp.exe) from ECR"); }

                    Thread.Sleep(1000);
                    p = Process.GetProcesses();
                    foreach (Process t in p) { if (t.ProcessName == "TrayApp") { trayStarted = true; break; } }

                    if (!trayStarted)
                        if (GlobalObject.Log != null) GlobalObject.Log.Error("TrayApp.exe", "Can't start ");
                }
            }

            // Signature commands skip monitoring and return straight away, so Command13Response
            // never sees their responses.
            if ((204 == command) || (205 == command))
                return Command204Or205Signature(command, ipAddress, port, requestStr, out responseStr);



            // The preamble applies only to PerformTransaction requests that carry a TerminalId
            // while _withMonitor is on.
            if ((terminalid != "") && (UseMonitor(requestStr)))
            {
                if (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Monitor,"") == "1")
                {
                    // The machine name is resolved to an address string by Utils.IpAddress;
                    // IPAddress.Parse throws a FormatException if that string isn't an address.
                    string myComputerName = IPAddress.Parse(Utils.IpAddress(Environment.MachineName)).ToString();
                    string reqStr13 = "<Request>\r\n" +
                                      "\t<Command>013</Command>\r\n" +
                                      "\t<TerminalId>{0}</TerminalId>\r\n" +
                                      "\t<TermNo>1</TermNo>\r\n" +
                                      "\t<EnableTranSteps>1</EnableTranSteps>\r\n" +
                                      "\t<TranStepsAddress>{1}{2}\r\n" +
                                      "\t<RequestId>{3}</RequestId>\r\n" +
                                      "</Request>";
                    string requestStr13 = string.Format(reqStr13, terminalid, myComputerName, TranStepsPort, datetime);

                    res = PerformCommandTarget(ipAddress, port, requestStr13, target, out responseStr);
                    // If 013 fails, its own response is returned in place of the transaction; res
                    // can still be 0 when only the ResultCode was non-zero.
                    if (res != 0 || !responseStr.Contains("<ResultCode>0</ResultCode>"))
                        return (res);

                    Command13Response(responseStr);
                    // Cleared after a successful 013, so later transactions skip the preamble
                    // until the terminal id changes.
                    UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Monitor, "0");
                }
                if (!rbaStarted && File.Exists(RbaExe))
                {
                    try
                    {
                        // The file name is quoted so that a path containing spaces stays one
                        // argument; EnableRaisingEvents is set, but no handler is attached.
                        var rbaProcess = new Process
                        {
                            StartInfo =
                            {
                                FileName = "\"" + RbaExe + "\"",
                                Arguments = "-1 -1"
                            },
                            EnableRaisingEvents = true
                        };
                        rbaProcess.Start();
                    }
                    catch (Exception ex) { if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Failed to start \"" + RbaExe + "\"."); }
                }
            }

            // Command13Response also runs on failed responses; its tag parsing and catch-all make
            // that harmless.
            res = PerformCommandTarget(ipAddress, port, requestStr, target, out responseStr);
            Command13Response(responseStr);
            return res;
        }

        #region PerformCommand
        /// <summary>
        /// Has two transports. In service mode it opens a new IPv4 socket per call with a bounded
        /// async connect: 10003 for an unparsable IP, 10043 when the connect fails, and 10032 when
        /// the wait times out. Otherwise it goes through the direct path. In both cases the request
        /// is wrapped by Consts.AddPtlHeader for the target, and ThreadTcpServer runs only while
        /// Send is running.
        /// </summary>
        private int PerformCommandTarget(string ipAddress, int port, string requestStr, int target, out string responseStr)
        {
            int res = 0;
            responseStr = "";
            string dataStr = "";
            if (GlobalObject.WithAlvaVoService)
            {
                TimeoutObject.Reset();

                IPAddress pcAddr;
                Socket clientcb = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (IPAddress.TryParse(ipAddress, out pcAddr))
                {
                    clientcb.BeginConnect(new IPEndPoint(pcAddr, port), Connected, clientcb);
                }
                else
                {
                    responseStr = Utils.CheckOutput(requestStr, "", "10003");
                    return 10003;
                }

                // WaitOne returns false only if Connected never fired within the timeout; in that
                // case the local server and the half-open socket are both closed.
                if (TimeoutObject.WaitOne(TimeOutMilliseconds, false))
                {
                    if (_isConnectionSuccessful)
                    {
                        // The connected socket becomes the shared _client that Send writes to.
                        _client = clientcb;

                        string reqWithHeaderStr = Consts.AddPtlHeader(requestStr, target);
                        ThreadTcpServer.StartThreadTcpServer(reqWithHeaderStr);
                        res = Send(reqWithHeaderStr, out dataStr);
                        ThreadTcpServer.StopThreadTcpServer();

                        responseStr = Utils.CheckOutput(requestStr, dataStr, "10053");
                        return res;
                    }
                    else
                    {
                        responseStr = Consts.CannotConnectResponse(requestStr);
                        return 10043;
                    }
                }
                else
                {
                    StopTcpServer();
                    clientcb.Close();
                    responseStr = Consts.TimeoutResponse(requestStr);
                    return 10032; //čakanje prenehano
                }
            }
            else
            {
                responseStr = "";

                // This test string is answered locally when a USB COM number or a ComPort is
                // configured, and nothing is sent. ComPort wins if both are set because it is
                // assigned last; for example, ComPort "3" with speed "9600" returns "3:9600/".
                // Otherwise the string is sent like any other request.
                if (requestStr == "Test_Pinpad_Communication")
                {
                    if (GlobalObject.UsbComPortNo != "0")
                        responseStr = Utils.CheckOutput(requestStr, "Direct communication wihout PCL using USB port: (COM" +
                        GlobalObject.UsbComPortNo + ")", "10053");

                    if ((UtilsL.ConfigIniValue(UtilsL.ConfigIniType.ComPort, "")) != "0")
                        responseStr = (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.ComPort, "")) + ":" +
                        UtilsL.ConfigIniValue(UtilsL.ConfigIniType.ComSpeed, "") + "/";

                    if (responseStr != "")
                        return res;
                }

                string reqWithHeaderStr = Consts.AddPtlHeader(requestStr, target);
                ThreadTcpServer.StartThreadTcpServer(reqWithHeaderStr);
                res = Send(reqWithHeaderStr, out dataStr);
                ThreadTcpServer.StopThreadTcpServer();

                if ((res == 0) && (dataStr.Contains("<Command>16</Command>")) && dataStr.Contains("</Record>")) //ResponseStatus
                {
                    string error = UtilsL.GetStringBetweenTwoStrings(dataStr, "<Record>", "</");
                    if (error.Length > 1)
                    {
                        string errorSpec = error.Replace(Convert.ToChar(1).ToString(), "SOH(Start of Heading) ")
                            .Replace(Convert.ToChar(2).ToString(), "STX(Start of Text) ")
                            .Replace(Convert.ToChar(3).ToString(), "ETX(End of Text) ")
                            .Replace(Convert.ToChar(4).ToString(), "EOT(End of Transmission) ")
                            .Replace(Convert.ToChar(5).ToString(), "ENQ(Enquir) ")
                            .Replace(Convert.ToChar(6).ToString(), "ACK(Acknowledge) ")
                            .Replace(Convert.ToChar(7).ToString(), "BEL(Bel) ")
                            .Replace(Convert.ToChar(8).ToString(), "BS(Backspace) ")
                            .Replace(Convert.ToChar(11).ToString(), "VT(Vertical Tabulation) ")
                            .Replace(Convert.ToChar(14).ToString(), "SO(Shift Out) ")
                            .Replace(Convert.ToChar(15).ToString(), "SI(Shift In) ")
                            .Replace(Convert.ToChar(16).ToString(), "DLE(Data Link Escape) ")
                            .Replace(Convert.ToChar(128).ToString(), "PAD80 ")
                            .Replace(Convert.ToChar(129).ToString(), "PAD(Padding Character) ")
                            .Replace(Convert.ToChar(130).ToString(), "BPH(Break Permitted Here) ")
                            .Replace(">", ")").Replace("<", "(");

                        // Replaces every occurrence of the raw record text in the response, not
                        // only the first one.
                        dataStr = dataStr.Replace(error, errorSpec);
                    }
                }

                responseStr = dataStr;
                return res;
            }
        }
        #endregion PerformCommand

        /// <summary>
        /// Can be called repeatedly: after the first call _mServer is null, so later calls do
        /// nothing.
        /// </summary>
        public void StopTcpServer()
        {
            if (_mServer != null)
            {
                _mServer.StopServerWithoutService();
                _mServer = null;
            }
        }

        /// <summary>
        /// Doesn't send requestStr. It starts a local TcpServer on ipAddress:port that reports
        /// through sAction, then connects a client socket to that same endpoint and keeps it as
        /// _client, returning 0 with an empty response. It returns 1043 for an unparsable IP, and
        /// 10043 if the server setup throws or the connect fails or times out.
        /// </summary>
        public int EvtetecPerformCommandTcp(string ipAddress, string port, int timeoutSec, string requestStr, int target,
            out string responseStr, Action<string> sAction = null)
        {
            responseStr = "";
            // Unlike the int overload, this compares port text, so "0024" does not match a
            // configured "24".
            if (port != (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.PortScanSendCommand, "")) &&
                UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithAlvaVo, "") == "1")
                return 702;

            timeoutSec = 599;

            try
            {
                StopTcpServer();
                if (!IPAddress.TryParse(ipAddress, out _mIpAddress))
                {
                    responseStr = Utils.CheckOutput(requestStr, "", "1043");
                    return 1043;
                }

                // A non-numeric port leaves _mPort at 0, and IPEndPoint accepts 0.
                int.TryParse(port, out _mPort);
                IPEndPoint ipLocalEndPoint = new IPEndPoint(_mIpAddress, _mPort);
                _mServer = new TcpServer(ipLocalEndPoint, sAction);
                _mServer.StartServerWithoutService();
            }
            catch (Exception e)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(e.Message, "EvtetecPerformCommandTcp returned 10043");
                responseStr = Utils.CheckOutput(requestStr, "", "10043");
                return 10043;
            }


            TimeoutObject.Reset();

            IPAddress pcAddr;
            Socket clientcb = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            if (!IPAddress.TryParse(ipAddress, out pcAddr))
                return 10048;
            clientcb.BeginConnect(new IPEndPoint(pcAddr, _mPort), Connected, clientcb);

            if (TimeoutObject.WaitOne(TimeOutMilliseconds, false) && _isConnectionSuccessful)
            {
                _client = clientcb;
                return 0;
            }
            else
            {
                responseStr = Utils.CheckOutput(requestStr, "", "10043");
                return 10043; //čakanje prenehano
            }
        }

        /// <summary>
        /// Acts only in service mode. Because _client is static, disposing any instance closes the
        /// socket every instance shares; _mServer is left running.
        /// </summary>
        public void Dispose()
        {
            if (GlobalObject.WithAlvaVoService)
            {
                if (_client != null)
                    _client.Close();
                ThreadTcpServer.StopThreadTcpServer();
            }
        }


        /// <summary>
        /// Requires an earlier successful EvtetecPerformCommandTcp; otherwise _mServer is null.
        /// </summary>
        public void SendAbort(string message)
        {
            _mServer.SendMessage(message);
        }

        /// <summary>
        /// The PclServiceWrapper service must start first, or the call returns 10041. In service
        /// mode, BeginSend starts the SendData → ReceiveData chain and the thread waits for it,
        /// returning the trimmed _sData or 10000 on timeout. If setup throws, _client is closed and
        /// 10041 is returned. Otherwise the request goes through ApiDoTransactionExWithoutService.
        /// </summary>
        private int Send(string requestStr, out string responseStr)
        {
            int res = 0;
            bool serviceIsStarted = PclServiceWrapper.ApiStartServiceWithoutService();
            if (serviceIsStarted == false)
            {
                responseStr = Utils.CheckOutput(requestStr, "", "10041");
                return 10041; //Service Not Started
            }

            // A pre-sized, space-filled builder handed to the wrapper; its contents are passed
            // through CheckOutput afterwards.
            StringBuilder recvData = new StringBuilder(new string(' ', 8192));
            byte[] byteData = HebEncoding.GetBytes(requestStr);

            if (GlobalObject.WithAlvaVoService)
            {
                #region Send & Receive
                try
                {
                    TimeoutObject.Reset();
                    // Cleared before sending so that ReceiveData appends only this request's
                    // reply.
                    _sData = "";

                    _client.BeginSend(byteData, 0, byteData.Length, 0, SendData, _client);

                    if (TimeoutObject.WaitOne(TimeOutMilliseconds, false))
                    {
                        responseStr = _sData.Trim();
                    }
                    else
                    {
                        responseStr = Consts.TimeoutResponse(requestStr);
                        res = 10000; //Recieve timeout
                    }
                    return res;
                }
                catch (Exception ex)
                {
                    if (GlobalObject.Log != null)
                        GlobalObject.Log.Error(ex.Message, "Send 2");
                    _client.Close();
                    _sData = Utils.CheckOutput(requestStr, "", "10041");
                    responseStr = _sData;
                    return 10041; //Disconnected
                }
                #endregion Send & Receive
            }
            else
            {
                #region Usb Comunication
                if (GlobalObject.Log != null) GlobalObject.Log.Info("Data:\t" + requestStr, "Send");

                if (PclServiceWrapper.ApiDoTransactionExWithoutService(requestStr, recvData))
                {
                    _sData = Utils.CheckOutput(requestStr, recvData.ToString(), "10053");
                    if (GlobalObject.Log != null) GlobalObject.Log.Info("Data:\t" + _sData, "Received");
                }
                else
                {
                    _sData = Utils.CheckOutput(requestStr, "", "10041");
                    res = 10041;
                }
                responseStr = _sData;
                return res;
                #endregion Usb Comunication
            }
        }

        /// <summary>
        /// The event is always set in finally, so a refused connect wakes the waiter at once
        /// instead of after 599 seconds, with the flag left false.
        /// </summary>
        private static void Connected(IAsyncResult iar)
        {
            try
            {
                _isConnectionSuccessful = false;
                Socket client = (Socket)iar.AsyncState;
                if (client != null)
                {
                    client.EndConnect(iar);
                    _isConnectionSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Connected");
                _isConnectionSuccessful = false;
            }
            finally
            {
                TimeoutObject.Set();
            }
        }



        /// <summary>
        /// Keeps reading into the same buffer until EndReceive returns 0, which happens when the
        /// pinpad closes the connection. Only then, or on an error, is TimeoutObject set, and
        /// trailing spaces and NULs are trimmed at that point. An error clears _sData, so Send
        /// returns an empty response with code 0. A null AsyncState also leaves recv at 0 and sets
        /// the event.
        /// </summary>
        private void ReceiveData(IAsyncResult iar)
        {
            int recv = 0;
            try
            {
                if (iar.AsyncState != null)
                {
                    Socket remote = (Socket)iar.AsyncState;
                    recv = remote.EndReceive(iar);
                    _sData += HebEncoding.GetString(Data, 0, recv);
                    if (recv > 0) // the answer goes on until the PinPad closes the connection
                        remote.BeginReceive(Data, 0, Size, 0, ReceiveData, remote);
                    else
                        _sData = _sData.TrimEnd(' ', '\0');
                }
            }
            catch (Exception ex)
            {
                recv = 0;
                _sData = "";
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "ReceiveData1");
            }
            finally
            {
                if (recv == 0)
                    TimeoutObject.Set();
            }
        }

        /// <summary>
        /// After a send completes, it starts the first receive. If zero bytes were sent or EndSend
        /// throws, it sets the event directly, leaving _sData empty.
        /// </summary>
        private void SendData(IAsyncResult iar)
        {
            try
            {
                Socket remote = (Socket)iar.AsyncState;
                int sent = remote.EndSend(iar);
                if (sent > 0)
                    remote.BeginReceive(Data, 0, Size, 0, ReceiveData, remote);
                else
                    TimeoutObject.Set();
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "SendData 2");
                TimeoutObject.Set();
            }
        }


        #region Monitor

        /// <summary>
        /// True only for PerformTransaction while _withMonitor is still on.
        /// </summary>
        private static bool UseMonitor(string requestStr)
        {
            int command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", "</"));
            if (command != (int)Enums.Command.PerformTransaction)
                return (false);

            return _withMonitor;
        }

        #endregion Monitor

        #region Command 204, 205
        /// <summary>
        /// For 205, it first sends the request as command 201 with target 56 and stops there if
        /// that fails. It then strips the FullJpegFileName and FullSigFileName elements, which the
        /// pinpad doesn't recognize, maps "none" to "" and "default" to configured paths, and
        /// repeats command 202 with block numbers 1, 2, … until MoreBlocks is 0. Finally it
        /// rewrites the last response so it looks like one complete block of the original command,
        /// and can save a JPEG and an ASCII file.
        /// </summary>
        private int Command204Or205Signature(int commandInt, string ipAddress, int port, string requestStr, out string responseStr)
        {
            _withMonitor = false;

            // Command 205 - Get Signature. Need to preview signature
            if (commandInt == 205)
            {
                // The match is on the text "205</Command>", so the request must close its Command
                // tag directly after the number.
                string reqStr = requestStr.Replace("205</Command>", "201</Command>");
                int res = PerformCommandTarget(ipAddress, port, reqStr, 56, out responseStr);
                if (res != 0 || !responseStr.Contains("<ResultCode>0</ResultCode>"))
                {
                    responseStr = Utils.CheckOutput(reqStr.Replace("201</Command>", "205</Command>"), "", "10053");
                    return (res);
                }
            }

            string fullJpegFileName = UtilsL.GetStringBetweenTwoStrings(requestStr, "<FullJpegFileName>", "</"); //"" == "Don't save
            string fullSigFileName = UtilsL.GetStringBetweenTwoStrings(requestStr, "<FullSigFileName>", "</");

            // Remove ECR options, PinPad doesn't recognize
            requestStr = requestStr.Replace("<FullJpegFileName>" + fullJpegFileName + "</FullJpegFileName>", "");
            // Removal needs an exact textual match; an element written with extra whitespace stays
            // in the request.
            requestStr = requestStr.Replace("<FullSigFileName>" + fullSigFileName + "</FullSigFileName>", "");

            // Replace "None" with ""
            if (fullJpegFileName.ToLower() == "none") fullJpegFileName = "";
            if (fullSigFileName.ToLower() == "none") fullSigFileName = "";

            // Replace "Default" with full file name
            if (fullJpegFileName.ToLower() == "default") fullJpegFileName = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles, "Signature.jpg");
            if (fullSigFileName.ToLower() == "default") fullSigFileName = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles, "Signature.sig");


            // Command 202 - Need to collect all image data ("BlockData")
            string req202 = requestStr.Replace(commandInt + "</Command>", "202</Command>").Replace("</Request>", "") + "<BlockSize>7777</BlockSize>\r\n\t<BlockNumber>";
            int blockNumber = 1;
            int blockDataLength = 0;
            string blockData = "";

            while (true)
            {
                string tmpReq = req202 + blockNumber + "</BlockNumber>\r\n</Request>";
                int res = PerformCommandTarget(ipAddress, port, tmpReq, 56, out responseStr);
                // A failing block discards everything collected so far and returns res with a
                // generic response for the original command; res can be 0 when only the ResultCode
                // was non-zero.
                if (res != 0 || !responseStr.Contains("<ResultCode>0</ResultCode>"))
                {
                    responseStr = Utils.CheckOutput(tmpReq.Replace("202</Command>", commandInt + "</Command>"), "", "10053");
                    return (res);
                }
                string tmpData = UtilsL.GetStringBetweenTwoStrings(responseStr, "<BlockData>", "</");
                blockData += tmpData;
                blockDataLength += tmpData.Length;

                // The loop ends only when a response contains exactly <MoreBlocks>0</MoreBlocks>.
                if (responseStr.Contains("<MoreBlocks>0</MoreBlocks>"))
                {
                    // Clean unnecessary blocks from response
                    string blockSize = UtilsL.GetStringBetweenTwoStrings(responseStr, "<BlockSize>", "</");
                    // BlockSize becomes the total collected length, the last block's data is
                    // replaced with the full concatenation, and the command number is restored.
                    // For example, blocks of 7777 and 1200 characters give a BlockSize of 8977.
                    responseStr = responseStr.Replace(blockSize + "</BlockSize>", blockDataLength + "</BlockSize>").
                        Replace(tmpData + "</BlockData>", blockData + "</BlockData>").
                        Replace("202</Command>", commandInt + "</Command>");

                    // Make jpgFile
                    if (fullJpegFileName != "")
                    {
                        var rh = new RequestTreatment();
                        // A non-zero result from the JPEG step ends up in ResultCode below.
                        res = rh.MakeJpegFileFromSignatureVectorBlockData(fullJpegFileName, blockData);
                        responseStr = responseStr.Replace("0</MoreBlocks>", "0</MoreBlocks>\r\n\t<FullJpegFileName>" + fullJpegFileName + "</FullJpegFileName>");
                        if (GlobalObject.Log != null)
                        {
                            if (res != 0)
                                GlobalObject.Log.Error("ResultCode=" + res + ". Failed to save \"" + fullJpegFileName + "\"", "MakeJpegFileFromSignatureVectorBlockData");
                            else
                                GlobalObject.Log.Info("Saved \"" + fullJpegFileName + "\"", "MakeJpegFileFromSignatureVectorBlockData");
                        }
                    }

                    // Save ASCII file
                    if (fullSigFileName != "")
                    {
                        int sigFileError = 0;
                        try
                        {
                            responseStr = responseStr.Replace("0</MoreBlocks>", "0</MoreBlocks>\r\n\t<FullSigFileName>" + fullSigFileName + "</FullSigFileName>");
                            // Only an empty result from MyFileDelete lets the write go ahead; any
                            // other result, a missing file after the write, or an exception sets
                            // 21010.
                            if (UtilsL.MyFileDelete(fullSigFileName) == "")
                            {
                                File.WriteAllText(fullSigFileName, blockData);
                                if (!File.Exists(fullSigFileName))
                                    sigFileError = 21010;   // Save To File failed
                            }
                            else sigFileError = 21010;   // Save To File failed
                        }
                        catch { sigFileError = 21010; /* Save To File failed */ }
                        // A signature file error overrides any JPEG result.
                        if (sigFileError != 0)
                            res = sigFileError;

                        if (GlobalObject.Log != null)
                        {
                            if (sigFileError != 0)
                            {
                                GlobalObject.Log.Error("ResultCode=" + sigFileError + ". Failed to save \"" + fullSigFileName + "\"", "Save ASCII File");
                            }
                            else GlobalObject.Log.Info("Saved \"" + fullSigFileName + "\"", "Vector BlockData SignatureVector File");
                        }
                    }

                    // Removes the BlockNumber 1 and MoreBlocks helper tags, then collapses the
                    // blank lines they leave behind.
                    responseStr = responseStr.Replace("<BlockNumber>1</BlockNumber>", "").
                        Replace("<MoreBlocks>0</MoreBlocks>", "").
                        Replace("\r\n\t\r\n", "\r\n");
                    // A non-zero file-saving result is written into ResultCode, so the caller sees
                    // the failure both in the return value and in the response text.
                    if (res != 0)
                        responseStr = responseStr.Replace("<ResultCode>0</ResultCode>", "<ResultCode>" + res + "</ResultCode>");

                    return (res);
                }

                blockNumber++;
            }
        }
        #endregion Command 204, 205
    }
}
