/*
 * Runs the local TCP endpoints that exchange angle-bracket-delimited messages, and signals
 * transaction steps and aborts to other processes through event files. TcpServer either accepts
 * clients itself, giving each socket a TcpSocketListener thread that splits incoming text at '<'
 * and passes each piece to a display callback, or hands the work to PclServiceWrapper when
 * GlobalObject.WithAlvaVoService is off. A background purging thread drops listeners whose peer
 * has gone away. ThreadTcpServer runs a separate static single-client listener on port 24321 whose
 * abort countdown, driven by a one-second timer, is written through TcpEvents into the configured
 * step file.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using AlvaVoPcl.Class; 
using UtilsLib; 
  
namespace AlvaVo
{
    #region TcpServer
    /// <summary>
    /// Owns the accepting listener, the accept and purge threads and the list of per-client
    /// listeners; StartServerWithoutService must follow construction and StopServerWithoutService
    /// undoes both.
    /// </summary>
    internal class TcpServer
    {
        #region Private member variables

        public static IPAddress DefaultServer = IPAddress.Parse("127.0.0.1");
        public static int DefaultPort = 6900;
        public static IPEndPoint DefaultIpEndPoint = new IPEndPoint(DefaultServer, DefaultPort);
        /// <summary>
        /// Callback attached to each accepted client's ShowOnMainForm event; stays null when a
        /// constructor without an Action is used.
        /// </summary>
        private readonly Action<string> _showOnMainForm;

        private TcpListener _mServer;
        private bool _mStopServer;
        private bool _mStopPurging;
        private Thread _mServerThread;
        private Thread _mPurgingThread;
        /// <summary>
        /// Shared by the accept thread and the purging thread, so every add, remove or scan holds
        /// its lock.
        /// </summary>
        private ArrayList _mSocketListenersList;
        /// <summary>
        /// Holds only the most recently accepted client, which is the one SendMessage writes to.
        /// </summary>
        private TcpSocketListener _socketListener;
        private Socket _clientSocket;

        #endregion

        public Socket ClientSocket
        {
            get { return _clientSocket; }
            set { _clientSocket = value; }
        }

        #region Constructors and Destructor

        public TcpServer()
        {
            Init(DefaultIpEndPoint);
        }
        public TcpServer(IPAddress serverIp)
        {
            Init(new IPEndPoint(serverIp, DefaultPort));
        }
        public TcpServer(int port)
        {
            Init(new IPEndPoint(DefaultServer, port));
        }
        public TcpServer(IPAddress serverIp, int port)
        {
            Init(new IPEndPoint(serverIp, port));
        }
        public TcpServer(IPEndPoint ipNport)
        {
            Init(ipNport);
        }

        /// <summary>
        /// Chains to the endpoint constructor first, so Init has already run when the callback is
        /// stored.
        /// </summary>
        public TcpServer(IPEndPoint ipNport, Action<string> sAction) : this(ipNport)
        {
            _showOnMainForm = sAction;
        }

        /// <summary>
        /// Runs on the finalizer thread, so the same shutdown path runs even if the owner never
        /// calls StopServerWithoutService.
        /// </summary>
        ~TcpServer()
        {
            StopServerWithoutService();
        }
        #endregion

        #region Private and public methods.
        
        /// <summary>
        /// Builds the listener only in service mode; otherwise it starts the wrapper service and
        /// leaves _mServer null, which makes the start and stop methods skip their socket work. A
        /// failure is logged and _mServer is nulled for the same effect.
        /// </summary>
        private void Init(IPEndPoint ipNport)
        {
            try
            {
                if (GlobalObject.WithAlvaVoService)
                    _mServer = new TcpListener(ipNport);
                else  // Use Payment service.
                    PclServiceWrapper.ApiStartServiceWithoutService();
            }
            catch (Exception exception)
            {
                GlobalObject.Log?.Error(exception.Message, "Init", true);
                _mServer = null;
            }
        }

        /// <summary>
        /// Resets the client list, starts listening, then starts the accept thread and a
        /// lowest-priority purging thread; it does nothing when Init left no listener.
        /// </summary>
        public void StartServerWithoutService()
        {
            // Start the server.
            if (_mServer != null && GlobalObject.WithAlvaVoService)
            {
                // First of all, stop all TCP Socket workers;
                if (_mSocketListenersList != null)
                    lock (_mSocketListenersList)
                        _mSocketListenersList = new ArrayList();
                else
                    _mSocketListenersList = new ArrayList();

                // The listener must be started before the accept thread calls AcceptSocket, which
                // would otherwise throw.
                _mServer.Start();
                _mServerThread = new Thread(ServerThreadStart);
                _mServerThread.Start();

                // Start the Purging thread.
                _mPurgingThread = new Thread(PurgingThreadStart) { Priority = ThreadPriority.Lowest };
                _mPurgingThread.Start();
            }
        }

        /// <summary>
        /// Both stop flags are set first so the loops exit at their next check; stopping the
        /// listener then unblocks AcceptSocket with a SocketException, which also ends the accept
        /// loop.
        /// </summary>
        public void StopServerWithoutService()
        {
            _mStopServer = _mStopPurging = true;

            if (_mServer != null && GlobalObject.WithAlvaVoService)
            {
                try
                {
                    _mServer.Stop();

                    if (_mServerThread != null)
                    {
                        // Each thread gets up to 3210 ms to finish; the purging thread sleeps 10
                        // seconds per pass, so it is often still alive here and gets aborted.
                        _mServerThread.Join(3210);

                        if (_mServerThread.IsAlive)  // Abort the thread.
                            _mServerThread.Abort();
                    }

                    if (_mPurgingThread != null)
                    {
                        _mPurgingThread.Join(3210);

                        if (_mPurgingThread.IsAlive)  // Abort the thread.
                            _mPurgingThread.Abort();
                    }
                }
                catch (ThreadAbortException)
                {
                    // Cancels the re-raise of an abort delivered to the calling thread so shutdown
                    // can continue into the finally block.
                    Thread.ResetAbort();
                }
                catch
                {
                }
                finally
                {
                    // Runs whether or not the joins succeeded, so client sockets are closed and
                    // fields cleared even after an exception.
                    StopAllSocketListeners();
                    _mPurgingThread = null;
                    _mServer = null;
                    _mServerThread = null;
                }
            }

            // Called in both modes, so the wrapper service is told to stop even when this instance
            // used its own listener.
            PclServiceWrapper.ApiStopServiceWithoutService(false);

            _mPurgingThread = null;
            _mServer = null;
            _mServerThread = null;
        }

        /// <summary>
        /// Stops each client's thread and socket, then drops the list; a later purging pass would
        /// find the list null.
        /// </summary>
        private void StopAllSocketListeners()
        {
            if (_mSocketListenersList != null && GlobalObject.WithAlvaVoService)
            {
                foreach (TcpSocketListener listener in _mSocketListenersList)
                    listener.StopSocketListener();

                _mSocketListenersList.Clear();
                _mSocketListenersList = null;
            }
        }

        /// <summary>
        /// Run the main server loop.
        /// </summary>
        private void ServerThreadStart()
        {
            // In service mode each accepted socket gets its own listener and thread, and the loop
            // returns straight to AcceptSocket for the next client.
            if (GlobalObject.WithAlvaVoService)
            {
                while (!_mStopServer && GlobalObject.WithAlvaVoService)
                {
                    try
                    {
                        // Accept will block until someone connects.
                        var clientSocket = _mServer.AcceptSocket();
                        // Overwrites the previous _socketListener, so SendMessage moves to the
                        // newest client while older ones stay in the list.
                        _socketListener = new TcpSocketListener(clientSocket);

                        lock (_mSocketListenersList)
                            _mSocketListenersList.Add(_socketListener);

                        // The handler is attached before StartSocketListener so no received line
                        // can arrive before there is a subscriber.
                        _socketListener.ShowOnMainForm += _showOnMainForm;

                        _socketListener.StartSocketListener();
                    }
                    catch (SocketException)
                    {
                        // Raised when the listener is stopped, which is how
                        // StopServerWithoutService ends this loop.
                        _mStopServer = true; // If exception is thrown, stop the server.
                    }
                }
            }
            else
            {
                // Create receive buffer.
                var byteBuffer = new byte[1024];
                int size = byteBuffer.Length;
                
                var socketListener = new TcpSocketListener(null);
                socketListener.ParseReceiveBuffer(byteBuffer, size);
            }
        }

        /// <summary>
        /// Purging thread starter,
        /// </summary>
        private void PurgingThreadStart()
        {
            // Every 10 seconds, removes listeners that flagged themselves after the peer closed or
            // a socket error.
            while (!_mStopPurging && GlobalObject.WithAlvaVoService)
            {
                // Matches are collected in a separate list because removing from
                // _mSocketListenersList inside its own foreach would throw
                // InvalidOperationException.
                var deleteList = new ArrayList();

                lock (_mSocketListenersList)
                {
                    foreach (TcpSocketListener listener in _mSocketListenersList)
                    {
                        if (listener.IsMarkedForDeletion())
                        {
                            deleteList.Add(listener);
                            // Stopped before removal so its socket is closed and its thread joined
                            // before the list lets go of it.
                            listener.StopSocketListener();
                        }
                    }

                    for (int i = 0; i < deleteList.Count; i++)
                    {
                        _mSocketListenersList.Remove(deleteList[i]);
                    }
                }

                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Strips CR, LF and tab before sending, so "a\r\n\tb" goes out as "ab"; returns false when
        /// no client has connected yet or the send fails.
        /// </summary>
        internal bool SendMessage(string mess)
        {
            if (_socketListener != null)
                return _socketListener.Send(mess.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty));
            return false;
        }

        internal void ReadMessage (string p)
        {
            if (GlobalObject.WithAlvaVoService)
            {
                var tcpClient = _mServer.AcceptTcpClient();
                NetworkStream networkStream = tcpClient.GetStream();
                byte[] bytes = new byte[tcpClient.ReceiveBufferSize];
                networkStream.Read(bytes, 0, tcpClient.ReceiveBufferSize);
            }
        }

        #endregion
    }
    #endregion

    #region TcpSocketListener
    /// <summary>
    /// Reads one client socket on its own thread and turns the byte stream into pieces ending at
    /// '&lt;', raising ShowOnMainForm for each.
    /// </summary>
    public class TcpSocketListener
    {
        /// <summary>
        /// Backing delegate for ShowOnMainForm, read directly by ParseReceiveBuffer on the
        /// receiving thread.
        /// </summary>
        private Action<string> _handler;

        #region Private member variables.

        private StringBuilder _mOneLineBuf = new StringBuilder();
        private Socket _clientSocket;
        private bool _stopClient;
        private Thread _clientListenerThread;
        private bool _markedForDeletion;

        #endregion

        /// <summary>
        /// Both accessors combine or remove the delegate in a compare-exchange loop that retries
        /// whenever another thread changed _handler between the read and the swap, so concurrent
        /// subscriptions are not lost.
        /// </summary>
        public event Action<string> ShowOnMainForm
        {
            add
            {
                var handler = _handler;
                Action<string> assumed;
                do
                {
                    assumed = handler;
                    Action<string> newHandler = (Action<string>) Delegate.Combine(assumed, value);
                    handler = Interlocked.CompareExchange(ref _handler, newHandler, assumed);
                } while (handler != assumed);
            }
            remove
            {
                var handler = _handler;
                Action<string> assumed;
                do
                {
                    assumed = handler;
                    Action<string> newHandler = (Action<string>) Delegate.Remove(assumed, value);
                    handler = Interlocked.CompareExchange(ref _handler, newHandler, assumed);
                } while (handler != assumed);
            }
        }

        #region Constructors and Destructor

        public TcpSocketListener(Socket clientSocket)
        {
            _clientSocket = clientSocket;
        }

        public void StartSocketListener()
        {
            if (_clientSocket != null && GlobalObject.WithAlvaVoService)
            {
                _clientListenerThread = new Thread(SocketListenerThreadStart);
                _clientListenerThread.Start();
            }
        }

        /// <summary>
        /// Loops on blocking Receive until stopped; a zero-byte read means the peer closed, and the
        /// flags set then end the loop and let the purging thread collect this listener.
        /// </summary>
        private void SocketListenerThreadStart()
        {
            var byteBuffer = new byte[1024];

            while (!_stopClient)
            {
                try
                {
                    int size = _clientSocket.Receive(byteBuffer);
                    if (size == 0) // the peer has closed the connection
                        _stopClient = _markedForDeletion = true;
                    // With size 0 this decodes an empty string, so no handler call is made.
                    ParseReceiveBuffer(byteBuffer, size);
                }
                catch (SocketException)
                {
                    _stopClient = true;
                    _markedForDeletion = true;
                }
            }
        }

        /// <summary>
        /// Decodes the bytes as ASCII and raises the handler once per piece ending in '&lt;', then
        /// once more for any text after the last '&lt;'. For "ab&lt;cd&lt;ef" the calls are
        /// "ab&lt;", "cd&lt;" and "ef". The line buffer is emptied after each call, so text is not
        /// carried into the next Receive.
        /// </summary>
        internal void ParseReceiveBuffer(byte[] byteBuffer, int size) // Parse one line in one Thread
        {
            string receivedData = Encoding.ASCII.GetString(byteBuffer, 0, size);
            int idx;
            do // Iterations: 1 line.
            {
                idx = receivedData.IndexOf("<", StringComparison.Ordinal); // Find point where PC sends end line '<'.
                if (idx != -1) // It's was finded.
                {
                    _mOneLineBuf = _mOneLineBuf.Append(receivedData, 0, idx + 1);

                    if (_handler != null && !string.IsNullOrEmpty(_mOneLineBuf.ToString())) 
                        _handler(_mOneLineBuf.ToString()); // Call Show() func. 

                    _mOneLineBuf.Remove(0, _mOneLineBuf.Length);

                    // Keeps only what follows the '<': for "ab<cd<ef" with idx 2 this takes 5
                    // characters from index 3, leaving "cd<ef".
                    receivedData = receivedData.Substring(idx + 1, (receivedData.Length - idx) - 1);
                }
                else
                {
                    _mOneLineBuf = _mOneLineBuf.Append(receivedData);

                    // The empty check skips the call when the data ended exactly on '<' and
                    // nothing remains.
                    if (_handler != null && !string.IsNullOrEmpty(_mOneLineBuf.ToString()))
                        _handler(_mOneLineBuf.ToString()); // Call Show() func. 

                    _mOneLineBuf.Remove(0, _mOneLineBuf.Length);
                }
            } while (idx != -1);
        }

        /// <summary>
        /// Sets the stop flag and closes the socket so the blocked Receive returns and the thread
        /// can leave its loop, then waits up to 3210 ms before aborting it.
        /// </summary>
        public void StopSocketListener()
        {
            if (_clientSocket != null && GlobalObject.WithAlvaVoService)
            {
                try
                {
                    _stopClient = true;
                    _clientSocket.Close();

                    _clientListenerThread.Join(3210);

                    if (_clientListenerThread.IsAlive) // Abort the thread.
                        _clientListenerThread.Abort();
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch
                {
                }
                finally
                {
                    _clientListenerThread = null;
                    _clientSocket = null;
                    // Set in finally so even a listener that failed to stop cleanly is removed on
                    // the next purging pass.
                    _markedForDeletion = true;
                }
            }
        }

        ~TcpSocketListener()
        {
            StopSocketListener();
        }
        #endregion

        public bool IsMarkedForDeletion()
        {
            return _markedForDeletion;
        }

        /// <summary>
        /// Encodes as ASCII, so non-ASCII characters are sent as '?'; any exception, including a
        /// socket already nulled by StopSocketListener, gives false.
        /// </summary>
        public bool Send(string mess)
        {
            try
            {
                byte[] byteBuffer = Encoding.ASCII.GetBytes(mess); // Translates the sent letter to a number
                _clientSocket.Send(byteBuffer); // Send the message 
                return true;
            }
            catch (Exception) // If the message dosn't sent, that's error.
            {
                return false;
            }
        }
    }

    #endregion

    #region Events
    /// <summary>
    /// Static helpers that share the configured step and abort event file paths and the Rba
    /// executable path with other processes.
    /// </summary>
    public class TcpEvents
    {
        private static readonly string RbaExe = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Main, "Rba.Exe");
        private static readonly string TransactionStepEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionStep.event");
        private static readonly string TransactionAbortEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionAbort.event");

        /// <summary>
        /// Reports an abort only when the caller has seen an abort request and the abort event file
        /// exists; it then writes a step message with RT 0 into the step file.
        /// </summary>
        public static bool IsAbort(bool breakFlag)
        {
            if (breakFlag && File.Exists(TransactionAbortEvent))
            {
                GlobalObject.Log?.Info("Send \"<Abort>\"; Delete Abort event; Hide RedTransactionAbortEvent.", "TCP Event", true);
                SaveStepMessageToTransactionStepEvent("<Step><RT>0</RT><StepCode>0</StepCode><Ver>1</Ver></Step>");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites the step file with the message. Countdown messages containing
        /// "&lt;/Remaining&gt;" are written once per second by the timer and are left out of the
        /// log; write failures are ignored.
        /// </summary>
        public static void SaveStepMessageToTransactionStepEvent(string message)
        {
            if (!message.Contains("</Remaining>"))
                GlobalObject.Log?.Info(message, "TCP Event2", true);

            try
            {
                File.WriteAllText(TransactionStepEvent, message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Kills the first process named "Rba", only when the configured executable path exists,
        /// and then deletes both event files even if nothing was killed.
        /// </summary>
        public static void KillRbaProcess()
        {
            try
            {
                if (File.Exists(RbaExe))
                {
                    foreach (var process in Process.GetProcesses())
                    {
                        if (process.ProcessName == "Rba")
                        {
                            process.Kill();
                            break;
                        }
                    }
                }

                UtilsL.MyFileDelete(TransactionStepEvent);
                UtilsL.MyFileDelete(TransactionAbortEvent);
            }
            catch
            {
            }
        }
    }
    #endregion

    #region ThreadTcpServer




    /// <summary>
    /// All state is static, so a single monitor session exists per process; StartThreadTcpServer
    /// creates the timer and receive thread once, and StopThreadTcpServer clears them.
    /// </summary>
    internal class ThreadTcpServer
    {
        private static int _timeoutInSeconds;
        private static int _remainingTime;
        /// <summary>
        /// Start of the abort countdown; setting it a day ahead makes the elapsed time negative,
        /// which parks the countdown in OnTimedEvent.
        /// </summary>
        private static DateTime _start;

        private static readonly bool WithMonitor = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithMonitor, "") == "1";
        private static readonly string TransactionStepEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionStep.event");
        private static readonly string TransactionAbortEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionAbort.event");

        private static TcpListener _listener = null;
        private static TcpClient _tcpClient;
        private static NetworkStream _netStream;
        private static System.Timers.Timer _timer = null;
        /// <summary>
        /// True while no abort countdown is running; OnTimedEvent sends an abort only when this is
        /// false.
        /// </summary>
        private static bool _timerStop = true;
        /// <summary>
        /// Serialises OnTimedEvent calls, since System.Timers.Timer can raise Elapsed on several
        /// pool threads at once.
        /// </summary>
        private static readonly object Obj = new object();
        private static Thread _thread = null;

        /// <summary>
        /// Zeroing the timeout ends both loops in the receive thread; stopping the listener
        /// unblocks AcceptTcpClient, and Interrupt wakes the thread if it is blocked in a wait.
        /// </summary>
        public static void StopThreadTcpServer()
        {
            if (WithMonitor)
            {
                _timeoutInSeconds = 0;
                try
                {
                    if (_timer != null)
                    {
                        _timer.Stop();
                        _timer.Close();
                    }
                    if (_listener != null)
                        _listener.Stop();
                    if (_thread != null)
                        _thread.Interrupt();
                }
                catch
                {
                }
                finally
                {
                    _timer = null;
                    _listener = null;
                    _thread = null;
                    TcpEvents.KillRbaProcess();
                    UtilsL.MyFileDelete(TransactionStepEvent);
                    UtilsL.MyFileDelete(TransactionAbortEvent);
                }
            }
        }

        /// <summary>
        /// Parses the timeout from the text between "&lt;TimeoutInSeconds&gt;" and the next
        /// "&lt;/"; with a positive timeout it creates the timer and receive thread if missing,
        /// then clears old event files.
        /// </summary>
        public static void StartThreadTcpServer(string requestStr)
        {
            if (UseMonitor(requestStr))
            {
                _timeoutInSeconds =
                    UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<TimeoutInSeconds>", @"</"));
                _remainingTime = _timeoutInSeconds;
                if (_timeoutInSeconds > 0)
                {
                    if (_timer == null)
                    {
                        // Created enabled, so it ticks immediately; the receive thread stops it
                        // again before waiting for a client.
                        _timer = new System.Timers.Timer(1000) { AutoReset = true, Enabled = true };
                        _timer.Elapsed += OnTimedEvent;
                    }

                    if (_thread == null)
                    {
                        _thread = new Thread(TryToReceiveMessageFromClient) { Name = "StartThreadTcpServer" };
                        _thread.Start();
                    }
                }

                UtilsL.MyFileDelete(TransactionStepEvent);
                UtilsL.MyFileDelete(TransactionAbortEvent);
            }
        }


        /// <summary>
        /// Each tick recomputes the remaining seconds from _start. With a 60-second timeout and 15
        /// seconds elapsed, remaining becomes 45 and
        /// "&lt;Remaining&gt;&lt;RT&gt;45&lt;/RT&gt;&lt;/Remaining&gt;" is written; the file is
        /// rewritten only when the value changes.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(Obj, ref lockTaken);
                if (_timeoutInSeconds > 0 && WithMonitor)
                {
                    var elapsedSeconds = (int)(DateTime.Now - _start).TotalSeconds;
                    if (elapsedSeconds >= 0)
                    {
                        if (_remainingTime != _timeoutInSeconds - elapsedSeconds)
                        {
                            _remainingTime = _timeoutInSeconds - elapsedSeconds;
                            TcpEvents.SaveStepMessageToTransactionStepEvent("<Remaining><RT>" + _remainingTime +
                                                                            "</RT></Remaining>");
                        }

                        // Sends the abort once the countdown reaches zero, and the timer is
                        // stopped only if the send succeeded, so a failed send is retried on the
                        // next tick.
                        if (!_timerStop && _remainingTime <= 0 && _tcpClient.Connected && _netStream.CanWrite)
                        {
                            GlobalObject.Log?.Warning(
                                $"Timeout expired. Abort on timeout {_timeoutInSeconds} seconds.", "TCP", true);

                            if (SendResponseAbortMessageToClient())
                                _timer.Stop();
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(Obj);
            }
        }

        /// <summary>
        /// Serves one client at a time on this machine's address, port 24321. An abort request from
        /// the client starts the countdown; each step message is written to the step file with the
        /// current remaining time inserted.
        /// </summary>
        private static void TryToReceiveMessageFromClient()
        {
            if (WithMonitor)
            {
                try
                {
                    var ipAddress = IPAddress.Parse(Utils.IpAddress(Environment.MachineName));
                    var endPoint = new IPEndPoint(ipAddress, 24321);

                    _listener = new TcpListener(endPoint);

                    GlobalObject.Log?.Info($"Started Child_Thread_Tcp_Server listening requests at: {endPoint.Address}:{endPoint.Port}", "TCP", true);

                    while (_timeoutInSeconds > 0)
                    {
                        // Parks the countdown while no client is connected.
                        _start = DateTime.Now.AddDays(1);
                        _timer.Stop();
                        _timerStop = true;
                        _listener.Start();

                        var bytes = new byte[512];

                        _tcpClient = _listener.AcceptTcpClient();
                        bool isAbort = false;
                        // The client loop polls without blocking, so it also keeps checking for
                        // the abort event file while an abort request is pending.
                        while (_timeoutInSeconds > 0 && _tcpClient.Connected &&
                               _tcpClient.Client != null && _tcpClient.Client.Connected &&
                               CheckConnection(_tcpClient))
                        {
                            if (!_tcpClient.Connected) break;

                            _netStream = _tcpClient.GetStream();

                            if (_netStream.DataAvailable)
                            {
                                Array.Clear(bytes, 0, bytes.Length);
                                // Reads at most 512 bytes; the buffer was zeroed first, so
                                // ConvertByteArrayToString can drop the unused tail as NUL
                                // characters.
                                _tcpClient.GetStream().Read(bytes, 0, 512);
                                var message = ConvertByteArrayToString(bytes);

                                // look at any junk char in the message before the '<Step>' and remove them.
                                var index = message.LastIndexOf("<Step>", StringComparison.Ordinal);
                                // Only trims when "<Step>" starts after index 4; a tag at index 0
                                // to 4 keeps any leading characters.
                                if (index > 4)
                                    message = message.Substring(index);

                                // isAbort keeps its value across passes with no data, so
                                // TcpEvents.IsAbort below is polled until the abort file appears
                                // or a new message clears it.
                                isAbort = message.Contains("<AP>1</AP>") && message.Contains("<Ver>1</Ver>"); // Abort Transaction
                                if (isAbort)
                                {
                                    _start = DateTime.Now;
                                    _timer.Start();
                                    _timerStop = false;
                                }
                                else
                                {
                                    _timerStop = true;
                                    _start = DateTime.Now.AddDays(1);
                                }

                                // Replace to <Remaining><RT>60</RT></Remaining>
                                message = message.Replace("<Step>", "<Step><RT>" + _remainingTime + "</RT>");

                                TcpEvents.SaveStepMessageToTransactionStepEvent(message);
                            }

                            if (_tcpClient.Connected && _netStream.CanWrite && TcpEvents.IsAbort(isAbort))
                            {
                                SendResponseAbortMessageToClient();

                                // Zeroing the timeout ends the client loop and then the outer
                                // loop.
                                _timeoutInSeconds = 0;
                            }
                        }

                        if (_listener != null)
                            _listener.Stop();

                        // Ends the outer loop after this client unless the timeout is set again
                        // meanwhile.
                        _timeoutInSeconds = 0;
                    }
                }
                catch (ThreadAbortException)
                {
                    if (_listener != null)
                    {
                        _listener.Stop();
                        _listener = null;
                    }
                }
                catch (SocketException)
                {
                    if (_listener != null)
                    {
                        _listener.Stop();
                        _listener = null;
                    }
                }
            }
        }

        /// <summary>
        /// A read-ready poll with no data to peek means the peer closed, so the client loop ends;
        /// otherwise the connection is treated as open.
        /// </summary>
        private static bool CheckConnection(TcpClient tcpClient)
        {
            if (WithMonitor && tcpClient.Client.Poll(0, SelectMode.SelectRead))
            {
                byte[] buff = new byte[1];
                if (tcpClient.Client.Receive(buff, SocketFlags.Peek) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static string ConvertByteArrayToString(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes).Replace("\0", string.Empty);
        }

        /// <summary>
        /// Writes "&lt;Abort&gt;" followed by a NUL byte to the current client; failures are logged
        /// and reported as false so the timer can retry.
        /// </summary>
        private static bool SendResponseAbortMessageToClient()
        {
            try
            {
                byte[] byteBuffer = Encoding.ASCII.GetBytes("<Abort>\0");
                _tcpClient.GetStream().Write(byteBuffer, 0, byteBuffer.Length);
                return true;
            }
            catch (Exception e)
            {
                GlobalObject.Log?.Error(e.Message, "Sending Abort to PinPad", true);
                return false;
            }
        }

        /// <summary>
        /// Tis RB command support multi message.
        /// </summary>
        private static bool UseMonitor(string requestStr)
        {
            // Only the PerformTransaction and PinpadConfig commands start the monitor, and then
            // only when WithMonitor is enabled in the configuration.
            var command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", @"</"));
            if (command != (int)Enums.Command.PerformTransaction && command != (int)Enums.Command.PinpadConfig) return false;

            return WithMonitor;
        }
    }
    #endregion
}
