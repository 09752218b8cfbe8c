// Stand-in for the Enterprise Library logging block: Logger.Write appends one line to a log file.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// Folder of the log file; the program points it at the folder its help settings name
        /// (HelpConfig.LogsPath).
        /// </summary>
        public static string LogFolder { get; set; }

        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity, string title)
        {
            string folder = string.IsNullOrEmpty(LogFolder) ? AppDomain.CurrentDomain.BaseDirectory : LogFolder;
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", DateTime.Now, category, severity, priority, eventId, title, message);
            lock (fileLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "trace.log"), line.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
            }
        }
    }
}
