/*
 * Reads the SSID of the current Wi-Fi connection through the native WLAN API and returns an empty
 * string when there is none or any step fails. GetConnectedSsid opens a client handle, enumerates
 * interfaces and copies the native interface list into managed structs before freeing it. It then
 * queries the current-connection attributes of each connected interface and decodes the first
 * non-empty SSID. Native buffers are freed as soon as they are copied, and the handle is closed in
 * a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WVMSB
{
    public static class WifiHelper
    {
        #region Win32 API

        [DllImport("wlanapi.dll")]
        private static extern int WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        private static extern int WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        private static extern int WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        [DllImport("wlanapi.dll")]
        private static extern int WlanQueryInterface(
            IntPtr hClientHandle,
            ref Guid pInterfaceGuid,
            WLAN_INTF_OPCODE OpCode,
            IntPtr pReserved,
            out int pdwDataSize,
            out IntPtr ppData,
            out int pWlanOpcodeValueType);

        [DllImport("wlanapi.dll")]
        private static extern void WlanFreeMemory(IntPtr pMemory);

        [StructLayout(LayoutKind.Sequential)]
        private struct WLAN_INTERFACE_INFO_LIST
        {
            public int dwNumberOfItems;
            public int dwIndex;
            public WLAN_INTERFACE_INFO[] InterfaceInfo;

            /// <summary>
            /// Reads the native list field by field so the item count can size the managed array.
            /// The two 4-byte integers sit at offsets 0 and 4, and items start at offset 8, spaced
            /// by the managed size of WLAN_INTERFACE_INFO. For example, with size S, item 2 is read
            /// from ptr + 8 + 2S.
            /// </summary>
            public WLAN_INTERFACE_INFO_LIST(IntPtr ptr)
            {
                dwNumberOfItems = Marshal.ReadInt32(ptr, 0);
                dwIndex = Marshal.ReadInt32(ptr, 4);

                InterfaceInfo = new WLAN_INTERFACE_INFO[dwNumberOfItems];
                IntPtr itemPtr = new IntPtr(ptr.ToInt64() + 8);
                int structSize = Marshal.SizeOf(typeof(WLAN_INTERFACE_INFO));

                for (int i = 0; i < dwNumberOfItems; i++)
                {
                    InterfaceInfo[i] = Marshal.PtrToStructure<WLAN_INTERFACE_INFO>(new IntPtr(itemPtr.ToInt64() + i * structSize));
                }
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;

            /// <summary>
            /// Inline fixed buffer of 256 characters, read as UTF-16 because of CharSet.Unicode on
            /// the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strInterfaceDescription;

            public WLAN_INTERFACE_STATE isState;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WLAN_CONNECTION_ATTRIBUTES
        {
            public WLAN_INTERFACE_STATE isState;
            public WLAN_CONNECTION_MODE wlanConnectionMode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strProfileName;

            public WLAN_ASSOCIATION_ATTRIBUTES wlanAssociationAttributes;
            public WLAN_SECURITY_ATTRIBUTES wlanSecurityAttributes;
        }

        private struct WLAN_ASSOCIATION_ATTRIBUTES
        {
            public DOT11_SSID dot11Ssid;
            // ... 기타 필드가 있지만 SSID만 필요함
        }

        private struct DOT11_SSID
        {
            public uint uSSIDLength;
            /// <summary>
            /// Fixed 32-byte inline buffer; only the first uSSIDLength bytes hold the name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ucSSID;
        }

        private struct WLAN_SECURITY_ATTRIBUTES
        {
            [MarshalAs(UnmanagedType.Bool)]
            public bool bSecurityEnabled;

            [MarshalAs(UnmanagedType.Bool)]
            public bool bOneXEnabled;

            public DOT11_AUTH_ALGORITHM dot11AuthAlgorithm;
            public DOT11_CIPHER_ALGORITHM dot11CipherAlgorithm;
        }

        private enum WLAN_INTF_OPCODE
        {
            wlan_intf_opcode_current_connection = 7
        }

        private enum WLAN_INTERFACE_STATE
        {
            wlan_interface_state_not_ready = 0,
            wlan_interface_state_connected = 1,
            wlan_interface_state_ad_hoc_network_formed = 2,
            wlan_interface_state_disconnecting = 3,
            wlan_interface_state_disconnected = 4,
            wlan_interface_state_associating = 5,
            wlan_interface_state_discovering = 6,
            wlan_interface_state_authenticating = 7
        }

        private enum WLAN_CONNECTION_MODE
        {
            wlan_connection_mode_profile = 0,
            wlan_connection_mode_temporary_profile = 1,
            wlan_connection_mode_discovery_secure = 2,
            wlan_connection_mode_discovery_unsecure = 3,
            wlan_connection_mode_auto = 4,
            wlan_connection_mode_invalid = 5
        }

        private enum DOT11_AUTH_ALGORITHM : uint
        {
            DOT11_AUTH_ALGO_80211_OPEN = 1,
            DOT11_AUTH_ALGO_80211_SHARED_KEY = 2,
            DOT11_AUTH_ALGO_WPA = 3,
            DOT11_AUTH_ALGO_WPA_PSK = 4,
            DOT11_AUTH_ALGO_WPA_NONE = 5,
            DOT11_AUTH_ALGO_RSNA = 6,
            DOT11_AUTH_ALGO_RSNA_PSK = 7
        }

        private enum DOT11_CIPHER_ALGORITHM : uint
        {
            DOT11_CIPHER_ALGO_NONE = 0x00,
            DOT11_CIPHER_ALGO_WEP40 = 0x01,
            DOT11_CIPHER_ALGO_TKIP = 0x02,
            DOT11_CIPHER_ALGO_CCMP = 0x04,
            DOT11_CIPHER_ALGO_WEP104 = 0x05,
            DOT11_CIPHER_ALGO_WPA_USE_GROUP = 0x100,
            DOT11_CIPHER_ALGO_RSN_USE_GROUP = 0x100,
            DOT11_CIPHER_ALGO_WEP = 0x101
        }

        #endregion

        public static string GetConnectedSsid()
        {
            IntPtr clientHandle = IntPtr.Zero;

            try
            {
                uint negotiatedVersion;
                // Any nonzero result counts as failure and gives an empty string.
                int result = WlanOpenHandle(2, IntPtr.Zero, out negotiatedVersion, out clientHandle);
                if (result != 0)
                    return string.Empty;

                IntPtr interfaceListPtr;
                result = WlanEnumInterfaces(clientHandle, IntPtr.Zero, out interfaceListPtr);
                if (result != 0)
                    return string.Empty;

                // Copying into managed structs first lets the native buffer be freed before the
                // loop uses the data.
                var interfaceList = new WLAN_INTERFACE_INFO_LIST(interfaceListPtr);
                WlanFreeMemory(interfaceListPtr);

                foreach (var item in interfaceList.InterfaceInfo)
                {
                    // Copied to a local because a foreach iteration variable cannot be passed by
                    // ref.
                    var info = item;
                    // Only interfaces in the connected state are queried, so a machine whose
                    // adapters are all disconnected gets an empty string.
                    if (info.isState != WLAN_INTERFACE_STATE.wlan_interface_state_connected)
                        continue;

                    IntPtr dataPtr;
                    int dataSize;
                    int opCodeValueType;
                    result = WlanQueryInterface(
                        clientHandle,
                        ref info.InterfaceGuid,
                        WLAN_INTF_OPCODE.wlan_intf_opcode_current_connection,
                        IntPtr.Zero,
                        out dataSize,
                        out dataPtr,
                        out opCodeValueType);

                    if (result != 0)
                        continue;

                    // The attributes are copied out before WlanFreeMemory releases the buffer the
                    // API allocated for them.
                    var connAttr = Marshal.PtrToStructure<WLAN_CONNECTION_ATTRIBUTES>(dataPtr);
                    WlanFreeMemory(dataPtr);

                    // A zero-length SSID falls through to the next connected interface, so the
                    // first non-empty one wins.
                    if (connAttr.wlanAssociationAttributes.dot11Ssid.uSSIDLength > 0)
                    {
                        var ssidArray = connAttr.wlanAssociationAttributes.dot11Ssid.ucSSID;
                        // Decodes only the used bytes; a length of 5, for example, reads bytes 0
                        // to 4 of the 32-byte buffer and ignores the rest.
                        return Encoding.UTF8.GetString(ssidArray, 0, (int)connAttr.wlanAssociationAttributes.dot11Ssid.uSSIDLength);
                    }
                }
            }
            catch
            {
                // ignore
            }
            finally
            {
                // Runs on every return path, including early failures, so any handle that was
                // opened is released.
                if (clientHandle != IntPtr.Zero)
                    WlanCloseHandle(clientHandle, IntPtr.Zero);
            }

            // Reached when no connected interface yields an SSID or when an exception was
            // swallowed.
            return string.Empty;
        }
    }
}
