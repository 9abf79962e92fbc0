using AForge.Video.DirectShow;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using WVMSCommon;

namespace WVMSB
{
    public partial class WVMSBSettingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by OK when a value changed; the settings were then saved.
        /// </summary>
        public bool Dirty = false;

        /// <summary>
        /// One camera mode in the combo box, shown as "1920 x 1080 @ 30".
        /// </summary>
        private class CameraMode
        {
            public int Width;
            public int Height;
            public int FPS;

            public override string ToString()
            {
                return string.Format("{0} x {1} @ {2}", Width, Height, FPS);
            }
        }

        public WVMSBSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the modes of pane 1's camera, or of the first camera when pane 1 has none, and
        /// selects the saved mode when the camera has it.
        /// </summary>
        private void WVMSBSettingForm_Load(object sender, EventArgs e)
        {
            WVMSBSetting set = MainInstance.I.Set;
            int cameraIndex = set.Videos[0].CameraIndex >= 0 ? set.Videos[0].CameraIndex : 0;

            foreach (VideoCapabilities cap in AForgeCameraUtil.GetVideoCapabilities(cameraIndex))
            {
                CameraMode mode = new CameraMode { Width = cap.FrameSize.Width, Height = cap.FrameSize.Height, FPS = cap.FrameRate };
                int idx = comboBoxEdit_CameraMode.Properties.Items.Add(mode);
                if (mode.Width == set.CameraWidth && mode.Height == set.CameraHeight && mode.FPS == set.FPS)
                {
                    comboBoxEdit_CameraMode.SelectedIndex = idx;
                }
            }

            textEdit_VideoDirectory.Text = set.VideoDirectory;
            checkBox_LogToFile.Checked = set.LogToFile;
            checkBox_AutoReconnectWifi.Checked = set.AutoReconnectWifi;
        }

        private void simpleButton_VideoDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = textEdit_VideoDirectory.Text;
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                textEdit_VideoDirectory.Text = folderDialog.SelectedPath;
            }
        }

        private void simpleButton_RegisterLicense_Click(object sender, EventArgs e)
        {
            RegisterLicenseKeyForm registerLicenseKeyForm = new RegisterLicenseKeyForm();
            registerLicenseKeyForm.ShowDialog();
        }

        /// <summary>
        /// Writes the changed values into the settings; Dirty tells the caller whether any did.
        /// </summary>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            WVMSBSetting set = MainInstance.I.Set;

            CameraMode mode = comboBoxEdit_CameraMode.SelectedItem as CameraMode;
            if (mode != null && (mode.Width != set.CameraWidth || mode.Height != set.CameraHeight || mode.FPS != set.FPS))
            {
                set.CameraWidth = mode.Width;
                set.CameraHeight = mode.Height;
                set.FPS = mode.FPS;
                Dirty = true;
            }
            // A folder that was never set shows as empty and is not a change.
            if (textEdit_VideoDirectory.Text != (set.VideoDirectory ?? string.Empty))
            {
                set.VideoDirectory = textEdit_VideoDirectory.Text;
                Dirty = true;
            }
            if (checkBox_LogToFile.Checked != set.LogToFile)
            {
                set.LogToFile = checkBox_LogToFile.Checked;
                LemonInstance.I.LogToFile = set.LogToFile;
                Dirty = true;
            }
            if (checkBox_AutoReconnectWifi.Checked != set.AutoReconnectWifi)
            {
                set.AutoReconnectWifi = checkBox_AutoReconnectWifi.Checked;
                Dirty = true;
            }

            if (Dirty) MainInstance.I.SaveSetting();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void simpleButton_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
