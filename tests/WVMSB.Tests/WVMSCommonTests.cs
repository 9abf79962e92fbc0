/*
 * Unit tests for the shared library, run without the application fixture: file logging with
 * LemonInstance and a SerialPortManager given a port that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using WVMSCommon;
using Xunit;

namespace WVMSB.Tests
{
    public class WVMSCommonTests
    {
        /// <summary>
        /// A fresh, uniquely named temp folder per call, so tests do not see each other's files.
        /// </summary>
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wvmsb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void AddLog1_WritesToTheFileOnlyWhenLogToFileIsSet()
        {
            // The log folder is not created in advance; its absence after the first entry shows
            // nothing was written while LogToFile was off.
            string dir = Path.Combine(NewDir(), "Log");
            var log = new LemonInstance();
            log.LogWriter.InitLogPath(dir);

            log.AddLog1("not in the file");
            Assert.False(Directory.Exists(dir));

            log.LogToFile = true;
            log.AddLog1("in the file");
            // Once LogToFile is on, a single log file holds only the later entry.
            string text = File.ReadAllText(Directory.GetFiles(dir).Single());
            Assert.Contains("in the file", text);
            Assert.DoesNotContain("not in the file", text);
        }

        [Fact]
        public void SerialPortManager_MissingPort_DoesNotOpen()
        {
            var manager = new SerialPortManager();
            manager.CurrentSerialSettings.PortName = "/dev/ttyUSB_missing";
            // StartListening gives false for the missing port and leaves the manager closed.
            Assert.False(manager.StartListening(null));
            Assert.False(manager.IsOpen());
        }
    }
}
