using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using UtilsLib;
using Xunit;

namespace AlvaVo.Tests
{
    public class SignatureTests
    {
        // Vector data of a signature: maxX,maxY,points;x,y,pressure,time;…
        private static string Signature(int points)
        {
            return "400,200," + points + string.Concat(Enumerable.Range(0, points).Select(i => ";" + i % 400 + "," + i % 200 + ",512," + i));
        }

        [Fact]
        public void A_204_joins_all_blocks_into_one_answer_and_saves_the_jpeg_and_sig_files()
        {
            var signature = Signature(900);
            var signatureFile = Path.GetTempFileName();
            File.WriteAllText(signatureFile, signature);
            var jpeg = Path.Combine(Path.GetTempPath(), "Signature204.jpg");
            var sig = Path.Combine(Path.GetTempPath(), "Signature204.sig");
            var requestTreatment = StandIn.Start(signatureFile);

            string xmlOut;
            Assert.Equal(0, requestTreatment.PerformingTransactionXml(new Request { Command = "204", FullJpegFileName = jpeg, FullSigFileName = sig }.GetXml(), out xmlOut));

            Assert.True(signature.Length > 7777);
            Assert.Contains("<Command>204</Command>", xmlOut);
            Assert.Equal(signature, UtilsL.GetStringBetweenTwoStrings(xmlOut, "<BlockData>", "</"));
            Assert.Equal(signature, File.ReadAllText(sig));
            using (var image = Image.FromFile(jpeg))
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);

            var defaultSig = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.IniFiles, "Signature.sig");
            var globalObj = new GlobalObject();
            Assert.Equal(0, requestTreatment.PerformingTransactionObj(new Request { Command = "205", FullJpegFileName = "None", FullSigFileName = "Default" }, ref globalObj));
            Assert.Equal("205", globalObj.Response.Command);
            Assert.Equal(signature, File.ReadAllText(defaultSig));

            Assert.Equal(0, StandIn.Start().PerformingTransactionXml(new Request { Command = "204", FullJpegFileName = "None" }.GetXml(), out xmlOut));
            Assert.Contains("<ResultCode>10053</ResultCode>", xmlOut);
        }

        [Fact]
        public void Vector_data_becomes_a_jpeg_of_the_header_size_and_bad_data_gives_its_code()
        {
            var jpeg = Path.Combine(Path.GetTempPath(), "Signature.jpg");
            var requestTreatment = new RequestTreatment();

            Assert.Equal(0, requestTreatment.MakeJpegFileFromSignatureVectorBlockData(jpeg, Signature(50)));
            using (var image = Image.FromFile(jpeg))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(new Size(400, 200), image.Size);
            }

            Assert.Equal(21002, requestTreatment.MakeJpegFileFromSignatureVectorBlockData(jpeg, ""));
            Assert.Equal(21004, requestTreatment.MakeJpegFileFromSignatureVectorBlockData(jpeg, "400,200;1,1,512,0"));
            Assert.Equal(21005, requestTreatment.MakeJpegFileFromSignatureVectorBlockData(jpeg, "0,200,1;1,1,512,0"));
        }

        [Fact]
        public void The_signature_server_gives_increasing_ids_and_refuses_empty_data()
        {
            var details = "A11223344;01234567;001;004;20261210;1200;5678;00001500;01;1;1;1234567;00;0;6;2";
            var requestTreatment = new RequestTreatment();

            var first = requestTreatment.GetSigServerTransactionId(details, Signature(3));
            Assert.True(first > 0);
            Assert.Equal(first + 1, requestTreatment.GetSigServerTransactionId(details, Signature(4)));
            Assert.True(requestTreatment.GetSigServerTransactionId(details, "") < 0);
        }

        [Fact]
        public void With_Shva_Simulate_Transaction_a_001_writes_the_details_line_from_the_answer()
        {
            var detailsFile = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.SigServerTransactionDetails, "CardoTransactionDetails.TXT");
            File.Delete(detailsFile);
            UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Shva_Simulate_Transaction, "1");
            try
            {
                var globalObj = new GlobalObject();
                var request = new Request { Command = "001", TerminalId = "1234567", TermNo = "5", Amount = "1500", TranType = "1", CreditTerms = "8", Currency = "376", Pan = "4580123412345678" };
                Assert.Equal(0, StandIn.Start().PerformingTransactionObj(request, ref globalObj));

                var fields = File.ReadAllText(detailsFile).Split(';');
                Assert.Equal(new[] { "01234567", "005" }, fields.Skip(1).Take(2));
                Assert.Equal(new[] { "5678", "00001500", "01", "8", "1", globalObj.Output.AuthManpikNo }, fields.Skip(6).Take(6));
            }
            finally
            {
                UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Shva_Simulate_Transaction, "0");
            }
        }
    }
}
