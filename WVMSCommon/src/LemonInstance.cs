using System;
using System.Diagnostics;
using WVMSCommon.Utils;

namespace WVMSCommon
{
    /// <summary>
    /// State shared by the program's parts: the temporary folder and the log.
    /// </summary>
    public class LemonInstance : BaseSingleton<LemonInstance>
    {
        public string    TempDir   = string.Empty;
        /// <summary>
        /// When false, log lines go to the trace only.
        /// </summary>
        public bool      LogToFile = false;
        public LogWriter LogWriter = new LogWriter();

        /// <summary>
        /// Writes one time-stamped line to the trace, and to the day's log file when LogToFile is
        /// set.
        /// </summary>
        public void AddLog1(string text)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text;
            Trace.WriteLine(line);

            if (LogToFile)
            {
                LogWriter.Write(line);
            }
        }
    }
}
