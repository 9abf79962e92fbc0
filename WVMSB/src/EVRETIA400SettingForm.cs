/*
 * Lists nearby Wi-Fi networks and joins the chosen one, loads a camera web page and mirrors five
 * of its select elements into combo boxes, then writes the chosen options back and submits the
 * page; it also opens an RTSP video window with the typed address and credentials. Events from
 * CameraWebManager drive the progress window, the connection label, error boxes and the combo
 * contents, and RunOnUI moves the work onto this form's thread. The manager must be initialised
 * once before its first Connect, and it is closed when the form closes.
 */
using DevExpress.XtraEditors;
using ManagedNativeWifi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WebControlLib;
using WVMSResourceCommon;

namespace WVMSB
{
    public partial class EVRETIA400SettingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created with the form; its events are subscribed once, in the constructor.
        /// </summary>
        public EVRETIACameraWebManager CameraWebManager = new EVRETIACameraWebManager();

        /// <summary>
        /// Makes Init run only on the first Connect click; later clicks reuse the initialised
        /// manager.
        /// </summary>
        private bool _webManagerInit = false;
        /// <summary>
        /// Both PageReceived and Apply loop over this map, so a new entry here is both filled from
        /// the page and written back to it.
        /// </summary>
        private Dictionary<string, ComboBoxEdit> _selectCombos;

        public EVRETIA400SettingForm()
        {
            InitializeComponent();
            // Replaces the designer's fixed title with the resource text.
            this.Text = MainInstance.I.Res.GetText(WVMSResProviderBase.TEXT_EVRETIA400) + " Setting";

            // One combo per select of the camera page, by its element id.
            _selectCombos = new Dictionary<string, ComboBoxEdit>
            {
                { "input-flip", comboBoxEdit_Flip },
                { "input-mirror", comboBoxEdit_Mirror },
                { "input-ctrg-shading", comboBoxEdit_Shading },
                { "input-ctrg-sense", comboBoxEdit_Sense },
                { "input-showgrid", comboBoxEdit_Grid },
            };

            CameraWebManager.BeginWebProcess += CameraWebManager_BeginWebProcess;
            CameraWebManager.EndWebProcess += CameraWebManager_EndWebProcess;
            CameraWebManager.ConnectionChanged += CameraWebManager_ConnectionChanged;
            CameraWebManager.ConnectError += CameraWebManager_ConnectError;
            CameraWebManager.PageReceived += CameraWebManager_PageReceived;
        }

        private void EVRETIA400SettingForm_Load(object sender, EventArgs e)
        {
            // Fills the list on open so networks show without pressing Scan.
            ScanWifi();
        }

        private void EVRETIA400SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The manager is closed and any progress window hidden before the main form's
            // reference is dropped.
            CameraWebManager.Close();
            WebProgressForm.HideProgress();

            // Clearing the main form's reference lets it open a fresh settings window next time.
            MainInstance.I.MainForm.settingForm_400 = null;
        }

        /// <summary>
        /// Runs the action on this form's thread; the manager raises its events on the ping thread.
        /// </summary>
        private void RunOnUI(Action action)
        {
            // BeginInvoke queues the action and returns at once, so the calling thread does not
            // wait for the UI.
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        #region Wi-Fi
        private void ScanWifi()
        {
            // Clearing first makes each scan replace the list rather than add to it.
            listBox_Wifi.Items.Clear();
            foreach (AvailableNetworkPack network in NativeWifi.EnumerateAvailableNetworks())
            {
                // The whole network pack is kept so Join can read its interface id, profile name
                // and BSS type.
                listBox_Wifi.Items.Add(new WeldNetwork(network.Ssid.ToString(), network));
            }
        }

        private void simpleButton_WifiScan_Click(object sender, EventArgs e)
        {
            ScanWifi();
        }

        private void simpleButton_WifiConnect_Click(object sender, EventArgs e)
        {
            // With no selection the cast yields null and Join does nothing.
            WeldNetwork weldNetwork = listBox_Wifi.SelectedItem as WeldNetwork;
            if (weldNetwork != null)
            {
                AvailableNetworkPack network = weldNetwork.network;
                // Connects using the network's saved profile; a false result shows the message
                // below.
                if (!NativeWifi.ConnectNetwork(network.Interface.Id, network.ProfileName, network.BssType))
                {
                    XtraMessageBox.Show("Unable to connect to " + weldNetwork.SSID);
                }
            }
        }
        #endregion

        #region Camera page
        private void simpleButton_Connect_Click(object sender, EventArgs e)
        {
            if (!_webManagerInit)
            {
                CameraWebManager.Init(this);
                _webManagerInit = true;
            }
            // Each click connects again with the current URL text.
            CameraWebManager.Connect(textEdit_Url.Text);
        }

        private void CameraWebManager_BeginWebProcess(object sender, EventArgs e)
        {
            WebProgressForm.ShowProgress(this);
        }

        private void CameraWebManager_EndWebProcess(object sender, EventArgs e)
        {
            WebProgressForm.HideProgress();
        }

        private void CameraWebManager_ConnectionChanged(object sender, bool isConnect)
        {
            RunOnUI(() =>
            {
                labelControl_State.Text = isConnect ? "Connected" : "Disconnected";
                // Apply can only be clicked while the page is connected.
                simpleButton_Apply.Enabled = isConnect;
            });
        }

        private void CameraWebManager_ConnectError(object sender, string message)
        {
            RunOnUI(() => XtraMessageBox.Show(message));
        }

        /// <summary>
        /// Fills each combo with its select's options and selects the page's current one.
        /// </summary>
        private void CameraWebManager_PageReceived(object sender, EVRETIACameraWebManager manager)
        {
            RunOnUI(() =>
            {
                foreach (KeyValuePair<string, ComboBoxEdit> select in _selectCombos)
                {
                    // Clearing before refilling stops a repeated page load from duplicating
                    // options.
                    select.Value.Properties.Items.Clear();
                    foreach (string option in manager.GetOptions(select.Key))
                    {
                        select.Value.Properties.Items.Add(option);
                    }
                    select.Value.SelectedItem = manager.GetSelectedOption(select.Key);
                }
            });
        }

        private void simpleButton_Apply_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, ComboBoxEdit> select in _selectCombos)
            {
                // A combo with no selection is skipped, so the page keeps its own value for that
                // select; Submit still runs.
                string option = select.Value.SelectedItem as string;
                if (option != null)
                {
                    CameraWebManager.SetSelectOption(select.Key, option);
                }
            }
            CameraWebManager.Submit();
        }
        #endregion

        #region Video
        private void simpleButton_Video_Click(object sender, EventArgs e)
        {
            // A new window is made on every click and not kept, so several can be open at once.
            RtspVideoForm rtspVideoForm = new RtspVideoForm();
            rtspVideoForm.URL = textEdit_RtspUrl.Text;
            rtspVideoForm.ID = textEdit_ID.Text;
            rtspVideoForm.Password = textEdit_Password.Text;
            rtspVideoForm.Show();
        }
        #endregion
    }
}
