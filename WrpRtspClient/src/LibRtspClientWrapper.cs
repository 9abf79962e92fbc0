/*
 * Declares the P/Invoke entry points of the native LibRtspClient.dll, all cdecl, plus the
 * DeviceInfo layout and the callback that the ONVIF calls use. Players are identified by the int
 * that CreateRtspPlayer returns, which the other player calls take as nHandle. ONVIF clients and
 * the PTZ and SetUser calls are addressed by a caller-chosen nID instead. Device details come back
 * asynchronously through GETDEVINFO_CALLBACK as a pointer to native DeviceInfo memory.
 */
using System;
using System.Runtime.InteropServices;

namespace WrpRtspClient
{
    public class LibRtspClientWrapper
    {
        /// <summary>
        /// Sequential layout keeps declared order, so the native block is three 300-byte buffers
        /// around three 4-byte ints: offsets 0, 300, 304, 308, 312, 612, 912, totalling 1212 bytes
        /// with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DeviceInfo
        {
            /// <summary>
            /// ByValArray copies exactly 300 bytes inline; the text stays raw bytes, so the reader
            /// decodes it and finds where it ends.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public byte[] m_strStreamUri;

            public int m_nWidth;
            public int m_nHeight;
            public int m_nPtzEnalbe;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public byte[] m_strManufacturer;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public byte[] m_strModel;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public byte[] m_strFirmwareVersion;
        }

        /// <summary>
        /// pDeviceInfo points into native memory; copy it out with
        /// Marshal.PtrToStructure&lt;DeviceInfo&gt; to read the fields.
        /// </summary>
        public delegate void GETDEVINFO_CALLBACK(int nID, IntPtr pDeviceInfo);

        private const string WrapperFilePath = "LibRtspClient.dll";

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitRtspPlayer();

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ExitRtspPlayer();

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateRtspPlayer(IntPtr hWndParent);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyRtspPlayer(int nHandle);

        /// <summary>
        /// A byte[] is passed as a pointer to its first element whatever the CharSet, so callers
        /// encode the strings themselves.
        /// </summary>
        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PlayRtspPlayer(int nHandle, byte[] szUrl, byte[] szID, byte[] szPassword);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopRtspPlayer(int nHandle);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitOnvifClient();

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ExitOnvifClient();

        /// <summary>
        /// The delegate is marshalled to a function pointer; managed code must keep a reference for
        /// as long as native code may call it, since the marshaller does not keep it alive.
        /// </summary>
        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetOnvifClient(int nID, byte[] szIP, int nPort, byte[] szUsername, byte[] szPassword, byte[] szUrl, GETDEVINFO_CALLBACK pGetDevInfoCallback);

        /// <summary>
        /// The bool result is marshalled as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveOnvifClient(int nID);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RemoveAllOnvifClients();

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PTZMove(int nID, int nPan, int nTilt);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PTZZoom(int nID, int nZoom);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PTZStop(int nID);

        [DllImport(WrapperFilePath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetUser(int nID, byte[] szUsername, byte[] szPassword);
    }
}
