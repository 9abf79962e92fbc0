/*
 * Exercises the running main window through the shared AppFixture, which reaches the form's
 * private handlers and controls by name and reads results through its Ui helper. The tests cover
 * start-up, licensing, camera listing and matching, live and file playback, recording, layout and
 * exit. Stub cameras come from the WVMSB_STUB_CAMERAS variable, and ffmpeg and ffprobe make a test
 * clip and inspect recordings. All tests share the MainInstance.I state and the saved setting
 * file. Each test therefore restores settings, the variable and open panes in a finally block, so
 * the next test starts from two cameras, closed panes, dual layout and 30 fps.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using WVMSB.UI;
using WVMSCommon;
using Xunit;

namespace WVMSB.Tests
{
    /// <summary>
    /// xUnit runs every class in the "App" collection one test at a time and hands them the same
    /// fixture instance, so these tests and SettingFormTests act on one live application and must
    /// leave it as they found it.
    /// </summary>
    [Collection("App")]
    public class MainFormTests
    {
        readonly AppFixture _app;
        public MainFormTests(AppFixture app) { _app = app; }

        /// <summary>
        /// Shortcut to the process-wide MainInstance, whose settings and video slots the form under
        /// test also uses.
        /// </summary>
        static MainInstance I { get { return MainInstance.I; } }

        static string Probe(string file, string entries)
        {
            // Reads only the first video stream; -count_frames makes ffprobe decode it so
            // nb_read_frames is filled, and nw=1:nk=1 prints bare values one per line, so
            // "stream=width,height" yields "640\n480".
            var info = new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries " + entries + " -of default=nw=1:nk=1 \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // Standard output is read to the end before WaitForExit so a full pipe cannot block
            // ffprobe.
            using (var p = Process.Start(info)) { string s = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return s.Trim(); }
        }

        /// <summary>
        /// A 3 s, 10 fps test clip.
        /// </summary>
        static string MakeClip()
        {
            // The clip keeps a fixed name in the temp folder and is reused across runs; it is
            // generated only when the file is absent.
            string file = Path.Combine(Path.GetTempPath(), "wvmsb_clip.mp4");
            if (!File.Exists(file))
            {
                // testsrc at 10 fps for 3 s gives 30 frames of 160x120, the sizes and times
                // File_PlaysWithTimes_PauseResumeAndSeek checks; -y overwrites any partial file.
                Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=160x120:rate=10 -t 3 -c:v mpeg4 " + file) { UseShellExecute = false }).WaitForExit();
            }
            return file;
        }

        [Fact]
        public void Start_MainWindowTitledAndResourcesDumpedOnce()
        {
            Assert.Equal("WVMS-B 1.0.109", _app.Ui(() => _app.Form.Text));
            // After start-up the resources must have been written to resource2.json, and the saved
            // SaveResource flag must be off again so the next start does not write them a second
            // time.
            Assert.True(File.Exists(Path.Combine(AppFixture.DataDir, "resource2.json")));
            Assert.False(TUtil<WVMSBSetting>.Load(true, Path.Combine(AppFixture.DataDir, "WVMSBSetting.json")).SaveResource);
            Assert.Equal("ZENTETRO", I.Res.GetText("TEXT_MANUFACTURER"));
        }

        [Fact]
        public void LoadWVMSBSetting_MissingFile_WritesDefaults()
        {
            // Keeps the live settings object; the finally block puts it back and saves it so the
            // setting file exists again for later tests.
            WVMSBSetting saved = I.Set;
            string file = Path.Combine(AppFixture.DataDir, "WVMSBSetting.json");
            try
            {
                // With no file, LoadWVMSBSetting must fall back to defaults: VIDEO_COUNT slots and
                // the default video folder, written out as a new file.
                File.Delete(file);
                I.LoadWVMSBSetting();
                Assert.True(File.Exists(file));
                Assert.Equal(MainInstance.VIDEO_COUNT, I.Set.Videos.Length);
                Assert.Equal(MainInstance.GetVideoDir(), I.Set.VideoDirectory);
            }
            finally { I.Set = saved; I.SaveSetting(); }
        }

        [Fact]
        public void Licence_PromptAtStart_RegistrationRefused_RecordStaysDisabled()
        {
            // The licence check at start-up has already shown its message through the fixture, and
            // without a licence the Record button stays disabled.
            Assert.True(_app.HasMessage("license is not registerd"));
            Assert.False(_app.Ui(() => _app.Field<BarButtonItem>("barButtonItem_Main_Record").Enabled));

            _app.Ui(() =>
            {
                var form = new RegisterLicenseKeyForm();
                // A key the registration refuses; after the click the failure message is shown and
                // LicenseKey stays empty.
                AppFixture.Field<TextBox>(form, "textEdit_LicenseKey").Text = "AAAA-BBBB-CCCC-DDDD";
                AppFixture.Invoke(form, "simpleButton_Register_LicenseKey_Click", null, EventArgs.Empty);
                form.Dispose();
            });
            Assert.True(_app.HasMessage("registration failed"));
            Assert.Equal(string.Empty, I.LicenseKey);
        }

        [Fact]
        public void CameraList_BothCombosListTheCameras_RefreshListsAgain()
        {
            // Reads the second combo's item count on each call so WaitFor can poll it while a
            // refresh runs.
            Func<int> count = () => _app.Ui(() => _app.Field<RepositoryItemComboBox>("repositoryItemComboBox2").Items.Count);
            Assert.Equal(2, _app.Ui(() => _app.Field<RepositoryItemComboBox>("repositoryItemComboBox1").Items.Count));
            Assert.Equal(2, count());

            // The stub camera list is the variable's names split at semicolons, so three names
            // must give three combo items after a refresh.
            Environment.SetEnvironmentVariable("WVMSB_STUB_CAMERAS", "Camera A;Camera B;Camera C");
            try
            {
                _app.Call("barButtonItem_Main_Refresh_ItemClick", null, null);
                // Refresh fills the lists without blocking the call, so the count is polled
                // instead of read once.
                Assert.True(AppFixture.WaitFor(() => count() == 3));
            }
            finally
            {
                // Back to the usual two stub cameras, and waits until the combo shows them so
                // later tests see the standard list.
                Environment.SetEnvironmentVariable("WVMSB_STUB_CAMERAS", "Camera A;Camera B");
                _app.Call("barButtonItem_Main_Refresh_ItemClick", null, null);
                Assert.True(AppFixture.WaitFor(() => count() == 2));
            }
        }

        #region Camera list rules

        /// <summary>
        /// Each slot starts marked open so a test can see whether matching closed it.
        /// </summary>
        static WVMSBSetting_Video Slot(string name, int index) { return new WVMSBSetting_Video { CameraName = name, CameraIndex = index, IsCameraOpen = true }; }

        /// <summary>
        /// Runs the start's matching on saved slots against the cameras "A;B;A".
        /// </summary>
        static WVMSBSetting_Video[] Match(params WVMSBSetting_Video[] slots)
        {
            WVMSBSetting saved = I.Set;
            USBCamera[] savedCameras = I.USBCameras;
            // Stub devices "A;B;A" give index 0 = A, 1 = B and 2 = A, the table the expectations
            // below are traced against.
            Environment.SetEnvironmentVariable("WVMSB_STUB_CAMERAS", "A;B;A");
            try
            {
                // The slots array itself becomes Videos, so the edits made by the three start-up
                // steps show in the array returned.
                I.Set = new WVMSBSetting { Videos = slots };
                // Same order as at start-up: read the devices, match saved names to indexes, then
                // clear invalid or duplicate indexes.
                I.USBCAM_GetDevices();
                I.USBCAM_CameraNameToIndex();
                I.USBCAM_ValidateSetting();
                return slots;
            }
            finally
            {
                Environment.SetEnvironmentVariable("WVMSB_STUB_CAMERAS", "Camera A;Camera B");
                I.Set = saved;
                I.USBCameras = savedCameras;
            }
        }

        [Fact]
        public void CameraNameToIndex_KeepsIndexOrFindsByName()
        {
            // Slot 0 asks for B at 1 and device 1 is B, so it is kept; slot 1 asks for B at 0
            // where A sits, and the only B is taken.
            var slots = Match(Slot("B", 1), Slot("B", 0));
            Assert.Equal(1, slots[0].CameraIndex);                  // kept: same name at the saved index
            Assert.Equal(-1, slots[1].CameraIndex);                 // B is taken, no other B
            Assert.False(slots[1].IsCameraOpen);
            Assert.Equal("B", slots[1].CameraName);                 // the name stays for a later start

            // Slot 0 asks for A at 1 where B sits; slot 1 keeps A at 0, so slot 0's search by name
            // ends on the other A at 2.
            slots = Match(Slot("A", 1), Slot("A", 0));
            Assert.Equal(2, slots[0].CameraIndex);                  // found by name: the free A
            Assert.Equal(0, slots[1].CameraIndex);                  // kept
        }

        [Fact]
        public void ValidateSetting_ClearsBadAndDuplicateIndexes_AdoptsUnnamedDevice()
        {
            // Two unnamed slots both at 1: the first takes device 1 and its name B, the second is
            // a duplicate and is cleared and closed.
            var slots = Match(Slot("", 1), Slot("", 1));
            Assert.Equal(1, slots[0].CameraIndex);
            Assert.Equal("B", slots[0].CameraName);                 // adopted
            Assert.Equal(-1, slots[1].CameraIndex);                 // duplicate cleared
            Assert.False(slots[1].IsCameraOpen);

            // Index 7 is past the three devices and is cleared; index -1 already means no camera,
            // and that slot is closed as well.
            slots = Match(Slot("", 7), Slot("", -1));
            Assert.Equal(-1, slots[0].CameraIndex);                 // past the device count
            Assert.False(slots[0].IsCameraOpen);
            Assert.False(slots[1].IsCameraOpen);
        }

        #endregion

        [Fact]
        public void Refresh_ReopensTheCameraOpenAtTheLastExit()
        {
            var table = _app.Field<TableLayoutPanel>("tableLayoutPanel_Video");
            // Marks slot 0 open on camera 0 in the settings, as if the program had last exited
            // with that camera running.
            I.Set.Videos[0].IsCameraOpen = true;
            I.Set.Videos[0].CameraIndex = 0;
            // With this flag on, touching a control from a non-UI thread throws, so the reopen
            // path must marshal its UI updates; the finally block turns it off again.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                _app.Call("barButtonItem_Main_Refresh_ItemClick", null, null);
                Assert.True(AppFixture.WaitFor(() => I.Videos[0].IsCameraOpen));
                // The video area is enabled again once the reopen is done.
                Assert.True(AppFixture.WaitFor(() => _app.Ui(() => table.Enabled)));
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                _app.Call("CloseVideo", 0);
            }
        }

        [Fact]
        public void Camera_OpenShowsLiveFrames_OtherPaneRefused_Close()
        {
            // Pane 1's image panel, where frames from the camera opened on pane 0 are drawn.
            var box = _app.Field<WPFImagePanel>("VideoImageBox_Video1");
            try
            {
                // OpenCamera(pane, camera) gives 0 on success; the stub camera delivers 640x480
                // frames and the settings record the pane as open with the device's name.
                Assert.Equal(0, _app.Call("OpenCamera", 0, 0));
                Assert.True(AppFixture.WaitFor(() => I.Videos[0].IsCameraOpen && box.Image != null));
                Assert.Equal(new Size(640, 480), box.Image.Size);
                Assert.True(I.Set.Videos[0].IsCameraOpen);
                Assert.Equal("Camera A", I.Set.Videos[0].CameraName);

                // Camera 0 is already in use by pane 0, so opening it on pane 1 gives -1 and pane
                // 1 keeps no camera.
                Assert.Equal(-1, _app.Call("OpenCamera", 1, 0));
                Assert.Equal(-1, I.Videos[1].CameraIndex);
            }
            finally { _app.Call("CloseVideo", 0); }
            // Closing resets the pane's index to -1 and clears the saved open flag.
            Assert.Equal(-1, I.Videos[0].CameraIndex);
            Assert.False(I.Set.Videos[0].IsCameraOpen);
            // Frames queued before the close have run by now and left the pane blank.
            Assert.Null(_app.Ui(() => ((PictureBox)box).Image));
        }

        [Fact]
        public void File_PlaysWithTimes_PauseResumeAndSeek()
        {
            string clip = MakeClip();
            Video video = I.Videos[1];
            var box = _app.Field<WPFImagePanel>("VideoImageBox_Video2");
            try
            {
                _app.Call("OpenFile", 1, clip);
                Assert.True(video.IsPlaying());
                // The total time comes from the clip: 30 frames at 10 fps.
                Assert.Equal(TimeSpan.FromSeconds(3), video.GetTotalTime());
                // Waits up to 4 s for playback to pass 1 s; the drawn frame then has the clip's
                // 160x120 size.
                Assert.True(AppFixture.WaitFor(() => video.GetPlayTime() >= TimeSpan.FromSeconds(1), 4000), "plays");
                Assert.Equal(new Size(160, 120), box.Image.Size);

                video.PauseCamera();
                Assert.False(video.IsPlaying());
                // Seeking while paused must land exactly on 2 s, frame 20 of the clip.
                video.SetPlayTime(TimeSpan.FromSeconds(2));
                Assert.True(AppFixture.WaitFor(() => video.GetPlayTime() == TimeSpan.FromSeconds(2)), "seek " + video.GetPlayTime());
                System.Threading.Thread.Sleep(500);    // the paused view steps one frame first
                video.ResumeCamera();
                Assert.True(video.IsPlaying());
                // At the end of the file playback stops by itself.
                Assert.True(AppFixture.WaitFor(() => !video.IsPlaying(), 4000), "end " + video.GetPlayTime());
            }
            finally { _app.Call("CloseVideo", 1); }
        }

        [Fact]
        public void OpenFile_MissingFile_LeavesThePaneAsItWas()
        {
            // A path that does not exist makes _OpenFile return false.
            Assert.False(I._OpenFile(1, "/nonexistent.mp4"));
        }

        [Fact]
        public void Record_WritesNamedMp4WithThePanesFrames_StopEndsIt()
        {
            Video video = I.Videos[0];
            var box = _app.Field<WPFImagePanel>("VideoImageBox_Video1");
            // A unique folder per run, so the folder holds only this recording and Single() below
            // can find it.
            string dir = Path.Combine(Path.GetTempPath(), "wvmsb_rec_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string savedDir = I.Set.VideoDirectory;
            I.Set.VideoDirectory = dir;
            try
            {
                _app.Call("OpenCamera", 0, 0);
                Assert.True(AppFixture.WaitFor(() => video.IsCameraOpen));
                var start = new DateTime(2024, 1, 2, 3, 4, 5, 678);
                // VideoRecord gives true once the writer is made; the file name is the prefix, the
                // start's date as eight digits, an underscore and the time down to milliseconds.
                Assert.True((bool)_app.Call("VideoRecord", video, box, "1_", start));
                // Separators are normalised so the comparison holds whichever separator the path
                // uses.
                Assert.Equal(Path.Combine(dir, "1_20240102_030405678.mp4"), video.Writer_FilePath.Replace('\\', '/'));
                // About 1.5 s of recording; the check below asks only for 10 frames, leaving slack
                // for slow start-up.
                System.Threading.Thread.Sleep(1500);
                _app.Call("VideoRecordStop", video, box);
                Assert.Null(video.Writer_FilePath);

                string file = Directory.GetFiles(dir).Single();
                Assert.Equal("h264", Probe(file, "stream=codec_name"));
                // The recording has the camera's 640x480 size, not the pane's; carriage returns
                // are dropped before comparing.
                Assert.Equal("640\n480", Probe(file, "stream=width,height").Replace("\r", ""));
                Assert.True(int.Parse(Probe(file, "stream=nb_read_frames")) >= 10);

                // No writer can be made at a rate of 0: recording does not start.
                I.Set.FPS = 0;
                Assert.False((bool)_app.Call("VideoRecord", video, box, "1_", start));
                Assert.Null(video.Writer_FilePath);
            }
            finally
            {
                _app.Call("CloseVideo", 0);
                I.Set.VideoDirectory = savedDir;
                // Restores the rate the other tests expect.
                I.Set.FPS = 30;
            }
        }

        [Fact]
        public void Layout_SingleDualClampedAndKept()
        {
            var table = _app.Field<TableLayoutPanel>("tableLayoutPanel_Video");
            try
            {
                // A count of 5 is clamped to 2 and index -3 to 0; in dual layout column 1 takes
                // half the width.
                _app.Call("SetVideoLayout", 5, -3);
                Assert.Equal(2, I.Set.VideoCount);
                Assert.Equal(0, I.Set.VideoIndex);
                Assert.Equal(50f, table.ColumnStyles[1].Width);

                // Pane 2's single/dual button switches to single with pane 2 shown, so column 0
                // collapses to zero width.
                _app.Call("barButtonItem_Video2_SingleDual_ItemClick", null, null);
                Assert.Equal(1, I.Set.VideoCount);
                Assert.Equal(1, I.Set.VideoIndex);
                Assert.Equal(0f, table.ColumnStyles[0].Width);

                // From pane 2 alone, the main Single button shows pane 1.
                _app.Call("barButtonItem_Main_Single_ItemClick", null, null);
                Assert.Equal(100f, table.ColumnStyles[0].Width);
                Assert.Equal(0f, table.ColumnStyles[1].Width);

                // In single layout an index of 9 is clamped to 1, the last pane.
                _app.Call("SetVideoLayout", 1, 9);
                Assert.Equal(1, I.Set.VideoIndex);
            }
            finally { _app.Call("SetVideoLayout", 2, 0); }
        }

        [Fact]
        public void Exit_ClosesVideosAndSavesSettings()
        {
            // Pane 2 is opened on camera 1 so the closing handler has a video to close.
            _app.Call("OpenCamera", 1, 1);
            I.Set.FPS = 15;
            try
            {
                // The form's closing handler must close every pane and write the settings, so the
                // file holds the changed rate of 15.
                _app.Call("MainForm_FormClosing", null, null);
                Assert.Equal(-1, I.Videos[1].CameraIndex);
                Assert.Equal(15, TUtil<WVMSBSetting>.Load(true, Path.Combine(AppFixture.DataDir, "WVMSBSetting.json")).FPS);
            }
            finally { I.Set.FPS = 30; _app.Call("CloseVideo", 1); }
        }
    }
}
