/*
 * Tests the settings window and the device setting forms, sharing the running application with
 * MainFormTests through the "App" collection. The settings window is built, edited and confirmed
 * on the UI side, and the result is read from its Dirty flag, the live settings and the saved
 * file. The serial form talks to a socat pair whose far end the test reads back. The Wi-Fi form
 * uses the stub network list, and the RTSP form is checked through the native player's state call.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ManagedNativeWifi;
using WVMSCommon;
using Xunit;

namespace WVMSB.Tests
{
    /// <summary>
    /// Same collection as MainFormTests, so these tests never run alongside them and see the same
    /// settings.
    /// </summary>
    [Collection("App")]
    public class SettingFormTests
    {
        readonly AppFixture _app;
        public SettingFormTests(AppFixture app) { _app = app; }

        static MainInstance I { get { return MainInstance.I; } }

        #region Settings window

        /// <summary>
        /// Opens the Settings window, lets change edit it, then presses the button; gives Dirty.
        /// </summary>
        bool RunSettings(Action<WVMSBSettingForm> change, string button)
        {
            // Builds, shows and drives the form inside the fixture's Ui helper, and returns the
            // form's Dirty flag once the button handler has run.
            return _app.Ui(() =>
            {
                var form = new WVMSBSettingForm();
                form.Show();
                change(form);
                AppFixture.Invoke(form, button, null, EventArgs.Empty);
                return form.Dirty;
            });
        }

        static void SelectMode(WVMSBSettingForm form, string mode)
        {
            var combo = AppFixture.Field<ComboBoxEdit>(form, "comboBoxEdit_CameraMode");
            // Picks the combo item whose text matches exactly; First throws if the mode is not
            // listed, which fails the test.
            combo.SelectedItem = combo.Properties.Items.Cast<object>().First(item => item.ToString() == mode);
        }

        [Fact]
        public void Settings_OkWithChangedMode_SetsDirtyAndTheMode()
        {
            try
            {
                // OK after a new mode marks the window dirty, copies width, height and rate into
                // the settings and saves the file.
                Assert.True(RunSettings(form => SelectMode(form, "1280 x 720 @ 30"), "simpleButton_OK_Click"));
                Assert.Equal(1280, I.Set.CameraWidth);
                Assert.Equal(720, I.Set.CameraHeight);
                Assert.Equal(30, I.Set.FPS);
                Assert.Equal(1280, TUtil<WVMSBSetting>.Load(true, AppFixture.DataDir + "/WVMSBSetting.json").CameraWidth);
            }
            finally { I.Set.CameraWidth = 640; I.Set.CameraHeight = 480; I.SaveSetting(); }
        }

        [Fact]
        public void Settings_OkUnchanged_NotDirty_CancelChangesNothing()
        {
            Assert.False(RunSettings(form => { }, "simpleButton_OK_Click"));

            // Cancel after a mode change and a ticked log box reports no change, and the settings
            // keep 30 fps with file logging off.
            Assert.False(RunSettings(form =>
            {
                SelectMode(form, "640 x 480 @ 15");
                AppFixture.Field<CheckBox>(form, "checkBox_LogToFile").Checked = true;
            }, "simpleButton_Cancel_Click"));
            Assert.Equal(30, I.Set.FPS);
            Assert.False(I.Set.LogToFile);
        }

        #endregion

        [Fact]
        public void EVRETIA200_ConnectsAtTheSavedPort_ButtonsAndKeysSendFrames()
        {
            // Its own pair number keeps this port's name apart from other pairs.
            using (var pair = new SerialPair(92))
            {
                // With the port saved on slot 0, the form must preselect it in its port list.
                I.Set.Videos[0].ComPort = pair.PortName;
                _app.Call("ShowSettingForm", "EVRETIA200", I.Set.Videos[0]);
                // The main form keeps the open serial setting form in this field until the form
                // closes.
                EVRETIA200SettingForm form = _app.Form.settingForm_200;
                try
                {
                    var up = new KeyEventArgs(Keys.Up);
                    var space = new KeyEventArgs(Keys.Space);
                    _app.Ui(() =>
                    {
                        Assert.Equal(pair.PortName, AppFixture.Field<ComboBoxEdit>(form, "comboBoxEdit_COM_Port").SelectedItem.ToString());
                        AppFixture.Invoke(form, "simpleButton_Connect_Click", null, EventArgs.Empty);
                        Assert.True(form.SerialPortManager.IsOpen());
                        AppFixture.Invoke(form, "EVRETIA200SettingForm_KeyDown", null, up);
                        AppFixture.Invoke(form, "EVRETIA200SettingForm_KeyDown", null, space);
                        AppFixture.Invoke(form, "simpleButton_Exit_Click", null, EventArgs.Empty);
                    });
                    // The focused button or port list does not act on the key as well.
                    Assert.True(up.Handled && space.Handled);
                    // The exact twelve bytes, in order, that the two keys and the exit button must
                    // have sent down the port.
                    Assert.Equal(new byte[] { 2, 0x30, 1, 3, 2, 0x30, 0x10, 3, 2, 0x30, 0x20, 3 }, pair.Read(12));
                }
                finally { _app.Ui(() => form.Close()); }
                // Closing the form clears the main form's reference and closes its serial port.
                Assert.Null(_app.Form.settingForm_200);
                Assert.False(form.SerialPortManager.IsOpen());
            }
        }

        [Fact]
        public void EVRETIA400_WifiListAndJoin_ConnectPingsAndNavigates_CloseClears()
        {
            _app.Call("ShowSettingForm", "EVRETIA400", I.Set.Videos[1]);
            EVRETIA400SettingForm form = _app.Form.settingForm_400;
            try
            {
                _app.Ui(() =>
                {
                    var list = AppFixture.Field<ListBox>(form, "listBox_Wifi");
                    // The stub Wi-Fi list shows two networks; joining the first makes it the one
                    // connected network.
                    Assert.Equal(new[] { "EVRETIA400_CAM", "Office" }, list.Items.Cast<object>().Select(i => i.ToString()));
                    list.SelectedIndex = 0;
                    AppFixture.Invoke(form, "simpleButton_WifiConnect_Click", null, EventArgs.Empty);

                    // The connect address points at the local machine, so the ping outcome does
                    // not depend on the network.
                    AppFixture.Field<TextEdit>(form, "textEdit_Url").Text = "http://127.0.0.1:9/";
                    AppFixture.Invoke(form, "simpleButton_Connect_Click", null, EventArgs.Empty);
                });
                Assert.Equal("EVRETIA400_CAM", NativeWifi.EnumerateConnectedNetworkSsids().Single().ToString());

                // A waiting window shown and hidden from another thread does not stay open.
                WebProgressForm.ShowProgress(form);
                WebProgressForm.HideProgress();
                System.Threading.Thread.Sleep(500);
                Assert.DoesNotContain(_app.Ui(() => Application.OpenForms.Cast<Form>().ToList()), f => f is WebProgressForm);
                // The ping answered, so the page was asked for (Mono's browser loads no page and
                // raises no navigation events).
                Assert.True(AppFixture.WaitFor(() => form.CameraWebManager.WebBrowserUtil.IsTryConnect(), 5000));
            }
            finally { _app.Ui(() => form.Close()); }
            // Closing clears the main form's reference to the Wi-Fi camera form.
            Assert.Null(_app.Form.settingForm_400);
        }

        [Fact]
        public void RtspVideo_PlaysTheUrlOnTheNativePlayer_CloseDestroysIt()
        {
            // Buffer the native player copies its URL into; its capacity is passed as the size
            // limit.
            var url = new StringBuilder(300);
            int handle = _app.Ui(() =>
            {
                var form = new RtspVideoForm { URL = "rtsp://127.0.0.1:8554/live", ID = "admin", Password = "pw" };
                form.Show();
                // The form's native player handle: state 1 while the form is open, with the played
                // URL copied out; after Close the same handle gives -1.
                int h = AppFixture.Field<int>(form, "m_nHandle");
                Assert.Equal(1, LibraryTests.GetRtspPlayerState(h, url, url.Capacity));
                form.Close();
                return h;
            });
            Assert.Equal("rtsp://127.0.0.1:8554/live", url.ToString());
            Assert.Equal(-1, LibraryTests.GetRtspPlayerState(handle, url, url.Capacity));
        }
    }
}
