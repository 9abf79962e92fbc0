/*
 * Shows two video panes side by side, each with its own toolbar, plus a main toolbar that acts on
 * both, all driven through the shared MainInstance.I object. The constructor builds one image
 * panel per pane and restores the saved layout. Load starts the blink timer and runs a background
 * task that lists USB cameras, fills both camera combos and reopens cameras flagged open in
 * settings. Opening a camera or file subscribes the pane's handler to that Video's e_DisplayImage
 * event, so frames reach OnDisplayImage1 or OnDisplayImage2; closing unsubscribes and restores the
 * logo. Recording swaps a writer on the Video under Lock_Writer, and a non-empty Writer_FilePath
 * is what the timer and toolbar read as recording.
 */
using Emgu.Util;
using ZENTETROLic_Lib;
using WVMSB.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using WVMSCommon;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using WVMSB.Util;

namespace WVMSB
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Pane 0 always pairs with MainInstance.I.Videos[0] and pane 1 with Videos[1]; each panel
        /// sits inside panel_Video1 or panel_Video2.
        /// </summary>
        private WPFImagePanel VideoImageBox_Video1;
        private WPFImagePanel VideoImageBox_Video2;

        private bool videoRecord_Flash = false;
        /// <summary>
        /// Flipped on each timer tick while either video records, so the circle label on both panes
        /// turns on and off in turn.
        /// </summary>
        private bool videoRecord_FlashLabel = false;

        /// <summary>
        /// Filled in InitSkinCombo during Load; the Up and Down buttons step through it by index,
        /// so SetSkinIndex needs Load to have run first.
        /// </summary>
        private List<string> _lsSkinNames;
        /// <summary>
        /// Holds the last settings window opened for each model; ShowSettingForm closes the old one
        /// before making a new one, so at most one of each is open from here.
        /// </summary>
        public EVRETIA400SettingForm settingForm_400 = null;
        public EVRETIA200SettingForm settingForm_200 = null;

        /// <summary>
        /// Order matters: InitializeComponent must build the table before SetVideoLayout edits its
        /// column styles, and the panes must exist before any display handler can be attached.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Appends MainInstance's major and minor version and a fixed third part to the title
            // from the designer.
            this.Text += " " + MainInstance.MajorVersion + "." + MainInstance.MinorVersion + "." + "109";
            // KeyPreview lets the form get key presses before the focused child control, so F3
            // reaches MainForm_KeyDown wherever focus is.
            this.KeyPreview = true;

            // The saved count and index are clamped in SetVideoLayout and written back, so bad
            // saved values still give a valid layout.
            SetVideoLayout(MainInstance.I.Set.VideoCount, MainInstance.I.Set.VideoIndex);

            VideoImageBox_Video1 = CreateVideoImageBox(panel_Video1);
            VideoImageBox_Video2 = CreateVideoImageBox(panel_Video2);

            // Each Video gets Init once here; MainForm_FormClosing calls Close on each of them.
            for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
            {
                MainInstance.I.Videos[i].Init();
            }
        }


        /// <summary>
        /// Runs once the window handle exists, which the BeginInvoke calls made from here and from
        /// the camera task need.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            MainInstance.I.InitUI(this);
            InitSkinCombo();

            // The timer's 500 ms interval is set in the designer; its tick only acts while a video
            // records.
            timer_Main.Start();

            // Returns at once; enumeration and camera reopening run on a pool thread while Load
            // goes on.
            Task_USBCAM_Update();

            // BeginInvoke queues the license check to run after Load returns, instead of inside
            // it.
            this.BeginInvoke((Action)delegate
            {
                MainInstance.I.GetLicenseKey();

                // An empty key offers the modal registration form; the record buttons below are
                // then enabled from LicenseKey as it stands after that dialog closes.
                if (string.IsNullOrEmpty(MainInstance.I.LicenseKey))
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("The license is not registerd.\n Would you like to register it?", "License", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        RegisterLicenseKeyForm registerLicenseKeyForm = new RegisterLicenseKeyForm();
                        registerLicenseKeyForm.ShowDialog();
                    }
                }

                UpdateToolbar_SingleDual();
                EnableToolbar_Record(!string.IsNullOrEmpty(MainInstance.I.LicenseKey));
            });
        }
        /// <summary>
        /// Called from the background task, so the whole body is queued to the UI thread and the
        /// method returns before the combos are filled.
        /// </summary>
        private void UI_USBCAM_FillComboBox()
        {
            this.BeginInvoke((Action)delegate
            {
                RepositoryItemComboBox comboBoxItem1 = barEditItem_Video1_Camera.Edit as RepositoryItemComboBox;
                RepositoryItemComboBox comboBoxItem2 = barEditItem_Video2_Camera.Edit as RepositoryItemComboBox;

                // Both combos are cleared and refilled from the same USBCameras array, so item i
                // in either combo is camera i.
                comboBoxItem1.Items.Clear();
                comboBoxItem2.Items.Clear();

                //Camera devices
                int n = MainInstance.I.USBCameras.Length;
                // With no cameras, both camera buttons and both combos are disabled.
                if (n <= 0) //No Camera.
                {
                    barButtonItem_Video1_Camera.Enabled = false;
                    barButtonItem_Video2_Camera.Enabled = false;

                    barEditItem_Video1_Camera.Enabled = false;
                    barEditItem_Video2_Camera.Enabled = false;
                }
                else  //Camera founded.
                {

                    for (int i = 0; i < MainInstance.I.USBCameras.Length; i++)
                    {
                        comboBoxItem1.Items.Add(MainInstance.I.USBCameras[i]);
                        comboBoxItem2.Items.Add(MainInstance.I.USBCameras[i]);
                    }
                    if (comboBoxItem1.Items.Count > 0)
                    {
                        // The flag is raised before EditValue is set so the EditValueChanged
                        // handler skips reopening a camera; that handler clears it again, so it is
                        // set once per combo.
                        MainInstance.I.DisableComboBoxOpenCamera = true;
                        // A CameraIndex of -1 selects the first camera; any other value is used
                        // directly as the list index, so it must be below the camera count, which
                        // USBCAM_ValidateSetting is expected to keep.
                        int selectedIndex = MainInstance.I.Set.Videos[0].CameraIndex;
                        if (selectedIndex == -1)
                            barEditItem_Video1_Camera.EditValue = comboBoxItem1.Items[0];
                        else
                            barEditItem_Video1_Camera.EditValue = comboBoxItem1.Items[selectedIndex];
                    }

                    // Same as pane 0, but reads the saved index of Videos[1] and sets the second
                    // combo.
                    if (comboBoxItem2.Items.Count > 0)
                    {
                        MainInstance.I.DisableComboBoxOpenCamera = true;
                        int selectedIndex = MainInstance.I.Set.Videos[1].CameraIndex;
                        if (selectedIndex == -1)
                            barEditItem_Video2_Camera.EditValue = comboBoxItem2.Items[0];
                        else
                            barEditItem_Video2_Camera.EditValue = comboBoxItem2.Items[selectedIndex];
                    }
                }
            });
        }

        /// <summary>
        /// Also run by the Refresh button to list cameras again and reopen the flagged ones.
        /// </summary>
        private void Task_USBCAM_Update()
        {
            // Device enumeration and camera opening run off the UI thread so the form stays
            // responsive; every control access inside goes through BeginInvoke or Invoke.
            Task.Run(() =>
            {
                // These three steps must run before UI_USBCAM_FillComboBox, which reads USBCameras
                // and each Set.Videos[i].CameraIndex.
                MainInstance.I.USBCAM_GetDevices();
                MainInstance.I.USBCAM_CameraNameToIndex();
                MainInstance.I.USBCAM_ValidateSetting();

                UI_USBCAM_FillComboBox();

                // The video table is disabled while flagged cameras reopen; the change is queued,
                // not waited for.
                BeginInvoke((Action)delegate
                {
                    tableLayoutPanel_Video.Enabled = false;
                });
                //Open case
                for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
                {
                    if (MainInstance.I.Set.Videos[i].IsCameraOpen)
                    {
                        OpenCamera(i, MainInstance.I.Set.Videos[i].CameraIndex);
                    }
                }
                BeginInvoke((Action)delegate
                {
                    tableLayoutPanel_Video.Enabled = true;
                });
            });
        }

        #region MainForm event

        /// <summary>
        /// Every Video is closed before MainInstance.I.Exit runs.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
            {
                MainInstance.I.Videos[i].Close();
            }

            MainInstance.I.Exit();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// All three record buttons share one flag, which callers take from whether a license key
        /// is present.
        /// </summary>
        private void EnableToolbar_Record(bool enable)
        {
            barButtonItem_Main_Record.Enabled = enable;
            barButtonItem_Video1_Record.Enabled = enable;
            barButtonItem_Video2_Record.Enabled = enable;
        }

        /// <summary>
        /// In single view the toggle buttons show the two-channel image, since a click then goes to
        /// dual view; in dual view they show the one-channel image.
        /// </summary>
        void UpdateToolbar_SingleDual()
        {

            if (MainInstance.I.Set.VideoCount == 1)
            {
                barButtonItem_Video1_SingleDual.ImageOptions.Image = WVMSB.Properties.Resources._2ch;
                barButtonItem_Video2_SingleDual.ImageOptions.Image = WVMSB.Properties.Resources._2ch;
            }
            else
            {
                barButtonItem_Video1_SingleDual.ImageOptions.Image = WVMSB.Properties.Resources._1ch;
                barButtonItem_Video2_SingleDual.ImageOptions.Image = WVMSB.Properties.Resources._1ch;
            }
        }

        /// <summary>
        /// A non-empty Writer_FilePath marks a video as recording. The main button shows stop only
        /// when both record. With bNormalImage false, idle buttons keep their image. Example: only
        /// video 1 records and bNormalImage is true, so main shows rec, video 1 shows stop1 and
        /// video 2 shows single_rec.
        /// </summary>
        void UpdateToolbar_RecordImage(bool bNormalImage)
        {
            string v1 = MainInstance.I.Videos[0].Writer_FilePath;
            string v2 = MainInstance.I.Videos[1].Writer_FilePath;

            bool v1_record = !string.IsNullOrEmpty(v1);
            bool v2_record = !string.IsNullOrEmpty(v2);
            if (v1_record && v2_record)
            {
                if (videoRecord_Flash)
                    barButtonItem_Main_Record.ImageOptions.Image = Properties.Resources.stop1;
                else
                    barButtonItem_Main_Record.ImageOptions.Image = Properties.Resources.stop1;
            }
            else if(bNormalImage) barButtonItem_Main_Record.ImageOptions.Image = Properties.Resources.rec;

            if (v1_record)
            {
                if (videoRecord_Flash)
                    barButtonItem_Video1_Record.ImageOptions.Image = Properties.Resources.stop1;
                else
                    barButtonItem_Video1_Record.ImageOptions.Image = Properties.Resources.stop1;
            }
            else if (bNormalImage) barButtonItem_Video1_Record.ImageOptions.Image = Properties.Resources.single_rec;

            if (v2_record)
            {
                if (videoRecord_Flash)
                    barButtonItem_Video2_Record.ImageOptions.Image = Properties.Resources.stop1;
                else
                    barButtonItem_Video2_Record.ImageOptions.Image = Properties.Resources.stop1;
            }
            else if (bNormalImage) barButtonItem_Video2_Record.ImageOptions.Image = Properties.Resources.single_rec;
        }

        /// <summary>
        /// While either video records, each 500 ms tick flips the label, so it is on for one tick
        /// and off for the next on both panes together.
        /// </summary>
        private void timer_Main_Tick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(MainInstance.I.Videos[0].Writer_FilePath) ||
                !string.IsNullOrEmpty(MainInstance.I.Videos[1].Writer_FilePath))
            {
                // on - off 
                videoRecord_FlashLabel = !videoRecord_FlashLabel;
                if (videoRecord_FlashLabel)
                {
                    VideoImageBox_Video1.ShowCircleLabel(true);
                    VideoImageBox_Video2.ShowCircleLabel(true);
                }
                else
                {
                    VideoImageBox_Video1.ShowCircleLabel(false);
                    VideoImageBox_Video2.ShowCircleLabel(false);
                }
            }

        }
        /// <summary>
        /// F3 runs the main Open handler with null event args, which that handler does not read.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                barButtonItem_Main_Open_ItemClick(this, null);
            }
        }
        #endregion

        #region VideoImage event

        /// <summary>
        /// Handles each frame event of Videos[0]; the time label is set through BeginInvoke so it
        /// changes on the UI thread.
        /// </summary>
        private void OnDisplayImage1(object sender, EventArgs_Display e)
        {
            if (!string.IsNullOrEmpty(MainInstance.I.Videos[0].Writer_FilePath))
            {
                // Elapsed time since dtRecordStart as hh:mm:ss, e.g. 65.4 s gives "00:01:05". It
                // is compared with the stored string, so the label is updated only when the shown
                // second changes, not on every frame; VideoRecord clears the stored string so the
                // first frame always updates it.
                TimeSpan ts = DateTime.Now - MainInstance.I.Videos[0].dtRecordStart;
                string strRecordTime = ts.ToString(@"hh\:mm\:ss");
                if (MainInstance.I.Videos[0].strRecordTime.CompareTo(strRecordTime) != 0)
                {
                    MainInstance.I.Videos[0].strRecordTime = strRecordTime;
                    BeginInvoke((Action)delegate
                    {
                        VideoImageBox_Video1.SetTimeText(strRecordTime);
                    });
                }
            }

            // An event with no image leaves the previous frame and the play and total times as
            // they were.
            if (e.image_Video != null)
            {
                VideoImageBox_Video1.Image = e.image_Video;
                VideoImageBox_Video1.SetPlayTime(MainInstance.I.Videos[0].GetPlayTime());
                VideoImageBox_Video1.SetTotalTime(MainInstance.I.Videos[0].GetTotalTime());
            }

            BeginInvoke((Action)delegate
            {

            });
        }
        /// <summary>
        /// Same as OnDisplayImage1, for Videos[1] and the second pane.
        /// </summary>
        private void OnDisplayImage2(object sender, EventArgs_Display e)
        {
            if (!string.IsNullOrEmpty(MainInstance.I.Videos[1].Writer_FilePath))
            {
                TimeSpan ts = DateTime.Now - MainInstance.I.Videos[1].dtRecordStart;
                string strRecordTime = ts.ToString(@"hh\:mm\:ss");
                if (MainInstance.I.Videos[1].strRecordTime.CompareTo(strRecordTime) != 0)
                {
                    MainInstance.I.Videos[1].strRecordTime = strRecordTime;
                    BeginInvoke((Action)delegate
                    {
                        VideoImageBox_Video2.SetTimeText(strRecordTime);
                    });
                }
            }

            if (e.image_Video != null)
            {
                VideoImageBox_Video2.Image = e.image_Video;
                VideoImageBox_Video2.SetPlayTime(MainInstance.I.Videos[1].GetPlayTime());
                VideoImageBox_Video2.SetTotalTime(MainInstance.I.Videos[1].GetTotalTime());
            }

            BeginInvoke((Action)delegate
            {

            });
        }

        #endregion

        #region Video Function

        /// <summary>
        /// Builds a pane filling its parent with the record-time label styled; with a null parent
        /// the panel is returned but not placed in any control.
        /// </summary>
        WPFImagePanel CreateVideoImageBox(Control parent)
        {
            WPFImagePanel imageBox = new WPFImagePanel();
            imageBox.SizeMode = PictureBoxSizeMode.Zoom;
            imageBox.Dock = DockStyle.Fill;
            ApplyLabelStyle(imageBox);

            if (parent != null)
            {
                parent.Controls.Add(imageBox);
            }
            return imageBox;
        }

        /// <summary>
        /// The record-time label uses Arial at size 14 in red and starts at 00:00:00.
        /// </summary>
        private void ApplyLabelStyle(WPFImagePanel imageBox)
        {
            if (imageBox != null)
            {
                imageBox.SetTimeFont("Arial", 14, true, Color.Red);
                imageBox.SetTimeText("00:00:00");
            }
        }

        /// <summary>
        /// Example with VIDEO_COUNT 2: count 5 becomes 2 and each column gets 50 percent; count 1
        /// with index 1 gives column 0 zero percent and column 1 full width. Only column styles
        /// change, and the loops need at least VIDEO_COUNT columns.
        /// </summary>
        void SetVideoLayout(int videoCount, int videoIndex)
        {
            if (videoCount < 1) videoCount = 1;
            if (videoCount >= MainInstance.VIDEO_COUNT) videoCount = MainInstance.VIDEO_COUNT;
            if (videoIndex < 0) videoIndex = 0;
            if (videoIndex >= MainInstance.VIDEO_COUNT) videoIndex = MainInstance.VIDEO_COUNT - 1;

            // Single view collapses every other column to 0 percent and gives the chosen column
            // 100 percent, so it takes all the space.
            if (videoCount == 1)
            {
                for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
                {
                    tableLayoutPanel_Video.ColumnStyles[i].SizeType = SizeType.Percent;
                    tableLayoutPanel_Video.ColumnStyles[i].Width = (i == videoIndex) ? 100 : 0;
                }
            }
            else if (videoCount >= 2)
            {
                // Count is already clamped to VIDEO_COUNT, so every column gets the same share:
                // 100 / 2 = 50.
                float fV = (float)(100.0 / videoCount);
                for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
                {
                    tableLayoutPanel_Video.ColumnStyles[i].SizeType = SizeType.Percent;
                    tableLayoutPanel_Video.ColumnStyles[i].Width = fV;
                }
            }

            // The clamped values are stored, so the toggle handlers read VideoCount to decide the
            // next layout.
            MainInstance.I.Set.VideoCount = videoCount;
            MainInstance.I.Set.VideoIndex = videoIndex;
        }

        /// <summary>
        /// Attaches or detaches the pane's frame handler on the matching Video's e_DisplayImage;
        /// any index other than 0 or 1 does nothing.
        /// </summary>
        public void SetVideoBoxDisplayHandler(int videoIndex, bool bSet)
        {
            if (bSet)
            {
                switch (videoIndex)
                {
                    case 0:
                        MainInstance.I.Videos[0].e_DisplayImage += OnDisplayImage1;
                        break;
                    case 1:
                        MainInstance.I.Videos[1].e_DisplayImage += OnDisplayImage2;
                        break;
                }
            }
            else
            {
                switch (videoIndex)
                {
                    case 0:
                        MainInstance.I.Videos[0].e_DisplayImage -= OnDisplayImage1;
                        break;
                    case 1:
                        MainInstance.I.Videos[1].e_DisplayImage -= OnDisplayImage2;
                        break;
                }
            }
        }
        /// <summary>
        /// File playback gets the Video as play controller; cameras and other indexes get null or
        /// nothing.
        /// </summary>
        public void SetVideoBoxPlayController(int videoIndex, bool bSet)
        {
            if (bSet)
            {
                switch (videoIndex)
                {
                    case 0:
                        VideoImageBox_Video1.SetPlayController(MainInstance.I.Videos[0]);
                        break;
                    case 1:
                        VideoImageBox_Video2.SetPlayController(MainInstance.I.Videos[1]);
                        break;
                }
            }
            else
            {
                switch (videoIndex)
                {
                    case 0:
                        VideoImageBox_Video1.SetPlayController(null);
                        break;
                    case 1:
                        VideoImageBox_Video2.SetPlayController(null);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the current frame and shows the logo background when logo is true, as CloseVideo
        /// asks, or hides it when a source opens.
        /// </summary>
        public void SetVideoBoxImage(int videoIndex, bool logo)
        {
            switch (videoIndex)
            {
                case 0:
                    VideoImageBox_Video1.Image = null;
                    VideoImageBox_Video1.SetBackgroundImage_ZENTETRO_logo(logo);
                    break;
                case 1:
                    VideoImageBox_Video2.Image = null;
                    VideoImageBox_Video2.SetBackgroundImage_ZENTETRO_logo(logo);
                    break;
            }
        }

        /// <summary>
        /// Callers compare the result with the camera's DeviceID to tell success; a negative result
        /// leaves the pane untouched. Invoke runs at once when already on the UI thread, so the
        /// same method serves both button handlers and the start task.
        /// </summary>
        public int OpenCamera(int videoIndex, int cameraIndex)
        {
            int result = MainInstance.I._OpenCamera(videoIndex, cameraIndex);
            if (result >= 0)
            {
                SetVideoBoxDisplayHandler(videoIndex, true);
                // The start reopens cameras off the UI thread, so the pane is changed on the UI
                // thread.
                Invoke((Action)delegate
                {
                    SetVideoBoxImage(videoIndex, false);
                    SetVideoBoxPlayController(videoIndex, false);
                });
            }
            return result;
        }

        /// <summary>
        /// Called only from UI handlers, so it changes the pane directly; on failure nothing is
        /// attached.
        /// </summary>
        public void OpenFile(int videoIndex, string filePath)
        {

            if (MainInstance.I._OpenFile(videoIndex, filePath))
            {
                SetVideoBoxDisplayHandler(videoIndex, true);
                SetVideoBoxImage(videoIndex, false);
                SetVideoBoxPlayController(videoIndex, true);

            }
        }

        /// <summary>
        /// The handler is detached before the video closes, then the logo is shown.
        /// </summary>
        public void CloseVideo(int videoIndex)
        {
            SetVideoBoxDisplayHandler(videoIndex, false);
            MainInstance.I._CloseVideo(videoIndex);

            SetVideoBoxImage(videoIndex, true);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// components holds the bar manager and the timer made in the designer, so both are
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region skin mplementation code
        /// <summary>
        /// The change handler is attached in code, not in the designer, after the name list is
        /// loaded.
        /// </summary>
        private void InitSkinCombo()
        {
            _lsSkinNames = DevSkinUtil.GetSkinNames();
            barEditSkinCombo.EditValueChanged += BarEditSkinCombo_EditValueChanged;
        }

        /// <summary>
        /// A non-string EditValue becomes null before it is passed to DevSkinUtil.SetSkinName.
        /// </summary>
        private void BarEditSkinCombo_EditValueChanged(object sender, EventArgs e)
        {
            string skin = barEditSkinCombo.EditValue as string;
            DevSkinUtil.SetSkinName(skin);
        }

        /// <summary>
        /// An index outside the list is ignored, so Up at the first skin or Down at the last does
        /// nothing. Example: with 3 skins at index 2, Down asks for 3 and nothing happens.
        /// </summary>
        private void SetSkinIndex(int index)
        {
            if (index >= 0 && index < _lsSkinNames.Count)
            {
                string skin = _lsSkinNames[index];
                barEditSkinCombo.EditValue = skin;
                DevSkinUtil.SetSkinName(skin);
            }
        }

        /// <summary>
        /// A name missing from the list gives IndexOf -1, so Up asks for -2 and is ignored; with no
        /// value it jumps to the first skin.
        /// </summary>
        private void barButtonUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string skin = barEditSkinCombo.EditValue as string;
            if (skin != null)
            {
                int index = _lsSkinNames.IndexOf(skin);
                index--;
                SetSkinIndex(index);
            }
            else
            {
                SetSkinIndex(0);
            }
        }
        /// <summary>
        /// A name missing from the list gives -1 + 1 = 0, so Down then moves to the first skin.
        /// </summary>
        private void barButtonDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string skin = barEditSkinCombo.EditValue as string;
            if (skin != null)
            {
                int index = _lsSkinNames.IndexOf(skin);
                index++;
                SetSkinIndex(index);
            }
            else
            {
                SetSkinIndex(0);
            }
        }
        #endregion
        #endregion

        #region Main Toolbar event

        /// <summary>
        /// These layout buttons are hidden in the designer; this one shows pane 0 alone.
        /// </summary>
        private void barButtonItem_Main_Single_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetVideoLayout(1, 0);
            UpdateToolbar_SingleDual();
        }

        private void barButtonItem_Main_Dual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetVideoLayout(MainInstance.VIDEO_COUNT, 0);
            UpdateToolbar_SingleDual();
        }

        /// <summary>
        /// One file is chosen per video in turn; cancelling any dialog returns before any file is
        /// opened, so no pane changes unless every dialog was answered.
        /// </summary>
        private void barButtonItem_Main_Open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string[] file = new string[MainInstance.VIDEO_COUNT];

            // file select
            for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "mp4 files (*.mp4)|*.mp4|avi files (*.avi)|*.avi|All files (*.*)|*.*";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                file[i] = openFileDialog.FileName;
            }
            // file open
            for (int i = 0; i < MainInstance.VIDEO_COUNT; i++)
            {
                OpenFile(i, file[i]);
            }
        }

        /// <summary>
        /// One timestamp is shared so both files get the same time part, told apart by the 1_ and
        /// 2_ prefixes. Each call toggles its own video, so with only one recording a click stops
        /// it and starts the other.
        /// </summary>
        private void barButtonItem_Main_Record_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DateTime dt = DateTime.Now;
            bool result_1 = VideoRecord(MainInstance.I.Videos[0], VideoImageBox_Video1, "1_", dt);
            bool result_2 = VideoRecord(MainInstance.I.Videos[1], VideoImageBox_Video2, "2_", dt);
            if(!result_1 || !result_2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Unable to start video recording.");
            }
            UpdateToolbar_RecordImage(true);
        }

        /// <summary>
        /// An OK with Dirty set reopens each flagged camera so new settings take effect; the record
        /// buttons are refreshed from the license whatever the result.
        /// </summary>
        private void barButtonItem_Main_Setting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WVMSBSettingForm settingForm = new WVMSBSettingForm();
            if (settingForm.ShowDialog() == DialogResult.OK && settingForm.Dirty)
            {
                if (MainInstance.I.Set.Videos[0].IsCameraOpen) 
                    OpenCamera(0, MainInstance.I.Set.Videos[0].CameraIndex);
                if (MainInstance.I.Set.Videos[1].IsCameraOpen) 
                    OpenCamera(1, MainInstance.I.Set.Videos[1].CameraIndex);
            }
            EnableToolbar_Record(!string.IsNullOrEmpty(MainInstance.I.LicenseKey));
        }

        private void barButtonItem_Main_Refresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Task_USBCAM_Update();
        }
        #endregion

        #region Video Toolbar event

        /// <summary>
        /// In single view this goes to dual; in dual view it shows pane 0 alone.
        /// </summary>
        private void barButtonItem_Video1_SingleDual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MainInstance.I.Set.VideoCount == 1)
            {
                SetVideoLayout(MainInstance.VIDEO_COUNT, 0);
            }
            else
            {
                SetVideoLayout(1, 0);
            }
            UpdateToolbar_SingleDual();
        }

        /// <summary>
        /// In dual view this shows pane 1 alone; from single view it returns to dual.
        /// </summary>
        private void barButtonItem_Video2_SingleDual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MainInstance.I.Set.VideoCount == 1)
            {
                SetVideoLayout(MainInstance.VIDEO_COUNT, 0);
            }
            else
            {
                SetVideoLayout(1, 1);
            }
            UpdateToolbar_SingleDual();
        }

        /// <summary>
        /// Any recording on this pane stops first. A negative camera index means no camera is open,
        /// so the combo's camera is opened and checked by matching DeviceID; otherwise the click
        /// closes the pane.
        /// </summary>
        private void barButtonItem_Video1_Camera_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VideoRecordStop(MainInstance.I.Videos[0], VideoImageBox_Video1);

            if (MainInstance.I.GetCameraIndex(0) < 0)
            {
                USBCamera camera = barEditItem_Video1_Camera.EditValue as USBCamera;
                if (camera != null)
                {
                    if (OpenCamera(0, camera.DeviceID) != camera.DeviceID)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Unable to Open Camera");
                    }
                }
            }
            else
            {
                CloseVideo(0);
            }


        }

        /// <summary>
        /// Same toggle as for pane 0, on Videos[1] and the second combo.
        /// </summary>
        private void barButtonItem_Video2_Camera_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VideoRecordStop(MainInstance.I.Videos[1], VideoImageBox_Video2);

            if(MainInstance.I.GetCameraIndex(1) < 0)
            {
                USBCamera camera = barEditItem_Video2_Camera.EditValue as USBCamera;
                if (camera != null)
                {
                    if (OpenCamera(1, camera.DeviceID) != camera.DeviceID)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Unable to Open Camera");
                    }
                }
            }
            else
            {
                CloseVideo(1);
            }
           

        }

        /// <summary>
        /// A user pick with a camera open reopens the pane on the new camera; with no camera open
        /// the pick waits for the Camera button. The flag is cleared in every case so the next user
        /// change acts.
        /// </summary>
        private void barEditItem_Video1_Camera_EditValueChanged(object sender, EventArgs e)
        {
            if (!MainInstance.I.DisableComboBoxOpenCamera)
            {
                if (MainInstance.I.Set.Videos[0].IsCameraOpen)
                {
                    USBCamera camera = barEditItem_Video1_Camera.EditValue as USBCamera;
                    if (camera != null)
                    {
                        if (OpenCamera(0, camera.DeviceID) != camera.DeviceID)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Unable to Open Camera");
                        }
                    }
                }
            }
            MainInstance.I.DisableComboBoxOpenCamera = false;
        }

        /// <summary>
        /// Same as the pane 0 handler, for Videos[1] and the second combo.
        /// </summary>
        private void barEditItem_Video2_Camera_EditValueChanged(object sender, EventArgs e)
        {
            if (!MainInstance.I.DisableComboBoxOpenCamera)
            {
                if (MainInstance.I.Set.Videos[1].IsCameraOpen)
                {
                    USBCamera camera = barEditItem_Video2_Camera.EditValue as USBCamera;
                    if (camera != null)
                    {
                        if (OpenCamera(1, camera.DeviceID) != camera.DeviceID)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Unable to Open Camera");
                        }
                    }
                }
            }
            MainInstance.I.DisableComboBoxOpenCamera = false;
        }
        /// <summary>
        /// This pane's recording stops before the dialog opens, even if it is then cancelled.
        /// </summary>
        private void barButtonItem_Video1_Open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VideoRecordStop(MainInstance.I.Videos[0], VideoImageBox_Video1);

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "mp4 files (*.mp4)|*.mp4|avi files (*.avi)|*.avi|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenFile(0, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Same as the pane 0 open, for Videos[1].
        /// </summary>
        private void barButtonItem_Video2_Open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VideoRecordStop(MainInstance.I.Videos[1], VideoImageBox_Video2);

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "mp4 files (*.mp4)|*.mp4|avi files (*.avi)|*.avi|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenFile(1, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Toggles recording: when no file path is set it starts on an open camera, otherwise it
        /// stops. It returns false only when a start is asked for on a pane with no open camera, or
        /// when no writer can be made.
        /// </summary>
        bool VideoRecord(Video video, WPFImagePanel imageBox, string filePrefix, DateTime dtNow)
        {
            // Stays false when a start is asked for and no camera is open.
            bool result = false;
            // Recording started
            if (string.IsNullOrEmpty(video.Writer_FilePath))
            {
                if (video.IsCameraOpen)
                {
                    // The start time and cleared time string make OnDisplayImage show the elapsed
                    // time from the first frame.
                    video.dtRecordStart = dtNow;
                    video.strRecordTime = string.Empty;
                    imageBox.SetTimeTextVisible(true); //badge function in the bottom right

                    // Path and writer are set under Lock_Writer, the same lock VideoRecordStop
                    // takes, so they change together.
                    lock (video.Lock_Writer)
                    {
                        // The name is the prefix, then year, month, day, an underscore, hours,
                        // minutes, seconds and milliseconds, then .mp4, which stays even on the
                        // fallback codec.
                        video.Writer_FilePath = MainInstance.I.Set.VideoDirectory + "\\" + filePrefix + dtNow.ToString("yyyyMMdd_HHmmssfff") + ".mp4";

                        try
                        {
                            Console.WriteLine("Trying H.264...");
                            // The writer takes frame rate and size from settings, with the last
                            // argument true.
                            video.Writer = new VideoWriterUtil(video.Writer_FilePath,
                                Emgu.CV.VideoWriter.Fourcc('H', '2', '6', '4'),
                                MainInstance.I.Set.FPS, new Size(MainInstance.I.Set.CameraWidth, MainInstance.I.Set.CameraHeight),
                                true);
                        }
                        catch (Exception e)
                        {
                            // The first failure shows a notice and falls back to the MP4V code.
                            DevExpress.XtraEditors.XtraMessageBox.Show("Since the H.264 codec cannot be used for video recording, the camera footage is recorded using the MPEG-4 codec.");
                            Console.WriteLine("H.264 Failed: " + e.Message);
                            Console.WriteLine("Trying MP4V instead...");
                            try
                            {
                                video.Writer = new VideoWriterUtil(video.Writer_FilePath,
                                    Emgu.CV.VideoWriter.Fourcc('M', 'P', '4', 'V'),
                                    MainInstance.I.Set.FPS, new Size(MainInstance.I.Set.CameraWidth, MainInstance.I.Set.CameraHeight),
                                    true);
                            }
                            catch (Exception)
                            {
                                // Neither codec can be used, so recording does not start.
                                VideoRecordStop(video, imageBox);
                            }
                        }
                    }
                    // If both codecs fail, VideoRecordStop re-enters Lock_Writer on the same
                    // thread, which Monitor allows, and clears the path, so the result is false.
                    result = !string.IsNullOrEmpty(video.Writer_FilePath);
                }
            }
            //Recording stopped
            else
            {
                // A stop always reports success.
                VideoRecordStop(video, imageBox);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The path is cleared before the writer is disposed, under the lock; called when not
        /// recording it only hides the badge and clears an empty path.
        /// </summary>
        void VideoRecordStop(Video video, WPFImagePanel imageBox)
        {
            imageBox.SetTimeTextVisible(false); //record badge off
            lock (video.Lock_Writer)
            {
                video.Writer_FilePath = null;
                if (video.Writer != null)
                    video.Writer.Dispose();
            }
        }

        /* -------single-file---------*/

        private void barButtonItem_Video1_Record_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A false result means no camera was open or no writer could be made; otherwise the
            // toolbar images are refreshed.
            if (VideoRecord(MainInstance.I.Videos[0], VideoImageBox_Video1, "1_", DateTime.Now))
            {
                UpdateToolbar_RecordImage(true);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Unable to start video recording.");
            }
        }

        /// <summary>
        /// Same as the pane 0 record button, for Videos[1] with prefix 2_.
        /// </summary>
        private void barButtonItem_Video2_Record_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (VideoRecord(MainInstance.I.Videos[1], VideoImageBox_Video2, "2_", DateTime.Now))
            {
                UpdateToolbar_RecordImage(true);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Unable to start video recording.");
            }
        }
        /// <summary>
        /// The model string is matched against the two constants; any other value opens nothing.
        /// Only the settingForm_200 window gets the pane's settings object.
        /// </summary>
        private void ShowSettingForm(string cameraModel, WVMSBSetting_Video video)
        {
            if (cameraModel.CompareTo(EVRETIASelectForm.MODEL_EVRETIA400) == 0)
            {
                if (settingForm_400 != null) settingForm_400.Close();
                settingForm_400 = new EVRETIA400SettingForm();
                settingForm_400.Show();
            }
            else if (cameraModel.CompareTo(EVRETIASelectForm.MODEL_EVRETIA200) == 0)
            {
                if (settingForm_200 != null) settingForm_200.Close();
                settingForm_200 = new EVRETIA200SettingForm();
                settingForm_200.Video = video;
                settingForm_200.Show();
            }
        }
        /// <summary>
        /// The model is chosen in a modal dialog, then a modeless settings window opens for
        /// Videos[0] settings.
        /// </summary>
        private void barButtonItem_Video1_Setting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EVRETIASelectForm evretia = new EVRETIASelectForm();
            if(evretia.ShowDialog()==DialogResult.OK)
            {
                ShowSettingForm(evretia.CameraModel, MainInstance.I.Set.Videos[0]);
            }
        }

        /// <summary>
        /// Same as the pane 0 settings button, passing Videos[1] settings.
        /// </summary>
        private void barButtonItem_Video2_Setting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EVRETIASelectForm evretia = new EVRETIASelectForm();
            if (evretia.ShowDialog() == DialogResult.OK)
            {
                ShowSettingForm(evretia.CameraModel, MainInstance.I.Set.Videos[1]);
            }
        }


        #endregion
    }
}
