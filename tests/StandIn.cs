using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AlvaVo;
using AlvaVoStubs;
using UtilsLib;

namespace AlvaVo.Tests
{
    // Settings of the test run, written before the library reads them, and the PinPad stand-in
    internal static class StandIn
    {
        /// <summary>
        /// Runs before any StandIn member is used, so every test reaching the library through
        /// StandIn finds these settings already written.
        /// </summary>
        static StandIn()
        {
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithAlvaVo, "1");
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithMonitor, "1");
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UseThreadTcpServer, "1");
        }

        /// <summary>
        /// Starts a PinPad stand-in on a free port, makes it the PinPad service's port, and returns a RequestTreatment aimed at it
        /// </summary>
        public static RequestTreatment Start(string signatureFile = null)
        {
            return Aim(new PinPad(signatureFile).Start(0));
        }

        public static RequestTreatment Aim(int port)
        {
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.PortScanSendCommand, port.ToString());
            return new RequestTreatment { IpAddress = "127.0.0.1", Port = port };
        }

        /// <summary>
        /// The address the library's listeners bind to: the host name's first IPv4 address
        /// </summary>
        public static readonly string MachineAddress = Dns.GetHostEntry(Environment.MachineName).AddressList.First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

        /// <summary>
        /// Connects to a listener of the library, retrying until it is up
        /// </summary>
        public static TcpClient Connect(int port)
        {
            // Up to 50 attempts 100 ms apart, about five seconds, before the last SocketException
            // is rethrown.
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return new TcpClient(MachineAddress, port);
                }
                catch (SocketException)
                {
                    if (attempt == 50) throw;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Runs body in a new AppDomain, where the library's static state starts as in a newly started ECR
        /// </summary>
        public static void InNewEcr(CrossAppDomainDelegate body)
        {
            // Statics are per AppDomain, so the new domain runs StandIn's static constructor again
            // and the library starts with no earlier requests.
            AppDomain.CreateDomain("ECR", null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(new Body { Run = body }.Call);
        }

        // Carries a failure back as an exception that crosses AppDomains
        [Serializable]
        private class Body
        {
            public CrossAppDomainDelegate Run;

            public void Call()
            {
                try
                {
                    Run();
                }
                catch (Exception e)
                {
                    // The original exception type may not cross domains, so only its text goes
                    // back, with the inner type, message and stack trace.
                    throw new Exception(e.ToString());
                }
            }
        }

        /// <summary>
        /// A PinPad on a free port that reads each request and hands the connection and the stand-in's answer to send; returns the port
        /// </summary>
        public static int Serve(Action<TcpClient, byte[]> send)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Background, so the accept loop never keeps the test process alive; the listener is
            // never stopped.
            new Thread(() =>
            {
                // One connection at a time; using closes it after send returns, so send need not
                // close it.
                while (true)
                    using (var client = listener.AcceptTcpClient())
                    {
                        var request = new byte[65536];
                        // A single Read: the request is whatever the first read returns, at most
                        // 65536 bytes.
                        var read = client.GetStream().Read(request, 0, request.Length);
                        send(client, Encoding.ASCII.GetBytes(new PinPad().Answer(Encoding.ASCII.GetString(request, 0, read))));
                    }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Nothing listens on this port once the listener stops, so a connection to it is
            // refused unless another process takes it.
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
