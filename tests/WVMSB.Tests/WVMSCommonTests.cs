using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WVMSCommon;
using Xunit;

namespace WVMSB.Tests
{
    public class WVMSCommonTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wvmsb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void TUtil_RoundTripAndMissingFile()
        {
            string file = Path.Combine(NewDir(), "resource.json");
            var dic = new Dictionary<string, string> { { "KEY", "Text" } };

            Assert.Null(TUtil<Dictionary<string, string>>.Load(false, file));
            Assert.True(TUtil<Dictionary<string, string>>.Save(false, file, dic, true));
            Assert.Equal("Text", TUtil<Dictionary<string, string>>.Load(false, file)["KEY"]);

            File.WriteAllText(file, "{ not json");
            Assert.Null(TUtil<Dictionary<string, string>>.Load(false, file));
            Assert.ThrowsAny<Exception>(() => TUtil<Dictionary<string, string>>.Load(true, file));
        }

        [Fact]
        public void AddLog1_WritesToTheFileOnlyWhenLogToFileIsSet()
        {
            string dir = Path.Combine(NewDir(), "Log");
            var log = new LemonInstance();
            log.LogWriter.InitLogPath(dir);

            log.AddLog1("not in the file");
            Assert.False(Directory.Exists(dir));

            log.LogToFile = true;
            log.AddLog1("in the file");
            string text = File.ReadAllText(Directory.GetFiles(dir).Single());
            Assert.Contains("in the file", text);
            Assert.DoesNotContain("not in the file", text);
        }

        [Fact]
        public void SerialPortManager_WritesBytesToTheStandInPort()
        {
            using (var pair = new SerialPair(90))
            {
                Assert.Contains(ComPort.GetSerialPortList(), p => p.PortName == pair.PortName);

                var manager = new SerialPortManager();
                manager.CurrentSerialSettings.PortName = pair.PortName;
                manager.CurrentSerialSettings.BaudRate = 115200;
                Assert.True(manager.StartListening(null));
                Assert.True(manager.IsOpen());

                manager.WriteBytes(new byte[] { 0x02, 0x30, 0x01, 0x03 });
                Assert.Equal(new byte[] { 0x02, 0x30, 0x01, 0x03 }, pair.Read(4));

                manager.StopListening();
                Assert.False(manager.IsOpen());
            }
        }

        [Fact]
        public void SerialPortManager_MissingPort_DoesNotOpen()
        {
            var manager = new SerialPortManager();
            manager.CurrentSerialSettings.PortName = "/dev/ttyUSB_missing";
            Assert.False(manager.StartListening(null));
            Assert.False(manager.IsOpen());
        }
    }
}
