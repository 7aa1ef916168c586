using System;
using System.Net.Sockets;
using System.Threading;
using AlvaVo;
using UtilsLib;
using Xunit;

namespace AlvaVo.Tests
{
    public class TransactionTests
    {
        [Fact]
        public void Transaction_fills_output_credit_terms_and_receipts()
        {
            var requestTreatment = StandIn.Start();
            var globalObj = new GlobalObject();
            var request = new Request { Command = "001", Amount = "1500", TranType = "01", CreditTerms = "1", Currency = "376" };

            Assert.Equal(0, requestTreatment.PerformingTransactionObj(request, ref globalObj));

            Assert.Equal("0", globalObj.Output.Status);
            Assert.Equal("1500", globalObj.Output.Amount);
            Assert.NotEqual("", globalObj.Output.Uid);
            Assert.Equal("1,1,0,0|6,1,3,36|8,1,2,12", globalObj.Output.PossibleCreditTermsString);
            Assert.StartsWith("<ReceiptCustomer>", globalObj.Receipt.ReceiptCustomerXML);
            Assert.Contains("Amount 1500", globalObj.Receipt.ReceiptCustomerXML);
            Assert.StartsWith("<ReceiptMerchant>", globalObj.Receipt.ReceiptMerchantXML);
            Assert.Contains("Merchant copy", globalObj.Receipt.ReceiptMerchantXML);
        }

        [Fact]
        public void The_first_balance_inquiry_of_an_ECR_with_TermNo_999_is_sent_as_Test_Pinpad_Communication()
        {
            // A new AppDomain makes this the ECR's first balance inquiry, which an earlier test in
            // the shared domain could already have sent. A failing assert comes back as a plain
            // Exception that carries the original text.
            StandIn.InNewEcr(() =>
            {
                var requestTreatment = StandIn.Start();
                var globalObj = new GlobalObject();
                var request = new Request { Command = ((int)Enums.Command.BalanceInquiry).ToString(), TermNo = "999" };

                // The first inquiry gets only a bare ResultCode reply, while the second, checked
                // below, is answered as a normal inquiry that echoes TermNo.
                Assert.Equal(0, requestTreatment.PerformingTransactionObj(request, ref globalObj));
                Assert.Equal("<Response>\r\n<ResultCode>0</ResultCode>\r\n</Response>", globalObj.Xml);

                Assert.Equal(0, requestTreatment.PerformingTransactionObj(request, ref globalObj));
                Assert.Equal("999", globalObj.Response.TermNo);

                var later = StandIn.Start();
                Assert.Equal(0, later.PerformingTransactionObj(new Request { Command = "003" }, ref globalObj));
                Assert.Equal(52, later.Target);
            });
        }

        [Fact]
        public void Nobody_listening_gives_10043_and_another_port_702()
        {
            // FreePort stops its listener before returning, so nobody answers on this port, and
            // 10043 shows up in the return value, in Response and in Xml.
            var requestTreatment = StandIn.Aim(StandIn.FreePort());
            var globalObj = new GlobalObject();

            Assert.Equal(10043, requestTreatment.PerformingTransactionObj(new Request { Command = "001", Amount = "100" }, ref globalObj));
            Assert.Equal("10043", globalObj.Response.ResultCode);
            Assert.Contains("<ResultCode>10043</ResultCode>", globalObj.Xml);

            // The port one higher is also expected to be unanswered, giving 702 on the XML path
            // and 10053 on the object path.
            requestTreatment.Port++;
            // Setting a Token first lets the last assert show that the failing call empties it.
            globalObj.Response.Token = "1234";
            string xmlOut;
            Assert.Equal(702, requestTreatment.PerformingTransactionXml(new Request { Command = "003" }.GetXml(), out xmlOut));
            Assert.Equal(10053, requestTreatment.PerformingTransactionObj(new Request { Command = "003" }, ref globalObj));
            Assert.Contains("<ResultCode>10053</ResultCode>", globalObj.Xml);
            Assert.Equal("", globalObj.Response.Token);
        }

        [Fact]
        public void Raw_xml_gets_the_answer_and_a_003_lands_in_Response()
        {
            var requestTreatment = StandIn.Start();
            var xml = new Request { Command = "003", TermNo = "5", RequestId = "77" }.GetXml();

            string xmlOut;
            Assert.Equal(0, requestTreatment.PerformingTransactionXml(xml, out xmlOut));
            Assert.Equal("<Response><Command>003</Command><RequestId>77</RequestId><TermNo>5</TermNo><ResultCode>0</ResultCode></Response>", xmlOut);

            var pclCommandCopy = new PclCommandCopy();
            Assert.Equal(0, pclCommandCopy.EvtetecPerformCommandTcp("127.0.0.1", requestTreatment.Port, 1000, xml, out xmlOut, null, null));
            Assert.Contains("<RequestId>77</RequestId>", xmlOut);
            // A linger time of zero makes Close send a TCP reset instead of an answer, which the
            // call reports as 10003.
            var reset = StandIn.Serve((client, answer) => { client.Client.LingerState = new LingerOption(true, 0); client.Client.Close(); });
            Assert.Equal(10003, pclCommandCopy.EvtetecPerformCommandTcp("127.0.0.1", reset, 1000, xml, out xmlOut, null, null));
            Assert.Contains("<ResultCode>10003</ResultCode>", xmlOut);

            var globalObj = new GlobalObject();
            // On the object path a 003 answer fills Response, echoing Command and RequestId.
            Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "003", TermNo = "5", RequestId = "78" }, ref globalObj));
            Assert.Equal("003", globalObj.Response.Command);
            Assert.Equal("78", globalObj.Response.RequestId);
            Assert.Equal("0", globalObj.Response.ResultCode);

            // an answer that comes in two parts is read whole
            var inTwoParts = StandIn.Serve((client, answer) =>
            {
                // The answer goes out in two writes with 300 ms between them, for example 50 then
                // 51 bytes for a 101-byte answer. Both clients must wait for the rest before
                // parsing.
                client.GetStream().Write(answer, 0, answer.Length / 2);
                Thread.Sleep(300);
                client.GetStream().Write(answer, answer.Length / 2, answer.Length - answer.Length / 2);
            });
            Assert.Equal(0, StandIn.Aim(inTwoParts).PerformingTransactionXml(xml, out xmlOut));
            Assert.EndsWith("<ResultCode>0</ResultCode></Response>", xmlOut);
            Assert.Equal(0, new PclCommandCopy().EvtetecPerformCommandTcp("127.0.0.1", inTwoParts, 1000, xml, out xmlOut, null, null));
            Assert.EndsWith("<ResultCode>0</ResultCode></Response>", xmlOut);
        }

        [Fact]
        public void Without_the_PinPad_service_the_request_goes_through_the_PCL_service()
        {
            // These settings are shared by the whole process, so finally restores WithAlvaVo to
            // the static constructor's 1 and UsbComPort to 0.
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithAlvaVo, "0");
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UsbComPort, "3");
            try
            {
                var globalObj = new GlobalObject();
                // No Port is set, because with WithAlvaVo at 0 the request goes through the PCL
                // service.
                var requestTreatment = new RequestTreatment { IpAddress = "127.0.0.1" };
                Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "003", RequestId = "79" }, ref globalObj));
                Assert.Equal("79", globalObj.Response.RequestId);

                var framed = Consts.AddPtlHeader(new Request { Command = "003" }.GetXml());
                Assert.Contains("<PortNumber>3</PortNumber>", framed);
                // Characters 8 to 11 of the header hold, in hex, the length after the first 16
                // characters. For example, a 116-character frame carries "0064", which is 100.
                Assert.Equal(framed.Length - 16, Convert.ToInt32(framed.Substring(8, 4), 16));
            }
            finally
            {
                UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UsbComPort, "0");
                UtilsL.ConfigIniValue(UtilsL.ConfigIniType.WithAlvaVo, "1");
            }
        }
    }
}
