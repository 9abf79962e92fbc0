// Stand-in for ManagedNativeWifi (not served here; Wi-Fi is a device). One wireless interface
// sees the networks named in the setting WVMSB_STUB_WIFI, separated by ';' (none when unset), and
// remembers the one joined.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagedNativeWifi
{
    public enum BssType { None = 0, Infrastructure = 1, Independent = 2, Any = 3 }

    public class InterfaceInfo
    {
        internal InterfaceInfo(Guid id) { Id = id; }
        public Guid Id { get; private set; }
    }

    public class NetworkIdentifier
    {
        internal NetworkIdentifier(string text) { _text = text; }
        readonly string _text;
        public override string ToString() { return _text; }
    }

    public class AvailableNetworkPack
    {
        internal AvailableNetworkPack(InterfaceInfo interfaceInfo, string ssid)
        {
            Interface = interfaceInfo;
            Ssid = new NetworkIdentifier(ssid);
            BssType = BssType.Infrastructure;
            ProfileName = ssid;
        }
        public InterfaceInfo Interface { get; private set; }
        public NetworkIdentifier Ssid { get; private set; }
        public BssType BssType { get; private set; }
        public string ProfileName { get; private set; }
    }

    public static class NativeWifi
    {
        static readonly InterfaceInfo _interface = new InterfaceInfo(new Guid("5d4d0a8e-0000-4000-8000-000000000001"));
        static string _connected;

        public static IEnumerable<AvailableNetworkPack> EnumerateAvailableNetworks()
        {
            string setting = Environment.GetEnvironmentVariable("WVMSB_STUB_WIFI") ?? "";
            return setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                          .Select(ssid => new AvailableNetworkPack(_interface, ssid.Trim())).ToList();
        }

        /// <summary>
        /// Joins the network whose profile name is given, when it is in range.
        /// </summary>
        public static bool ConnectNetwork(Guid interfaceId, string profileName, BssType bssType)
        {
            if (interfaceId != _interface.Id || !EnumerateAvailableNetworks().Any(n => n.ProfileName == profileName)) return false;
            _connected = profileName;
            return true;
        }

        public static IEnumerable<NetworkIdentifier> EnumerateConnectedNetworkSsids()
        {
            return _connected == null ? new NetworkIdentifier[0] : new[] { new NetworkIdentifier(_connected) };
        }
    }
}
