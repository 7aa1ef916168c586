// Stand-in for the PinPad device, which is not here. Run as its own program: Stubs.exe PORT [SIGNATURE_FILE].
// It listens on 127.0.0.1:PORT, reads one request from each connection and answers it, in one write,
// from what the request holds.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace AlvaVoStubs
{
    public class PinPad
    {
        private static readonly Encoding HebEncoding = Encoding.GetEncoding(28598);

        // The credit terms this terminal offers: Code, Avail, MinPayments, MaxPayments
        private static readonly string[][] CreditTerms = { new[] { "1", "1", "0", "0" }, new[] { "6", "1", "3", "36" }, new[] { "8", "1", "2", "12" } };

        private readonly string _signatureFile;
        private TcpListener _listener;
        private string _tranStepsAddress = "";
        private int _transactions;

        public PinPad(string signatureFile = null)
        {
            _signatureFile = signatureFile;
        }

        public static void Main(string[] args)
        {
            var pinPad = new PinPad(args.Length > 1 ? args[1] : null);
            Console.WriteLine("PinPad stand-in listening on 127.0.0.1:" + pinPad.Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port (0 = a free port) and returns the port
        /// </summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[65536];
                        var request = "";
                        do
                        {
                            var read = stream.Read(buffer, 0, buffer.Length);
                            if (read == 0) break;
                            request += HebEncoding.GetString(buffer, 0, read);
                        } while (!request.Contains("</Request>") && client.Client.Poll(300000, SelectMode.SelectRead));

                        var answer = HebEncoding.GetBytes(Answer(request));
                        stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static string Tag(string text, string name)
        {
            var match = Regex.Match(text, "<" + name + ">([^<]*)</" + name + ">");
            return match.Success ? match.Groups[1].Value : "";
        }

        private static string Element(string name, string value)
        {
            return "<" + name + ">" + value + "</" + name + ">";
        }

        private static string Echo(string request, params string[] names)
        {
            var echo = "";
            foreach (var name in names)
                if (request.Contains("<" + name + ">"))
                    echo += Element(name, Tag(request, name));
            return echo;
        }

        /// <summary>
        /// The PinPad's answer to one request
        /// </summary>
        public string Answer(string request)
        {
            if (request.StartsWith("^PTL!"))
                request = request.Substring(16);
            var checkConnection = request.IndexOf("<RequestCheckConnection>", StringComparison.Ordinal);
            if (checkConnection > -1)
                request = request.Substring(0, checkConnection);

            int command;
            int.TryParse(Tag(request, "Command"), out command);
            var resultCode = "0";
            var body = "";

            switch (command)
            {
                case 1:
                case 12:
                    body = Transaction(request, command == 1 ? SendStep() : "0");
                    break;
                case 13:
                    foreach (Match field in Regex.Matches(request, @"<(\w+)>([^<]*)</\1>"))
                        if (!Regex.IsMatch(field.Groups[1].Value, "^(Command|RequestId|TerminalId|TermNo)$"))
                            body += field.Value;
                    _tranStepsAddress = Tag(request, "EnableTranSteps") == "1" ? Tag(request, "TranStepsAddress") : "";
                    break;
                case 202:
                    if (_signatureFile == null)
                    {
                        resultCode = "1";
                        break;
                    }
                    var data = File.ReadAllText(_signatureFile).Trim();
                    var blockSize = int.Parse(Tag(request, "BlockSize"));
                    var start = Math.Min(data.Length, (int.Parse(Tag(request, "BlockNumber")) - 1) * blockSize);
                    var block = data.Substring(start, Math.Min(blockSize, data.Length - start));
                    body = Element("BlockNumber", Tag(request, "BlockNumber")) + Element("BlockSize", block.Length.ToString()) +
                           Element("MoreBlocks", start + block.Length < data.Length ? "1" : "0") + Element("BlockData", block);
                    break;
            }

            return "<Response>" + Echo(request, "Command", "RequestId", "TerminalId", "TermNo") + Element("ResultCode", resultCode) + body + "</Response>";
        }

        private string Transaction(string request, string status)
        {
            var number = Interlocked.Increment(ref _transactions);
            var uid = DateTime.Now.ToString("yyMMddHHmmss") + number.ToString("D4");
            var authManpikNo = (DateTime.Now.Ticks % 9000000 + number).ToString("D7");

            var possibleCreditTerms = "";
            foreach (var term in CreditTerms)
                possibleCreditTerms += string.Format("<CreditTerm Code=\"{0}\" Avail=\"{1}\" MinPayments=\"{2}\" MaxPayments=\"{3}\"/>", term[0], term[1], term[2], term[3]);

            var receipt = "Terminal " + Tag(request, "TerminalId") + "\n" + "Amount " + Tag(request, "Amount") + " Currency " + Tag(request, "Currency") +
                          "\n" + "TranType " + Tag(request, "TranType") + " CreditTerms " + Tag(request, "CreditTerms") + "\n" + "Uid " + uid + "\n" +
                          "Auth " + authManpikNo + "\n";

            return "<EMV_Output>" + Echo(request, "Command", "RequestId", "TerminalId", "TermNo", "Amount", "TranType", "CreditTerms", "Currency", "Pan") +
                   Element("Status", status) + Element("AshStatus", status) + Element("ResultCode", "0") + Element("Uid", uid) +
                   Element("AuthManpikNo", authManpikNo) + Element("PossibleCreditTerms", possibleCreditTerms) +
                   Element("ReceiptCustomer", receipt + "Customer copy") + Element("ReceiptMerchant", receipt + "Merchant copy") + "</EMV_Output>";
        }

        /// <summary>
        /// With transaction steps enabled, sends a step that allows abort to TranStepsAddress and waits a few seconds for &lt;Abort&gt;:
        /// the status of the transaction, 704 (cancelled) on abort
        /// </summary>
        private string SendStep()
        {
            if (_tranStepsAddress == "")
                return "0";

            var address = _tranStepsAddress.Split(':');
            for (var attempt = 0; attempt < 30; attempt++)
            {
                try
                {
                    using (var client = new TcpClient(address[0], int.Parse(address[1])))
                    {
                        var step = Encoding.ASCII.GetBytes("<Step><StepCode>1</StepCode><AP>1</AP><Ver>1</Ver></Step>");
                        client.GetStream().Write(step, 0, step.Length);
                        var buffer = new byte[64];
                        if (!client.Client.Poll(5000000, SelectMode.SelectRead))
                            return "0";
                        var read = client.GetStream().Read(buffer, 0, buffer.Length);
                        return Encoding.ASCII.GetString(buffer, 0, read).Contains("<Abort>") ? "704" : "0";
                    }
                }
                catch (IOException)
                {
                    return "0";
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return "0";
        }
    }
}
