using System;
using System.Net;
using System.Text.RegularExpressions;
using UtilsLib;

namespace AlvaVo
{
    class Utils
    {
        /// <summary>
        /// Returns the host's first IPv4 address. It falls back to loopback when the name cannot be
        /// resolved or lists no IPv4 address.
        /// </summary>
        public static string IpAddress(string serverComputerName)
        {
            IPHostEntry ipHostEntry;
            string ipAddress = IPAddress.Loopback.ToString(); // 127.0.0.1  =  loopback 127.0.0.1 
            try
            {
                // Resolve the host name to an IP Address
                ipHostEntry = Dns.GetHostEntry(serverComputerName);
            }
            catch
            {
                // if the host can't be resolved return the loopback-address.
                return ipAddress;
            }

            IPAddress[] addresses = ipHostEntry.AddressList;
            if (addresses.Length > 0)  // if find ip in ipHostEntry 
            {
                foreach (IPAddress t in addresses)
                {
                    if (IsIpV4Address(t.ToString()))// take the first address in IPv4 format
                    {
                        ipAddress = t.ToString();
                        break;
                    }
                }
            }
            return ipAddress;
        }

        private static bool IsIpV4Address(string nameOrIp)
        {
            return Regex.IsMatch(nameOrIp, @"\b((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$\b");
        }
        /// <summary>
        /// returns the response; if it is empty, builds a default response holding the command and the result code
        /// </summary>
        public static string CheckOutput(string requestStr, string responseStr = "", string resultCode = "10053")
        {
            // A null responseStr throws here; only an empty or blank response gets the default.
            var returnValue = responseStr.Trim();
            if (string.IsNullOrEmpty(returnValue))
            {
                // Pinpad test requests get a fixed command name. An empty command leaves the
                // Command line out.
                var commandStr = requestStr.Contains("Test_Pinpad_Communication")? "Test PinPad Communication" :UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", "</Command>");
                commandStr = commandStr != "" ? "   <Command>" + commandStr + "</Command>\r\n" : "";
                var resultCodeTag = resultCode == "1043" ? "Status" : "ResultCode";
                // For example, an empty response to a request with <Command>Sale</Command> becomes
                // Response wrapping <Command>Sale</Command> and <ResultCode>10053</ResultCode>,
                // one indented line each.
                returnValue = "<Response>\r\n" + commandStr + "   <" + resultCodeTag + ">" + resultCode + "</" + resultCodeTag + ">\r\n" + "</Response>";
            }
            return returnValue;
        }
    }
}
