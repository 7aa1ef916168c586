/*
 * Sends XML requests to a PIN pad through PclCommand and turns the replies into results. The
 * synchronous path runs PerformingTransactionObj through AshGenObj, which deserializes the reply
 * into the caller's GlobalObject; PerformingTransactionXml returns the raw reply. Asynchronous
 * callers set MyDelegates and reach AshMyDelegatesObj, whose callback RunDelegates buffers chunks
 * in _str and passes complete Step or Response messages to XmlDeserialize. Target is chosen from
 * the command number on the synchronous paths and reused by the asynchronous one. _pclCommand, set
 * only on the asynchronous path, is what SendAbort and StopServer act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AlvaVo.Entities.AlvaVo;
using Logger;
using UtilsLib;

namespace AlvaVo
{
   public class RequestTreatment : IAshraitCommand
    {

        private PclCommand _pclCommand = null;
        public MyDelegates MyDelegates { get; set; }
        public Request InputObjProperty { get; set; }

        public string IpAddress
        {
            get { return _ipAddress.Trim(); }
            set
            {
                IPAddress ipAddr;
                var ip = IPAddress.TryParse(value, out ipAddr)
                          ? ipAddr.ToString()
                          : "127.0.0.1";

                _ipAddress = ip;

            }
        }

        public int GetSigServerTransactionId(string transactionDetails, string signatureVectorBlockData)
        {

            return SigServerConnection.SigServer.GetSigServerTransId(transactionDetails, signatureVectorBlockData);
        }
        public ContainerControl Senderform { get; set; }

        private string _ipAddress=string.Empty;
        public int Port { get; set; }
        public int Timeout { get; set; }
        public int Target { get; set; }
        /// <summary>
        /// Accumulates partial TCP output between RunDelegates calls until a closing Step or
        /// Response tag arrives.
        /// </summary>
        private readonly StringBuilder _str = new StringBuilder();
        public RequestTreatment()
        {

        }

        /// <summary>
        /// Stops the PCL service, and stops the threaded TCP server only when UseThreadTcpServer is
        /// "1" in the config. Any exception is swallowed so that closing continues.
        /// </summary>
        public void OnEcrClosing()
        {
            try
            {


                AlvaVoPcl.Class.PclServiceWrapper.ApiStopServiceWithoutService(false);
             
                if (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UseThreadTcpServer, "") ==
                        "1")
                    ThreadTcpServer.StopThreadTcpServer();
            }
            catch
            {
            }
        }

        public int MakeJpegFileFromSignatureVectorBlockData(string signatureJpegFilename,
            string signatureVectorBlockData)
        {
            var vectorSignatureToJpeg = new VectorSignatureToJpeg();

            return (int)vectorSignatureToJpeg.VectorFileToJpeg(signatureVectorBlockData,
                signatureJpegFilename);
        }



        /// <summary>
        /// Static, so all instances share it: only the first AshGenObj call in the process can turn
        /// a probe request into the communication test.
        /// </summary>
        private static bool _firstRun = true;
        /// <summary>
        /// Refreshes the static USB port settings, then runs the request through AshGenObj. On
        /// success it flattens the first PossibleCreditTerms entry into
        /// Code,Avail,MinPayments,MaxPayments groups joined by "|", so two terms give
        /// "1,1,1,1|8,1,2,12". A non-zero code is copied into Response.ResultCode. An exception
        /// sets ResultCode to "999", stores the message in Xml and returns retCode, which is 999 if
        /// AshGenObj never returned.
        /// </summary>
        public int PerformingTransactionObj(Request inputObj, ref GlobalObject globalObj)
        {
            string usbPort;
            GlobalObject.WithAlvaVoService = UtilsL.GetUsbPort(out usbPort);
            GlobalObject.UsbComPortNo = usbPort;

            var retCode = 999;

            try
            {
                retCode = AshGenObj(inputObj, ref globalObj);
                if (retCode == 0)
                {

                    // Cleared first, so an empty or missing term list leaves an empty string
                    // rather than the previous call's value.
                    globalObj.Output.PossibleCreditTermsString = "";
                    var possCreditTerms = globalObj.Output.PossibleCreditTerms;

                    if (possCreditTerms != null)
                    {

                        if (possCreditTerms.Length > 0)
                        {
         
                            var delimiter = "";

                            var creditTerm = possCreditTerms[0].CreditTerm;
                            for (int j = 0; j < creditTerm.Length; j++)
                            {
                                globalObj.Output.PossibleCreditTermsString += delimiter +
                                             creditTerm[j].Code + "," +
                                             creditTerm[j].Avail + "," +
                                             creditTerm[j].MinPayments + "," +
                                             creditTerm[j].MaxPayments;

                                delimiter = "|";
                            }
                        }
                    }
                }
                else
                {
                    globalObj.Response.ResultCode = retCode.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {

                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "PerformingTransactionObj");
                globalObj.Response.ResultCode = "999";
                globalObj.Xml = ex.Message;
            }

            return retCode;
        }

        /// <summary>
        /// _pclCommand is assigned only by AshMyDelegatesObj, so until an asynchronous command has
        /// run this returns the not-started text.
        /// </summary>
        public string SendAbort(string message)
        {
            try
            {
                if (_pclCommand != null)
                {
                    _pclCommand.SendAbort(message);
                    return "Abort sent!";
                }
                else
                {
                    return "TCP Server not started!";
                }
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "SendAbort");
                return ex.Message;
            }
        }

        public void RunProcess()
        {
            try
            {

                AshMyDelegatesObj(InputObjProperty);

            }

            catch (Exception e)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(e.Message, "RunProcess");
            }
        }

        /// <summary>
        /// MyDelegates must be stored before the call, because AshMyDelegatesObj, RunDelegates and
        /// XmlDeserialize read the address, port and callbacks from it. AshMyDelegatesObj catches
        /// its own errors and returns 101, so 999 comes back only if an exception escapes it.
        /// </summary>
        public int PerformCommandAsync(Request inputObj, MyDelegates delegates = null)
        {
            MyDelegates = delegates;
            var retCode = 999;

            try
            {
                retCode = AshMyDelegatesObj(inputObj);

            }

            catch (Exception e)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(e.Message, "PerformCommandAsync");
            }

            return retCode;
        }



        /// <summary>
        /// Sends the raw XML and returns the reply text unparsed. A configured port that is not a
        /// number throws inside the try, so responseStr becomes the exception message and 999 is
        /// returned.
        /// </summary>
        public int PerformingTransactionXml(string requestStr, out string responseStr)
        {
            var retCode = 999;

            try
            {
                responseStr = "";

                var port = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UseNewProtocol, "") == "1" ? Convert.ToInt32(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.NewProtocolPortNo, "")) : Port;


                // Target depends on the command number: above 199 gives 56, 100 to 199 gives 53
                // and anything lower gives 52. For example, command 150 selects 53.
                var command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", "</"));

                if (command > 199)
                    Target = 56;
                else
                if (command > 99)
                    Target = 53;
                else
                    Target = 52;






                using (var pclCommand = new PclCommand())
                {
                    retCode = pclCommand.EvtetecPerformCommandTarget(IpAddress, port, 599, requestStr, Target, out responseStr);
                }

         



            }
            catch (Exception ex)
            {

                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "PerformingTransactionXml");
                responseStr = ex.Message;
            }

            return retCode;
        }

        /// <summary>
        /// PossibleCreditTerms and Record are reset to null, and every other property to an empty
        /// string.
        /// </summary>
        static bool IsValueString(string descriptorName)
        {
            if (descriptorName == "PossibleCreditTerms" || descriptorName == "Record")
                return false;

            return true;
        }



        /// <summary>
        /// Sends the request and stores the reply text in globalObj.Xml. When the return code is 0,
        /// it also deserializes the reply into Output or Response, depending on the reply's
        /// Command. It returns 10053 on an empty reply. When an exception reaches the outer catch,
        /// it returns -1 if no reply text was stored yet and 0 otherwise.
        /// </summary>
        private int AshGenObj(Request inputObj, ref GlobalObject globalObj)
        {
            var xml = "";
            int retCode;
            try
            {
                globalObj.ClearOutputGlobalObjects();
                var str = inputObj.GetXml();


                // Read and cleared together, so only the first call ever sees true.
                var firstRun = _firstRun;
                _firstRun = false;

                // The command is read from the original request, so Target below still follows it
                // even when the request is swapped for the test string.
                var command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(str, "<Command>", "</"));

                // On the first call, a balance inquiry or keep-alive with TermNo 999, or a
                // RaiseTimeout of 999, is replaced by Test_Pinpad_Communication. The reply to that
                // string is stored but not deserialized.
                if (firstRun && ((command == (int)Enums.Command.BalanceInquiry && str.Contains("<TermNo>999<"))
                   || (command == (int)Enums.Command.KeepaliveRequest && str.Contains("<TermNo>999<"))
                   || (command == (int)Enums.Command.RaiseTimeout && str.Contains("<RaiseTimeout>999<"))))
                    str = "Test_Pinpad_Communication";

                if (command > 199)
                    Target = 56;
                else
                if (command > 99)
                    Target = 53;
                else
                    Target = 52;

                var port = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UseNewProtocol, "") == "1" ? Convert.ToInt32(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.NewProtocolPortNo, "")) : Port;



                using (var pclCommand = new PclCommand())
                {
                    retCode = pclCommand.EvtetecPerformCommandTarget(IpAddress, port, 599, str, Target, out xml);

                }

                // An empty reply returns before the property reset and deserialization below.
                if (string.IsNullOrEmpty(xml))
                {
                    globalObj.Xml = Utils.CheckOutput(str, "", "10053");
                    return 10053;
                }

                // Putting each tag on its own line is what lets the later removal of
                // "\r\n</Response>" match the closing tag.
                xml = xml.Replace("><", ">\r\n<");


                globalObj.Xml = xml;

                if (str == "Test_Pinpad_Communication")
                    return retCode;

                // Every Output and Response property is cleared first, so fields absent from this
                // reply do not keep values from an earlier one. A property that rejects the value
                // is logged and skipped.
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(globalObj.Output))
                {

                    try
                    {
                        descriptor.SetValue(globalObj.Output, IsValueString(descriptor.Name) ? "" : null);
                    }
                    catch (Exception ex)
                    {
                        if (GlobalObject.Log != null)
                            GlobalObject.Log.Error(ex.Message, "globalObj.Output");
                    }
                }

                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(globalObj.Response))
                {

                    try
                    {
                        descriptor.SetValue(globalObj.Response, IsValueString(descriptor.Name) ? "" : null);
                    }
                    catch (Exception ex)
                    {
                        if (GlobalObject.Log != null)
                            GlobalObject.Log.Error(ex.Message, "globalObjResponse");
                    }
                }

                if (retCode == 0)
                {
                    var stringReader = new StringReader(xml);
                    try
                    {
                        var doc = new XmlDocument();
                        // With no resolver, the document does not fetch external entities or DTDs
                        // while loading.
                        doc.XmlResolver = null;


                        // When EMV_Output is nested after Response, the code drops everything
                        // before it, prepends an XML declaration and removes the closing Response
                        // tag. This makes EMV_Output the root for both the XmlDocument and the
                        // serializer. The reader is rebuilt because the first one still holds the
                        // untrimmed text.
                        var indexResponse = xml.IndexOf("<Response>", StringComparison.Ordinal);
                        var indexEmvOutput = xml.IndexOf("<EMV_Output>", StringComparison.Ordinal);

                        if (indexResponse > -1 && indexEmvOutput > -1 && indexEmvOutput > indexResponse)
                        {
                            xml = xml.Remove(0, indexEmvOutput);
                            xml = "<?xml version=\"1.0\"?>\r\n" + xml;
                            xml = xml.Replace("\r\n</Response>", "");

                            stringReader = new StringReader(xml);
                        }

                        

                        doc.LoadXml(xml);
                        XmlNodeList nodeList = doc.GetElementsByTagName("Command");

                       

                        // PerformTransaction and TransactionQuery replies are deserialized into
                        // EMV_Output, and every other command into Response. Any exception in this
                        // block, from parsing, the Command value or deserialization, is swallowed,
                        // and the cleared objects are left as they are.
                        if (nodeList.Count > 0 && !nodeList[0].InnerText.Equals(string.Empty))
                        {
                            switch ((Enums.Command)Int32.Parse(nodeList[0].InnerText))
                            {
                                case Enums.Command.PerformTransaction:
                                case Enums.Command.TransactionQuery:
                                    var responseSerializer = new XmlSerializer(globalObj.Output.GetType());
                                    globalObj.Output = (EMV_Output)responseSerializer.Deserialize(stringReader);

                                    // Receipts are copied only for Status 0. FreeXml gets the
                                    // customer inner XML, a newline and the merchant inner XML,
                                    // and each side is also stored wrapped in its own element.
                                    if (UtilsL.NumberString(globalObj.Output.Status) == 0)
                                    {
                                        nodeList = doc.GetElementsByTagName("ReceiptCustomer");
                                        if (nodeList.Count > 0)
                                        {
                                            globalObj.Receipt.FreeXml = nodeList[0].InnerXml;
                                            globalObj.Receipt.ReceiptCustomerXML = "<ReceiptCustomer>" + globalObj.Receipt.FreeXml + "</ReceiptCustomer>";

                                            nodeList = doc.GetElementsByTagName("ReceiptMerchant");
                                            globalObj.Receipt.FreeXml += Environment.NewLine + nodeList[0].InnerXml;
                                            globalObj.Receipt.ReceiptMerchantXML = "<ReceiptMerchant>" + nodeList[0].InnerXml + "</ReceiptMerchant>";


                                        }
                                    }

                                    break;

                                default:
                                    var serializer = new XmlSerializer(globalObj.Response.GetType());
                                    globalObj.Response = (Response)serializer.Deserialize(stringReader);
                                    break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
               
            }
            catch (Exception ex)
            {
                // A failure outside the inner try lands here. If a reply was already stored, the
                // call still counts as success (0) so callers can read Xml; otherwise it returns
                // -1.
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(ex.Message, "AshGenObj 2");
                if (string.IsNullOrEmpty(globalObj.Xml)) return -1;

                return 0;
            }
            return retCode;
        }


  

        /// <summary>
        /// Keeps the new PclCommand in _pclCommand so that SendAbort and StopServer can reach it
        /// during the call. The port is NewProtocolPortNo when UseNewProtocol is "1" and
        /// MyDelegates.Port otherwise. Target is not recomputed and keeps its current value, and
        /// RunDelegates receives the streamed output. Any exception is logged and yields 101.
        /// </summary>
        private int AshMyDelegatesObj(Request inputObj)
        {
            string responseStr;
            try
            {
                using (_pclCommand=new PclCommand())
                {
                    string requestStr = inputObj.GetXml();
                    
                    return _pclCommand.EvtetecPerformCommandTcp(MyDelegates.IpAddres,
                           UtilsL.ConfigIniValue(UtilsL.ConfigIniType.UseNewProtocol, "") == "1"
                           ? UtilsL.ConfigIniValue(UtilsL.ConfigIniType.NewProtocolPortNo, "") : MyDelegates.Port, 599, requestStr, Target, out responseStr, RunDelegates);
                }
            }
            catch (Exception exp)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(exp.Message, "AshMyDelegatesObj");
                return 101;
            }
        }
        /// <summary>
        /// Appends each chunk to _str. Once the buffer holds a closing Response or Step tag, the
        /// whole buffer goes to XmlDeserialize and is then emptied. For example, a first chunk
        /// without a closing tag is only kept, and a second chunk ending in "&lt;/Step&gt;"
        /// triggers parsing of both together.
        /// </summary>
        public void RunDelegates(string output)
        {
            if (_str.ToString().IndexOf("</Step>", StringComparison.Ordinal) == -1)
                _str.Append(output);
            if (_str.ToString().IndexOf("</Response>", StringComparison.Ordinal) > -1 || _str.ToString().IndexOf("</Step>", StringComparison.Ordinal) > -1)
            {
                XmlDeserialize(_str.ToString());
                _str.Clear();
            }

        }
        public void StopServer()
        {
            if (_pclCommand != null)
                _pclCommand.StopTcpServer();
        }




        /// <summary>
        /// Drops any text before the first "&lt;". Step and Response are handled independently, so
        /// a buffer that contains both fires both callbacks.
        /// </summary>
        private void XmlDeserialize(string str)
        {
            var indx = str.IndexOf("<", 0, StringComparison.Ordinal);
            if (indx > 0)
            {
                str = str.Substring(indx);
            }

            if (str.Contains("</Step>"))
            {
                // Only well-formed Step XML is dispatched. A StepCode or AP that fails to parse
                // becomes 0, and any non-zero AP is passed as true. BeginInvoke on Senderform runs
                // the step delegate on the form's UI thread without waiting.
                if (str.TryParseXml())
                {
                    Step stepObject = Step.LoadFromXmlString(str);

                    int.TryParse(stepObject.StepCode, out var sValue);
                    int.TryParse(stepObject.AP, out var isAP);

                    var isParam = isAP != 0;

                    Senderform.BeginInvoke(MyDelegates.stepProperty, sValue, isParam);
                }
            }
            // The response delegate is started asynchronously with no completion callback, so this
            // method does not wait for it.
            if (str.Contains("</Response>"))
                MyDelegates.responseProperty.BeginInvoke(str, null, null);

        }
    }
}
