/*
 * Watches one IPv4 address from a background thread, sending an ICMP echo every Delay milliseconds
 * (1000 by default) and raising PingReceived with the outcome of each try. The loop comes from
 * ThreadHelper: Start launches it, and it runs until Stop or Dispose clears the resume flag.
 * ExtractIPAddressFromUrl and Ping are static, so they can be used without a running loop.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

namespace WebControlLib
{
    public class PingUtil : ThreadHelper
    {
        public string Address { get; set; }
        public int    Delay { get; set; } = 1000;

        public class PingInfo
        {
            public System.DateTime RequestTime { get; set; }
            public System.DateTime ResponseTime { get; set; }

            public long RoundtripTime { get; set; }
            public bool Success { get; set; }
        }
        public event EventHandler<PingInfo> PingReceived;

        public void Init(string address, string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa")
        {
            Address = address;
        }

        override
        protected void OnThreadProc()
        {
            // The resume flag is read once per cycle, and Thread.Sleep does not wake on the wait
            // handle that Stop signals, so a stop takes effect only after the current ping and
            // pause have finished.
            while(IsResume())
            {
                PingInfo pingInfo = new PingInfo();
                pingInfo.RequestTime = DateTime.Now;
                long time = 0; 
                if (Ping(Address, ref time, "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa" ))
                {
                    pingInfo.ResponseTime = DateTime.Now;
                    pingInfo.RoundtripTime = time;
                    pingInfo.Success = true;

                    
                }
                else
                {
                    pingInfo.Success = false;
                }
                // Raised on this worker thread once per cycle, for failures as well as successes.
                // On failure, ResponseTime and RoundtripTime keep their default values.
                if(PingReceived!=null)
                {
                    PingReceived(this, pingInfo);
                }
                Thread.Sleep(Delay);
            }
        }

        public static string ExtractIPAddressFromUrl(string url)
        {
            // Regular expression to match an IP address
            System.Text.RegularExpressions.Regex ipRegex = new System.Text.RegularExpressions.Regex(@"\b(?:\d{1,3}\.){3}\d{1,3}\b");
            System.Text.RegularExpressions.MatchCollection matches = ipRegex.Matches(url);

            if (matches.Count > 0)
            {
                return matches[0].Value;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends one echo with a 120 ms timeout and fragmentation disabled. An address that
        /// IPAddress.Parse rejects, or any exception from Send, is caught and reported as false
        /// with time left at 0, and a reply with a non-success status also returns false.
        /// </summary>
        public static bool Ping(string address, ref long time, string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa")
        {
            time = 0;
            System.Net.NetworkInformation.Ping       ping  = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingOptions pingOptions  = new System.Net.NetworkInformation.PingOptions();
            pingOptions.DontFragment = true;
            byte[] bufferData   = Encoding.ASCII.GetBytes(data);
            int    pingTimeOut = 120;

            try
            {
                PingReply reply = ping.Send(System.Net.IPAddress.Parse(address), pingTimeOut, bufferData, pingOptions);
                if(reply.Status== IPStatus.Success)
                {
                    time = reply.RoundtripTime;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch 
            { }
            finally { ping.Dispose(); }
            return false;
        }

    }
}
