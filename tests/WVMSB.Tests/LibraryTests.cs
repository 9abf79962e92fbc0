using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using WebControlLib;
using WrpRtspClient;
using WVMSResourceCommon;
using Xunit;

namespace WVMSB.Tests
{
    public class LibraryTests
    {
        #region PingUtil

        [Fact]
        public void ExtractIPAddressFromUrl_FindsTheAddressOrSaysNone()
        {
            Assert.Equal("127.0.0.1", PingUtil.ExtractIPAddressFromUrl("http://127.0.0.1:8080/index.html"));
            // A host name with no numeric address yields an empty string, not null.
            Assert.Equal("", PingUtil.ExtractIPAddressFromUrl("http://camera.local/"));
        }

        [Fact]
        public void PingUtil_PingsOnABackgroundThread()
        {
            // The thread is read from ThreadHelper's private m_thread field, so the cast and
            // GetValue only work while PingUtil derives from ThreadHelper.
            var ping = new PingUtil();
            ping.Init("127.0.0.1");
            ping.Start();
            // Stop sits in finally so the ping thread ends even when the assertion fails.
            try
            {
                // A background thread does not keep the program running after its window closes.
                Assert.True(((Thread)typeof(ThreadHelper).GetField("m_thread", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ping)).IsBackground);
            }
            finally { ping.Stop(); }
        }

        #endregion

        #region EVRETIACameraWebManager

        [Fact]
        public void ConnectDisconnect_RaisesConnectionChangedOnlyOnAChange()
        {
            var manager = new EVRETIACameraWebManager();
            var changes = new List<bool>();
            manager.ConnectionChanged += (s, e) => changes.Add(e);

            // Without a loaded camera page the state stays disconnected, so no change is raised.
            manager.Connect("http://127.0.0.1/");
            // Gives a connection attempt started by the first call time to raise an event before
            // the second call and Disconnect.
            Thread.Sleep(300);
            manager.Connect("http://127.0.0.1/");
            manager.Disconnect();

            Assert.Empty(changes);
            Assert.False(manager.IsConnected());
        }

        #endregion

        [Fact]
        public void LoadWVMSResProvider_FolderWithoutPlugin_GivesNull()
        {
            // A fresh GUID-named temp folder is empty, so no file can match the plugin pattern.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Assert.Null(WVMSResProviderBase.LoadWVMSResProvider(dir, "WVMSResource_*.dll"));
            // A folder that does not exist also gives null rather than throwing.
            Assert.Null(WVMSResProviderBase.LoadWVMSResProvider(Path.Combine(dir, "missing"), "WVMSResource_*.dll"));
        }

        #region LibRtspClientWrapper through the native stand-in

        [DllImport("libLibRtspClient.so")]
        internal static extern int GetRtspPlayerState(int nHandle, StringBuilder szUrl, int nSize);

        /// <summary>
        /// Native functions take C strings, so each argument gets a terminating NUL; characters
        /// outside ASCII become '?'.
        /// </summary>
        static byte[] Z(string s) => Encoding.ASCII.GetBytes(s + "\0");

        [Fact]
        public void OnvifClient_CallbackGetsDeviceInfo_PtzForKnownId()
        {
            int calledId = -1;
            string uri = null;
            LibRtspClientWrapper.GETDEVINFO_CALLBACK callback = (id, p) =>
            {
                calledId = id;
                var info = Marshal.PtrToStructure<LibRtspClientWrapper.DeviceInfo>(p);
                // m_strStreamUri is a fixed byte buffer, so the NULs after the text are trimmed
                // off.
                uri = Encoding.ASCII.GetString(info.m_strStreamUri).TrimEnd('\0');
            };

            LibRtspClientWrapper.InitOnvifClient();
            LibRtspClientWrapper.SetOnvifClient(7, Z("127.0.0.1"), 80, Z("admin"), Z("pw"), Z("rtsp://127.0.0.1/onvif"), callback);
            // Checked straight after the call, so the callback must run synchronously inside
            // SetOnvifClient.
            Assert.Equal(7, calledId);
            Assert.Equal("rtsp://127.0.0.1/onvif", uri);

            LibRtspClientWrapper.PTZMove(7, 1, -1);
            LibRtspClientWrapper.PTZStop(7);
            Assert.True(LibRtspClientWrapper.SetUser(7, Z("user"), Z("pw2")));
            Assert.True(LibRtspClientWrapper.RemoveOnvifClient(7));
            // Once client 7 is removed, calls for that id report failure.
            Assert.False(LibRtspClientWrapper.SetUser(7, Z("user"), Z("pw2")));
            LibRtspClientWrapper.ExitOnvifClient();
            // Keeps the delegate alive until here, because the native side holds only a function
            // pointer and a collected delegate would leave it dangling.
            GC.KeepAlive(callback);
        }

        #endregion
    }
}
