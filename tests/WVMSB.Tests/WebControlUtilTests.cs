/*
 * Drives WebControlUtil against a stub camera page served by a separate process, through a stub
 * Edge driver and headless Chromium. xUnit builds a new instance per test, so each test gets its
 * own page process on a free port, killed again in Dispose. The tests read, change and submit
 * select options, reopen the page to see the values persisted, and check that failures land in
 * LastError.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using WebControlLib;
using Xunit;

namespace WVMSB.Tests
{
    /// <summary>
    /// WebControlUtil against the camera page's stand-in, through the Edge driver's stand-in
    /// (Selenium finds it by the setting SE_EDGEDRIVER) and headless Chromium.
    /// </summary>
    public sealed class WebControlUtilTests : IDisposable
    {
        readonly Process _page;
        readonly string _address;

        public WebControlUtilTests()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "WVMSB.sln"))) root = Path.GetDirectoryName(root);
            Environment.SetEnvironmentVariable("SE_EDGEDRIVER", Path.Combine(root, "stubs/EdgeDriver/msedgedriver"));

            // Binding to port 0 makes the system choose a free port; the listener is stopped at
            // once so the page process can take that port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _address = "127.0.0.1:" + port;
            _page = Process.Start(new ProcessStartInfo("mono", Path.Combine(root, "stubs/CameraPage/bin/Debug/net48/CameraPage.exe") + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the page process prints its first line, so no test connects before the
            // page is listening.
            _page.StandardOutput.ReadLine();
        }

        [Fact]
        public void OpenUrl_ReadSetSubmit_NewValueReadBackAfterReopening()
        {
            var web = new WebControlUtil();
            try
            {
                // The first open passes host and port alone, the reopen a full http URL; both must
                // succeed, with LastError as the failure message.
                Assert.True(web.OpenUrl(_address), web.LastError);
                WebControlUtil.WebElement flip = web.FindElement("input-flip");
                Assert.Equal(new[] { "Disable", "Enable" }, web.GetSelectOptions(flip));
                Assert.Equal("Disable", web.GetSelectedOption(flip));

                web.SetSelectOption(flip, "Enable");
                web.SetSelectOption(web.FindElement("input-ctrg-sense"), "LEVEL7");
                Assert.Equal("Enable", web.GetSelectedOption(flip));
                // Submitting stores both new values, which the reopened page must show.
                web.Submit();

                Assert.True(web.OpenUrl("http://" + _address + "/"), web.LastError);
                Assert.Equal("Enable", web.GetSelectedOption(web.FindElement("input-flip")));
                Assert.Equal("LEVEL7", web.GetSelectedOption(web.FindElement("input-ctrg-sense")));

                // A missing option leaves the selection as it was and records the error.
                web.SetSelectOption(web.FindElement("input-showgrid"), "Sometimes");
                Assert.Equal("Disable", web.GetSelectedOption(web.FindElement("input-showgrid")));
                Assert.Contains("Sometimes", web.LastError);
            }
            finally { web.Close(); }
        }

        [Fact]
        public void FindElement_MissingId_GivesNullAndLastError()
        {
            var web = new WebControlUtil();
            try
            {
                Assert.True(web.OpenUrl(_address), web.LastError);
                // A missing id gives null with the driver's exception named in LastError, and
                // asking a null element for options gives an empty list.
                Assert.Null(web.FindElement("input-missing"));
                Assert.Contains("NoSuchElementException", web.LastError);
                Assert.Empty(web.GetSelectOptions(null));
            }
            finally { web.Close(); }
        }

        public void Dispose()
        {
            // Kill may throw if the page process has already ended; that is ignored.
            try { _page.Kill(); } catch (Exception) { }
        }
    }
}
