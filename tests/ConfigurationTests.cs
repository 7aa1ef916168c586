using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using UtilsLib;
using Xunit;

namespace AlvaVo.Tests
{
    public class ConfigurationTests
    {
        private static readonly string StepEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionStep.event");
        private static readonly string AbortEvent = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.CasEvents, "TransactionAbort.event");

        private static string WaitForFile(string file, string text)
        {
            for (var deadline = DateTime.Now.AddSeconds(20); DateTime.Now < deadline; Thread.Sleep(50))
            {
                var content = File.Exists(file) ? File.ReadAllText(file) : "";
                if (content.Contains(text))
                    return content;
            }
            return null;
        }

        [Fact]
        public void A_013_with_idle_swipe_saves_the_configuration_and_what_the_PinPad_sends_lands_in_IdleSwipe_event()
        {
            var requestTreatment = StandIn.Start();
            var port = StandIn.FreePort();
            var globalObj = new GlobalObject();

            Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "013", EnableIdleSwipe = "1", IdleSwipeAddress = "127.0.0.1:" + port }, ref globalObj));
            Assert.Equal("1", globalObj.Response.EnableIdleSwipe);
            Assert.Contains("<IdleSwipeAddress>127.0.0.1:" + port + "</IdleSwipeAddress>", File.ReadAllText(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles, "PinpadConfiguration.Response")));

            var swipe = "<Swipe><Track2>4580123412341234=2512</Track2></Swipe>";
            using (var client = StandIn.Connect(port))
                client.GetStream().Write(Encoding.ASCII.GetBytes(swipe), 0, swipe.Length);
            Assert.Equal(swipe, WaitForFile(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.DefaultFilesPath, "IdleSwipe.event"), swipe));

            Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "013" }, ref globalObj));
            Assert.Throws<SocketException>(() =>
            {
                for (var attempt = 0; attempt < 50; attempt++) // the listener may close a moment after the call returns
                {
                    new TcpClient(StandIn.MachineAddress, port).Close();
                    Thread.Sleep(100);
                }
            });
        }

        [Fact]
        public void With_monitor_the_steps_reach_TransactionStep_event_and_an_abort_file_cancels_the_transaction()
        {
            // a new ECR: after a 204 the library keeps the monitor off for the rest of the process
            StandIn.InNewEcr(() =>
            {
                var requestTreatment = StandIn.Start();
                var globalObj = new GlobalObject();
                string step = null;
                var abort = Task.Run(() =>
                {
                    step = WaitForFile(StepEvent, "<Step>");
                    File.WriteAllText(AbortEvent, "");
                });

                Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "001", TerminalId = "1234567", Amount = "100", TimeoutInSeconds = "30" }, ref globalObj));
                abort.Wait();

                Assert.Equal("704", globalObj.Output.Status);
                Assert.Matches(new Regex(@"^<Step><RT>\d+</RT><StepCode>1</StepCode><AP>1</AP>"), step);
                Assert.Contains(":24321</TranStepsAddress>", File.ReadAllText(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles, "PinpadConfiguration.Response")));
                Assert.False(File.Exists(AbortEvent));

                Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "001", TerminalId = "1234567", Amount = "100", TimeoutInSeconds = "30" }, ref globalObj));
                Assert.Equal("0", globalObj.Output.Status);
            });
        }

        [Fact]
        public void OnEcrClosing_removes_the_event_files()
        {
            var requestTreatment = StandIn.Start();
            File.WriteAllText(StepEvent, "<Step><RT>5</RT></Step>");
            File.WriteAllText(AbortEvent, "");

            requestTreatment.OnEcrClosing();

            Assert.False(File.Exists(StepEvent));
            Assert.False(File.Exists(AbortEvent));
        }
    }
}
