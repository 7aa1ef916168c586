using System;
using System.IO;
using System.Linq;

namespace UtilsLib
{
    /// <summary>
    /// Settings are read from and written to AlvaVo.ini as "Key=Value" lines.
    /// </summary>
    public static class UtilsL
    {
        public enum ConfigIniType
        {
            // folder settings, up to SigServerTransactionDetails
            Root,
            Main,
            IniFiles,
            DefaultFilesPath,
            CasEvents,
            TrayApp,
            SigServerTransactionDetails,
            Shva_Simulate_Transaction,
            UseThreadTcpServer,
            UseNewProtocol,
            NewProtocolPortNo,
            PortScanSendCommand,
            PortNonSecure,
            UnSecureConnection,
            WithAlvaVo,
            WithMonitor,
            Monitor,
            LastTerminalId,
            IdleSwipeEnable,
            ComPort,
            ComSpeed,
            UsbComPort
        }

        /// <summary>
        /// The lock serializes the read-modify-write of the ini file within this process.
        /// </summary>
        private static readonly object IniLock = new object();

        /// <summary>
        /// The settings file AlvaVo.ini beside the library
        /// </summary>
        public static readonly string IniFileName = Path.Combine(Path.GetDirectoryName(typeof(UtilsL).Assembly.Location), "AlvaVo.ini");

        /// <summary>
        /// Folder settings return their folder joined with value (a file name); any other setting is read when value is empty, else stored
        /// </summary>
        public static string ConfigIniValue(ConfigIniType type, string value)
        {
            lock (IniLock)
            {
                var lines = File.Exists(IniFileName) ? File.ReadAllLines(IniFileName).ToList() : new System.Collections.Generic.List<string>();
                // The key is the text before the first '=', and the first matching line wins.
                var index = lines.FindIndex(l => l.Split('=')[0].Trim() == type.ToString());
                // The value is everything after the first '=', trimmed, so "ComPort = COM3" gives
                // "COM3". A missing key reads as "".
                var setting = index > -1 ? lines[index].Substring(lines[index].IndexOf('=') + 1).Trim() : "";

                // This relies on enum order: every member up to SigServerTransactionDetails is a
                // folder. An unset folder means the ini file's own folder.
                if (type <= ConfigIniType.SigServerTransactionDetails)
                    return Path.Combine(setting == "" ? Path.GetDirectoryName(IniFileName) : setting, value);

                // An empty value always reads, so an empty value can never be stored.
                if (value == "")
                    return setting;

                if (index > -1)
                    lines[index] = type + "=" + value;
                else
                    lines.Add(type + "=" + value);
                // The whole file is rewritten with the one line replaced or appended.
                File.WriteAllLines(IniFileName, lines);
                return value;
            }
        }

        /// <summary>
        /// The text between the first start and the next end; "" when start is absent, the rest of the text when end is absent
        /// </summary>
        public static string GetStringBetweenTwoStrings(string text, string start, string end)
        {
            var startIndex = text.IndexOf(start, StringComparison.Ordinal);
            if (startIndex == -1)
                return "";
            startIndex += start.Length;
            var endIndex = text.IndexOf(end, startIndex, StringComparison.Ordinal);
            // For example, text "a<X>5</X>", start "<X>" and end "</" give "5".
            return endIndex == -1 ? text.Substring(startIndex) : text.Substring(startIndex, endIndex - startIndex);
        }

        public static int NumberString(string s)
        {
            int number;
            // Null, non-numeric or overflowing input gives 0.
            return int.TryParse(s, out number) ? number : 0;
        }

        /// <summary>
        /// Returns whether the PinPad service is used (WithAlvaVo=1); usbPort is the UsbComPort setting, "0" when empty
        /// </summary>
        public static bool GetUsbPort(out string usbPort)
        {
            usbPort = ConfigIniValue(ConfigIniType.UsbComPort, "");
            if (usbPort == "")
                usbPort = "0";
            return ConfigIniValue(ConfigIniType.WithAlvaVo, "") == "1";
        }

        /// <summary>
        /// Returns "" when the file is gone, else the error message
        /// </summary>
        public static string MyFileDelete(string file)
        {
            try
            {
                if (File.Exists(file))
                    File.Delete(file);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string ReplaceAll(string text, string oldValue, string newValue)
        {
            // The replace repeats until none is left, so "aaa" with "aa" replaced by "a" ends as
            // "a". newValue must not contain oldValue, and oldValue must not be empty.
            while (text.Contains(oldValue))
                text = text.Replace(oldValue, newValue);
            return text;
        }

        public static void MoveCopyFile(string source, string destination, bool copy)
        {
            // Copy overwrites the destination.
            if (copy)
                File.Copy(source, destination, true);
            else
                File.Move(source, destination);
        }
    }
}
