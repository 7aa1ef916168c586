/*
 * Builds fixed error replies and frames outgoing request text. The four reply strings are created
 * once, when the class is first used, as JSON or XML carrying code 10032 or 10043. TimeoutResponse
 * and CannotConnectResponse choose JSON or XML from the first body character of a framed request.
 * AddPtlHeader produces that framing: it picks a target from the command number, may append a
 * RequestCheckConnection block, and prefixes a header whose length field counts the final body.
 */
using System;
using System.Xml.Linq;
using UtilsLib;

namespace AlvaVo
{
    public sealed class Consts
    {
        public static string JsonTimeoutResponse = CreateJsonTimeout();
        public static string XmlTimeoutResponse = CreateXmlTimeout();
        public static string JsonCannotConnectResponse = CreateJsonCannotConnect();
        public static string XmlCannotConnectResponse = CreateXmlCannotConnect();
        public static int RouterVersion = 0;
        private static int _targetInt = 52;
        private static string CreateJsonTimeout()
        {
            return "{\"Response\": {\"ReturnCode\":10032}}";
        }

        private static string CreateXmlTimeout()
        {
            var e = new XElement("Response", new XElement("ResultCode", 10032));
            return e.ToString();
        }

        private static string CreateXmlCannotConnect()
        {
            var e = new XElement("Response", new XElement("ResultCode", 10043));
            return e.ToString();
        }
        
        private static string CreateJsonCannotConnect()
        {
            return "{\"Response\": {\"ReturnCode\":10043}}";
        }
       
        public static string TimeoutResponse(string data)
        {
            // Index 16 is the first body character after the header that AddPtlHeader writes: 5
            // characters for "^PTL!", 2 for the version, 1 for "#", 4 for the length, 2 for the
            // target and 2 for "02". The input must be at least 17 characters long or Substring
            // throws.
            return data.Substring(16, 1) == "{" ? JsonTimeoutResponse : XmlTimeoutResponse;
        }
        public static string CannotConnectResponse(string data)
        {
            return data.Substring(16, 1) == "{" ? JsonCannotConnectResponse : XmlCannotConnectResponse;
        }

        /// <summary>
        /// Добавляем в запрос ptl-заголовок
        /// </summary>
        public static string AddPtlHeader(string requestStr, int target = 52)
        {
            var command = UtilsL.NumberString(UtilsL.GetStringBetweenTwoStrings(requestStr, "<Command>", "</"));
            // For example, command 150 gives target 53, 250 gives 56 and 7 gives 52.
            if (command > 199) target = 56;
            else if (command > 99) target = 53;
            else target = 52;
            if (target == 0) target = _targetInt;
            else _targetInt = target;
            requestStr = requestStr.Trim();
            if ((GlobalObject.UsbComPortNo != "0") && (!requestStr.Contains("<RequestCheckConnection>")))
            {
                requestStr += $"\r\n<RequestCheckConnection><PortNumber>{GlobalObject.UsbComPortNo}</PortNumber><PortSpeedCode>0</PortSpeedCode>";
                if (!requestStr.Contains("<TimeoutInSeconds>"))
                    requestStr += "<TimeoutInSeconds>60</TimeoutInSeconds>";
                if (!requestStr.Contains("RequestId"))
                    requestStr += $"<RequestId>{DateTime.Now.ToString("yyyyMMddHHmmss")}</RequestId>";

                requestStr += "</RequestCheckConnection>";
                // Every closing Request tag is removed and one is appended at the end, so the
                // block added above ends up inside the root element.
                if (requestStr.Contains("</Request>"))
                {
                    requestStr = requestStr.Replace("</Request>", "");
                    requestStr += "</Request>";
                }
            }
            // The length is taken after trimming and after any appended block, counted in
            // characters and written as at least four hex digits: a 300-character body gives 012C.
            requestStr = "^PTL!" + RouterVersion.ToString("00") + "#" + requestStr.Length.ToString("X4") + target.ToString("00") + "02" + requestStr;
            return requestStr;
        }
    }
}
