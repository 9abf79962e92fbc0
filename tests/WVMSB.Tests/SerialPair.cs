using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace WVMSB.Tests
{
    /// <summary>
    /// The serial device's stand-in: a socat pseudo-terminal pair, one end linked as a /dev/ttyUSB
    /// name that the port listing shows, the other end read by the test.
    /// </summary>
    public sealed class SerialPair : IDisposable
    {
        public readonly string PortName;
        public readonly string PeerName;
        readonly Process _socat;

        public SerialPair(int number = 90)
        {
            PortName = "/dev/ttyUSB" + number;
            PeerName = Path.Combine(Path.GetTempPath(), "wvmsb_tty_peer" + number);
            _socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={PeerName}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(PortName) && File.Exists(PeerName)); i++) Thread.Sleep(50);
        }

        /// <summary>
        /// Reads count bytes from the peer end, or what arrived before the timeout.
        /// </summary>
        public byte[] Read(int count, int timeoutMs = 3000)
        {
            using (var peer = new FileStream(PeerName, FileMode.Open, FileAccess.Read))
            {
                var buffer = new byte[count];
                int read = 0;
                var task = System.Threading.Tasks.Task.Run(() =>
                {
                    while (read < count) { int n = peer.Read(buffer, read, count - read); if (n <= 0) break; read += n; }
                });
                task.Wait(timeoutMs);
                Array.Resize(ref buffer, read);
                return buffer;
            }
        }

        public void Dispose()
        {
            try { _socat.Kill(); _socat.WaitForExit(2000); } catch { }
            File.Delete(PortName);
            File.Delete(PeerName);
        }
    }
}
