using System;
using System.IO;

namespace WVMSCommon.Utils
{
    /// <summary>
    /// Appends lines to one file per day, named yyyyMMdd.log, in the folder given to InitLogPath.
    /// </summary>
    public class LogWriter
    {
        private readonly object _lock = new object();

        public string LogPath { get; private set; }

        public void InitLogPath(string logPath)
        {
            LogPath = logPath;
        }

        /// <summary>
        /// Does nothing until InitLogPath is called; the folder is created when missing. Write
        /// errors are dropped so logging never stops the caller.
        /// </summary>
        public void Write(string line)
        {
            if (string.IsNullOrEmpty(LogPath)) return;

            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(LogPath);
                    File.AppendAllText(Path.Combine(LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("[LogWriter] " + ex.Message);
                }
            }
        }
    }
}
