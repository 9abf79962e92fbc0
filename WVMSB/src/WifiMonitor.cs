/*
 * Polls the network adapters on a background thread and raises OnConnected or OnDisconnected when
 * the Wi-Fi state flips. Start records the current state as a baseline, remembers the SSID if
 * already connected and launches the loop. Stop clears the running flag and waits for the loop.
 * ReconnectWifi asks netsh to join the SSID remembered at Start. Events fire on the monitor
 * thread, so UI handlers must marshal back themselves.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Threading;

namespace WVMSB
{
    public class WifiMonitor : IDisposable
    {
        public event Action OnConnected;
        public event Action OnDisconnected;
        public bool wifiConnectedOnStart = false;

        private Thread _monitorThread;
        private bool _running;
        private bool _lastConnected;
        private int _checkIntervalMs;
        private string _ssid;

        public WifiMonitor(int checkIntervalMs = 2000)
        {
            _checkIntervalMs = checkIntervalMs;
        }

        public void Start()
        {
            if (_running)
                return;

            _running = true;

            // Seeding the baseline here keeps the first poll from raising an event for a state
            // that already held at Start.
            _lastConnected = IsWifiConnected();

            if (IsWifiConnected())
            {
                wifiConnectedOnStart = true;
                _ssid = WifiHelper.GetConnectedSsid();
            }

            _monitorThread = new Thread(MonitorLoop) { IsBackground = true };
            _monitorThread.Start();
        }

        public void Stop()
        {
            _running = false;
            // Join can block for about one check interval while the loop finishes its Sleep.
            _monitorThread?.Join();
        }

        private void MonitorLoop()
        {
            while (_running)
            {
                bool connected = IsWifiConnected();

                if (connected != _lastConnected)
                {
                    if (connected)
                        OnConnected?.Invoke();
                    else
                        OnDisconnected?.Invoke();

                    _lastConnected = connected;
                }

                Thread.Sleep(_checkIntervalMs);
            }
        }

        public bool IsWifiConnected()
        {
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Any wireless adapter that is up counts as connected.
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 &&
                    nic.OperationalStatus == OperationalStatus.Up)
                {
                    return true;
                }
            }

            return false;
        }

        public void ReconnectWifi()
        {
            // Skips when no SSID was captured at Start, and rejects a double quote because the
            // name is wrapped in quotes on the command line.
            if (string.IsNullOrEmpty(_ssid) || _ssid.Contains("\"")) return;

            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = "netsh",
                    Arguments = $"wlan connect name=\"{_ssid}\"",
                    CreateNoWindow = true,
                    UseShellExecute = false,
                };

                Process.Start(psi)?.Dispose();
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
