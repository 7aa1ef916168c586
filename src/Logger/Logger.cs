/*
 * Appends one tab-separated line per call (local time to the millisecond, level, source, message)
 * to a log file in the settings file's directory. With trace set, the line also goes to Trace.
 * Error, Info and Warning differ only in the level text.
 */
using System;
using System.Diagnostics;
using System.IO;
using UtilsLib;

namespace Logger
{
    public class Logger
    {
        private static readonly object LogLock = new object();

        /// <summary>
        /// The log file AlvaVo.log beside the settings file
        /// </summary>
        public static readonly string LogFileName = Path.Combine(Path.GetDirectoryName(UtilsL.IniFileName), "AlvaVo.log");

        public void Error(string message, string source, bool trace = false)
        {
            Write("Error", message, source, trace);
        }

        public void Info(string message, string source, bool trace = false)
        {
            Write("Info", message, source, trace);
        }

        public void Warning(string message, string source, bool trace = false)
        {
            Write("Warning", message, source, trace);
        }

        // trace: the line goes to the Trace listeners too
        private static void Write(string level, string message, string source, bool trace)
        {
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + level + "\t" + source + "\t" + message;
            if (trace)
                Trace.WriteLine(line);
            try
            {
                // The lock is static, so appends from every Logger instance in the process are
                // serialized; if the write fails, the exception is ignored and the line is lost.
                lock (LogLock)
                    File.AppendAllText(LogFileName, line + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
