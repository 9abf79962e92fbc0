/*
 * Pairs a Wi-Fi SSID with its ManagedNativeWifi AvailableNetworkPack; ToString returns the SSID,
 * so lists show network names.
 */
using ManagedNativeWifi;

namespace WVMSB
{
    public class WeldNetwork
    {
        public string SSID;
        public AvailableNetworkPack network;

        public WeldNetwork(string ssid, AvailableNetworkPack _network)
        {
            SSID = ssid;
            network = _network;
        }

        public override string ToString()
        {
            return SSID;
        }
    }
}
