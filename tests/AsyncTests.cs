using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlvaVo.Entities.AlvaVo;
using Xunit;

namespace AlvaVo.Tests
{
    public class AsyncTests
    {
        private static void Push(TcpClient pinPad, string message)
        {
            pinPad.GetStream().Write(Encoding.ASCII.GetBytes(message), 0, message.Length);
        }

        [Fact]
        public void Pushed_steps_and_responses_reach_the_delegates_SendAbort_reaches_the_PinPad_and_StopServer_stops_listening()
        {
            var port = StandIn.FreePort();
            var requestTreatment = StandIn.Aim(port);
            new GlobalObject();
            Assert.Equal("TCP Server not started!", requestTreatment.SendAbort("<Abort>"));

            Form form = null;
            var formReady = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                form = new Form();
                form.Load += (s, e) => formReady.Set();
                Application.Run(form);
            });
            ui.Start();
            formReady.WaitOne();
            requestTreatment.Senderform = form;

            var steps = new BlockingCollection<Tuple<int, bool, int>>();
            var responses = new BlockingCollection<string>();
            var delegates = new MyDelegates
            {
                IpAddres = "127.0.0.1",
                Port = port.ToString(),
                stepProperty = (step, abort) => { steps.Add(Tuple.Create(step, abort, Thread.CurrentThread.ManagedThreadId)); return null; },
                responseProperty = xml => { responses.Add(xml); return null; }
            };

            try
            {
                Assert.Equal(0, requestTreatment.PerformCommandAsync(new Request { Command = "001", Amount = "100" }, delegates));

                using (var pinPad = new TcpClient("127.0.0.1", port))
                {
                    Push(pinPad, "<Step><StepCode>7</StepCode><AP>1</AP></Step>");
                    Tuple<int, bool, int> received;
                    Assert.True(steps.TryTake(out received, 10000));
                    Assert.Equal(Tuple.Create(7, true, ui.ManagedThreadId), received);

                    var response = "<Response><Command>001</Command><ResultCode>0</ResultCode></Response>";
                    Push(pinPad, response);
                    string receivedResponse;
                    Assert.True(responses.TryTake(out receivedResponse, 10000));
                    Assert.Equal(response, receivedResponse);

                    Assert.Equal("Abort sent!", requestTreatment.SendAbort("<Abort>"));
                    var buffer = new byte[16];
                    Assert.Equal("<Abort>", Encoding.ASCII.GetString(buffer, 0, pinPad.GetStream().Read(buffer, 0, buffer.Length)));
                }

                // the listeners of closed connections end rather than spin, and once they are dropped SendAbort still answers
                Thread.Sleep(500);
                var cpu = Process.GetCurrentProcess().TotalProcessorTime;
                Thread.Sleep(1000);
                Assert.True(Process.GetCurrentProcess().TotalProcessorTime - cpu < TimeSpan.FromMilliseconds(500));
                Thread.Sleep(10000);
                Assert.Equal("Abort sent!", requestTreatment.SendAbort("<Abort>"));

                requestTreatment.StopServer();
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            }
            finally
            {
                form.Invoke(new Action(form.Close));
            }
        }

        [Fact]
        public void Step_xml_keeps_StepCode_AP_and_the_lines()
        {
            var step = Step.LoadFromXmlString("<Step><StepCode>7</StepCode><AP>1</AP><Line>Insert card</Line><Line>Amount 100</Line></Step>");

            Assert.Equal("7", step.StepCode);
            Assert.Equal(new[] { "Insert card", "Amount 100" }, step.Line);

            var again = Step.LoadFromXmlString(step.ToXml());
            Assert.Equal("1", again.AP);
            Assert.Equal(step.Line, again.Line);
            Assert.Null(Step.LoadFromXmlString("<Step><StepCode>7</Step>"));
        }
    }
}
