namespace WVMSB
{
    partial class EVRETIA400SettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.labelControl_Wifi = new DevExpress.XtraEditors.LabelControl();
            this.listBox_Wifi = new System.Windows.Forms.ListBox();
            this.simpleButton_WifiScan = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_WifiConnect = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_Url = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Url = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_Connect = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_State = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Flip = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_Flip = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_Mirror = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_Mirror = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_Shading = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_Shading = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_Sense = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_Sense = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_Grid = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_Grid = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_RtspUrl = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_RtspUrl = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_ID = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ID = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_Password = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Password = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_Video = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Url.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Flip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Mirror.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Shading.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Sense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Grid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_RtspUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl_Wifi
            // 
            this.labelControl_Wifi.Location = new System.Drawing.Point(12, 12);
            this.labelControl_Wifi.Name = "labelControl_Wifi";
            this.labelControl_Wifi.Text = "Wi-Fi";
            this.labelControl_Wifi.TabIndex = 0;
            // 
            // listBox_Wifi
            // 
            this.listBox_Wifi.Location = new System.Drawing.Point(12, 32);
            this.listBox_Wifi.Name = "listBox_Wifi";
            this.listBox_Wifi.Size = new System.Drawing.Size(230, 108);
            this.listBox_Wifi.TabIndex = 1;
            // 
            // simpleButton_WifiScan
            // 
            this.simpleButton_WifiScan.Location = new System.Drawing.Point(12, 146);
            this.simpleButton_WifiScan.Name = "simpleButton_WifiScan";
            this.simpleButton_WifiScan.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_WifiScan.Text = "Scan";
            this.simpleButton_WifiScan.Click += new System.EventHandler(this.simpleButton_WifiScan_Click);
            this.simpleButton_WifiScan.TabIndex = 2;
            // 
            // simpleButton_WifiConnect
            // 
            this.simpleButton_WifiConnect.Location = new System.Drawing.Point(167, 146);
            this.simpleButton_WifiConnect.Name = "simpleButton_WifiConnect";
            this.simpleButton_WifiConnect.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_WifiConnect.Text = "Join";
            this.simpleButton_WifiConnect.Click += new System.EventHandler(this.simpleButton_WifiConnect_Click);
            this.simpleButton_WifiConnect.TabIndex = 3;
            // 
            // labelControl_Url
            // 
            this.labelControl_Url.Location = new System.Drawing.Point(260, 12);
            this.labelControl_Url.Name = "labelControl_Url";
            this.labelControl_Url.Text = "Camera Page";
            this.labelControl_Url.TabIndex = 4;
            // 
            // textEdit_Url
            // 
            this.textEdit_Url.Location = new System.Drawing.Point(260, 32);
            this.textEdit_Url.Name = "textEdit_Url";
            this.textEdit_Url.Size = new System.Drawing.Size(190, 22);
            this.textEdit_Url.TabIndex = 5;
            // 
            // simpleButton_Connect
            // 
            this.simpleButton_Connect.Location = new System.Drawing.Point(456, 31);
            this.simpleButton_Connect.Name = "simpleButton_Connect";
            this.simpleButton_Connect.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Connect.Text = "Connect";
            this.simpleButton_Connect.Click += new System.EventHandler(this.simpleButton_Connect_Click);
            this.simpleButton_Connect.TabIndex = 6;
            // 
            // labelControl_State
            // 
            this.labelControl_State.Location = new System.Drawing.Point(260, 60);
            this.labelControl_State.Name = "labelControl_State";
            this.labelControl_State.Text = "Disconnected";
            this.labelControl_State.TabIndex = 7;
            // 
            // labelControl_Flip
            // 
            this.labelControl_Flip.Location = new System.Drawing.Point(260, 88);
            this.labelControl_Flip.Name = "labelControl_Flip";
            this.labelControl_Flip.Text = "Flip";
            this.labelControl_Flip.TabIndex = 8;
            // 
            // comboBoxEdit_Flip
            // 
            this.comboBoxEdit_Flip.Location = new System.Drawing.Point(381, 85);
            this.comboBoxEdit_Flip.Name = "comboBoxEdit_Flip";
            this.comboBoxEdit_Flip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Flip.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Flip.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEdit_Flip.TabIndex = 9;
            // 
            // labelControl_Mirror
            // 
            this.labelControl_Mirror.Location = new System.Drawing.Point(260, 116);
            this.labelControl_Mirror.Name = "labelControl_Mirror";
            this.labelControl_Mirror.Text = "Mirror";
            this.labelControl_Mirror.TabIndex = 10;
            // 
            // comboBoxEdit_Mirror
            // 
            this.comboBoxEdit_Mirror.Location = new System.Drawing.Point(381, 113);
            this.comboBoxEdit_Mirror.Name = "comboBoxEdit_Mirror";
            this.comboBoxEdit_Mirror.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Mirror.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Mirror.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEdit_Mirror.TabIndex = 11;
            // 
            // labelControl_Shading
            // 
            this.labelControl_Shading.Location = new System.Drawing.Point(260, 144);
            this.labelControl_Shading.Name = "labelControl_Shading";
            this.labelControl_Shading.Text = "Shading";
            this.labelControl_Shading.TabIndex = 12;
            // 
            // comboBoxEdit_Shading
            // 
            this.comboBoxEdit_Shading.Location = new System.Drawing.Point(381, 141);
            this.comboBoxEdit_Shading.Name = "comboBoxEdit_Shading";
            this.comboBoxEdit_Shading.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Shading.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Shading.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEdit_Shading.TabIndex = 13;
            // 
            // labelControl_Sense
            // 
            this.labelControl_Sense.Location = new System.Drawing.Point(260, 172);
            this.labelControl_Sense.Name = "labelControl_Sense";
            this.labelControl_Sense.Text = "Sense";
            this.labelControl_Sense.TabIndex = 14;
            // 
            // comboBoxEdit_Sense
            // 
            this.comboBoxEdit_Sense.Location = new System.Drawing.Point(381, 169);
            this.comboBoxEdit_Sense.Name = "comboBoxEdit_Sense";
            this.comboBoxEdit_Sense.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Sense.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Sense.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEdit_Sense.TabIndex = 15;
            // 
            // labelControl_Grid
            // 
            this.labelControl_Grid.Location = new System.Drawing.Point(260, 200);
            this.labelControl_Grid.Name = "labelControl_Grid";
            this.labelControl_Grid.Text = "Grid";
            this.labelControl_Grid.TabIndex = 16;
            // 
            // comboBoxEdit_Grid
            // 
            this.comboBoxEdit_Grid.Location = new System.Drawing.Point(381, 197);
            this.comboBoxEdit_Grid.Name = "comboBoxEdit_Grid";
            this.comboBoxEdit_Grid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Grid.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Grid.Size = new System.Drawing.Size(150, 22);
            this.comboBoxEdit_Grid.TabIndex = 17;
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Location = new System.Drawing.Point(456, 226);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Apply.Text = "Apply";
            this.simpleButton_Apply.Click += new System.EventHandler(this.simpleButton_Apply_Click);
            this.simpleButton_Apply.TabIndex = 18;
            // 
            // labelControl_RtspUrl
            // 
            this.labelControl_RtspUrl.Location = new System.Drawing.Point(12, 270);
            this.labelControl_RtspUrl.Name = "labelControl_RtspUrl";
            this.labelControl_RtspUrl.Text = "RTSP URL";
            this.labelControl_RtspUrl.TabIndex = 19;
            // 
            // textEdit_RtspUrl
            // 
            this.textEdit_RtspUrl.Location = new System.Drawing.Point(80, 267);
            this.textEdit_RtspUrl.Name = "textEdit_RtspUrl";
            this.textEdit_RtspUrl.Size = new System.Drawing.Size(451, 22);
            this.textEdit_RtspUrl.TabIndex = 20;
            // 
            // labelControl_ID
            // 
            this.labelControl_ID.Location = new System.Drawing.Point(12, 300);
            this.labelControl_ID.Name = "labelControl_ID";
            this.labelControl_ID.Text = "ID";
            this.labelControl_ID.TabIndex = 21;
            // 
            // textEdit_ID
            // 
            this.textEdit_ID.Location = new System.Drawing.Point(80, 297);
            this.textEdit_ID.Name = "textEdit_ID";
            this.textEdit_ID.Size = new System.Drawing.Size(120, 22);
            this.textEdit_ID.TabIndex = 22;
            // 
            // labelControl_Password
            // 
            this.labelControl_Password.Location = new System.Drawing.Point(210, 300);
            this.labelControl_Password.Name = "labelControl_Password";
            this.labelControl_Password.Text = "Password";
            this.labelControl_Password.TabIndex = 23;
            // 
            // textEdit_Password
            // 
            this.textEdit_Password.Location = new System.Drawing.Point(270, 297);
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Size = new System.Drawing.Size(120, 22);
            this.textEdit_Password.UseSystemPasswordChar = true;
            this.textEdit_Password.TabIndex = 24;
            // 
            // simpleButton_Video
            // 
            this.simpleButton_Video.Location = new System.Drawing.Point(456, 296);
            this.simpleButton_Video.Name = "simpleButton_Video";
            this.simpleButton_Video.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Video.Text = "Video";
            this.simpleButton_Video.Click += new System.EventHandler(this.simpleButton_Video_Click);
            this.simpleButton_Video.TabIndex = 25;
            // 
            // EVRETIA400SettingForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(543, 334);
            this.Controls.Add(this.simpleButton_Video);
            this.Controls.Add(this.textEdit_Password);
            this.Controls.Add(this.labelControl_Password);
            this.Controls.Add(this.textEdit_ID);
            this.Controls.Add(this.labelControl_ID);
            this.Controls.Add(this.textEdit_RtspUrl);
            this.Controls.Add(this.labelControl_RtspUrl);
            this.Controls.Add(this.simpleButton_Apply);
            this.Controls.Add(this.comboBoxEdit_Grid);
            this.Controls.Add(this.labelControl_Grid);
            this.Controls.Add(this.comboBoxEdit_Sense);
            this.Controls.Add(this.labelControl_Sense);
            this.Controls.Add(this.comboBoxEdit_Shading);
            this.Controls.Add(this.labelControl_Shading);
            this.Controls.Add(this.comboBoxEdit_Mirror);
            this.Controls.Add(this.labelControl_Mirror);
            this.Controls.Add(this.comboBoxEdit_Flip);
            this.Controls.Add(this.labelControl_Flip);
            this.Controls.Add(this.labelControl_State);
            this.Controls.Add(this.simpleButton_Connect);
            this.Controls.Add(this.textEdit_Url);
            this.Controls.Add(this.labelControl_Url);
            this.Controls.Add(this.simpleButton_WifiConnect);
            this.Controls.Add(this.simpleButton_WifiScan);
            this.Controls.Add(this.listBox_Wifi);
            this.Controls.Add(this.labelControl_Wifi);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Image = global::WVMSB.Properties.Resources.IMAGE_EVRETIA400;
            this.Name = "EVRETIA400SettingForm";
            this.Text = "EVRETIA400 Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EVRETIA400SettingForm_FormClosing);
            this.Load += new System.EventHandler(this.EVRETIA400SettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Url.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Flip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Mirror.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Shading.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Sense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Grid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_RtspUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Password.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl_Wifi;
        private System.Windows.Forms.ListBox listBox_Wifi;
        private DevExpress.XtraEditors.SimpleButton simpleButton_WifiScan;
        private DevExpress.XtraEditors.SimpleButton simpleButton_WifiConnect;
        private DevExpress.XtraEditors.LabelControl labelControl_Url;
        private DevExpress.XtraEditors.TextEdit textEdit_Url;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Connect;
        private DevExpress.XtraEditors.LabelControl labelControl_State;
        private DevExpress.XtraEditors.LabelControl labelControl_Flip;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Flip;
        private DevExpress.XtraEditors.LabelControl labelControl_Mirror;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Mirror;
        private DevExpress.XtraEditors.LabelControl labelControl_Shading;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Shading;
        private DevExpress.XtraEditors.LabelControl labelControl_Sense;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Sense;
        private DevExpress.XtraEditors.LabelControl labelControl_Grid;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Grid;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Apply;
        private DevExpress.XtraEditors.LabelControl labelControl_RtspUrl;
        private DevExpress.XtraEditors.TextEdit textEdit_RtspUrl;
        private DevExpress.XtraEditors.LabelControl labelControl_ID;
        private DevExpress.XtraEditors.TextEdit textEdit_ID;
        private DevExpress.XtraEditors.LabelControl labelControl_Password;
        private DevExpress.XtraEditors.TextEdit textEdit_Password;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Video;
    }
}
