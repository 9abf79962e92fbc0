/*
 * Plays an RTSP stream inside a panel through a native player and ties playback to Wi-Fi state.
 * The constructor initializes the player library. Load then creates a player bound to the panel's
 * window, encodes the connection strings, hooks a WifiMonitor, starts a reconnect timer and begins
 * playing. Monitor connect events restart playback, and disconnect events stop it and show "No
 * video" over the panel. Teardown runs in two steps: FormClosing stops the timer, the monitor and
 * the player and destroys the player, and FormClosed then shuts the library down.
 */
using DevExpress.XtraEditors;
using System;
using System.Text;
using System.Windows.Forms;
using WrpRtspClient;

namespace WVMSB
{
    public class RtspVideoForm : XtraForm
    {
        /// <summary>
        /// Native player handle returned by CreateRtspPlayer; it is 0 before Load and is reset to 0
        /// once the player is destroyed on closing.
        /// </summary>
        private int m_nHandle = 0;
        public string URL = string.Empty;
        public string ID = string.Empty;
        public string Password = string.Empty;
        private byte[] _szURL;
        private byte[] _szID;
        private byte[] _szPassword;
        private Panel panel_Video;
        private LabelControl labelControl_Status;
        Timer timer_Reconnect = null;
        public WifiMonitor wifiMonitor = new WifiMonitor(2000);
        private System.ComponentModel.IContainer components = null;

        public RtspVideoForm()
        {
            InitializeComponent();

            LibRtspClientWrapper.InitRtspPlayer();
        }

        private void RtspVideoForm_Load(object sender, EventArgs e)
        {
            // The player draws into the panel's native window, so it is created here with the
            // panel's Handle and every later call goes through m_nHandle.
            m_nHandle = LibRtspClientWrapper.CreateRtspPlayer(panel_Video.Handle);

            // The native player takes zero-terminated byte arrays, so the strings are encoded once
            // here; changing URL, ID or Password after load has no effect on playback.
            _szURL = Encoding.UTF8.GetBytes(URL + "\0");
            _szID = Encoding.UTF8.GetBytes(ID + "\0");
            _szPassword = Encoding.UTF8.GetBytes(Password + "\0");

            wifiMonitor.OnConnected += WifiMonitor_OnConnected;
            wifiMonitor.OnDisconnected += WifiMonitor_OnDisconnected;
            wifiMonitor.Start();

            // A Windows Forms timer, so Tick runs on the UI thread every 5000 ms to check whether
            // Wi-Fi needs reconnecting.
            timer_Reconnect = new Timer();
            timer_Reconnect.Interval = 5000;
            timer_Reconnect.Tick += Timer_Reconnect_Tick;
            timer_Reconnect.Start();

            // Playback is attempted right away, whatever the Wi-Fi state at load.
            PlayRtspPlayer();
        }

        private void RtspVideoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Order matters: the timer and the monitor are stopped first so that no reconnect or
            // play/stop callback reaches the player after DestroyRtspPlayer below has invalidated
            // m_nHandle.
            timer_Reconnect.Stop();

            wifiMonitor.Stop();
            StopRtspPlayer();

            LibRtspClientWrapper.DestroyRtspPlayer(m_nHandle);
            m_nHandle = 0;
        }

        private void RtspVideoForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with InitRtspPlayer in the constructor and runs after FormClosing has already
            // destroyed this form's player.
            LibRtspClientWrapper.ExitRtspPlayer();
        }

        private void Timer_Reconnect_Tick(object sender, EventArgs e)
        {
            // Reconnects only when all three hold: Wi-Fi was up when the monitor started, it is
            // down now, and the AutoReconnectWifi setting is on.
            if (wifiMonitor.wifiConnectedOnStart && !wifiMonitor.IsWifiConnected() && MainInstance.I.Set.AutoReconnectWifi)
            {
                wifiMonitor.ReconnectWifi();
            }
        }

        private void WifiMonitor_OnConnected()
        {
            PlayRtspPlayer();
        }

        private void WifiMonitor_OnDisconnected()
        {
            StopRtspPlayer();
        }

        private void PlayRtspPlayer()
        {
            // BeginInvoke queues the label change on the form's UI thread, so this method can also
            // be called from the monitor's callbacks; the native play call below runs directly on
            // the caller's thread.
            BeginInvoke(new Action(() =>
            {
                labelControl_Status.Text = string.Empty;
                labelControl_Status.Visible = false;
            }));
            LibRtspClientWrapper.PlayRtspPlayer(m_nHandle, _szURL, _szID, _szPassword);
        }

        private void StopRtspPlayer()
        {
            // Same marshalling as in PlayRtspPlayer; the red "No video" label fills the panel
            // while the stream is stopped.
            BeginInvoke(new Action(() =>
            {
                labelControl_Status.Text = "No video";
                labelControl_Status.Visible = true;
            }));
            LibRtspClientWrapper.StopRtspPlayer(m_nHandle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RtspVideoForm));
            this.panel_Video = new System.Windows.Forms.Panel();
            this.labelControl_Status = new DevExpress.XtraEditors.LabelControl();
            this.panel_Video.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Video
            // 
            this.panel_Video.Controls.Add(this.labelControl_Status);
            this.panel_Video.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Video.Location = new System.Drawing.Point(0, 0);
            this.panel_Video.Name = "panel_Video";
            this.panel_Video.Size = new System.Drawing.Size(298, 268);
            this.panel_Video.TabIndex = 0;
            // 
            // labelControl_Status
            // 
            this.labelControl_Status.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl_Status.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl_Status.Appearance.Options.UseFont = true;
            this.labelControl_Status.Appearance.Options.UseForeColor = true;
            this.labelControl_Status.Appearance.Options.UseTextOptions = true;
            this.labelControl_Status.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_Status.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl_Status.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl_Status.Location = new System.Drawing.Point(0, 0);
            this.labelControl_Status.Name = "labelControl_Status";
            this.labelControl_Status.Size = new System.Drawing.Size(298, 268);
            this.labelControl_Status.TabIndex = 0;
            this.labelControl_Status.Text = "labelControl";
            // 
            // RtspVideoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(298, 268);
            this.Controls.Add(this.panel_Video);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("RtspVideoForm.IconOptions.SvgImage")));
            this.Name = "RtspVideoForm";
            this.Text = "RTSP Video";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RtspVideoForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RtspVideoForm_FormClosed);
            this.Load += new System.EventHandler(this.RtspVideoForm_Load);
            this.panel_Video.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
