namespace WVMSB
{
    partial class WVMSBSettingForm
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
            this.labelControl_CameraMode = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_CameraMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_VideoDirectory = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_VideoDirectory = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_VideoDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.checkBox_LogToFile = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoReconnectWifi = new System.Windows.Forms.CheckBox();
            this.simpleButton_RegisterLicense = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_CameraMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_VideoDirectory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl_CameraMode
            // 
            this.labelControl_CameraMode.Location = new System.Drawing.Point(12, 15);
            this.labelControl_CameraMode.Name = "labelControl_CameraMode";
            this.labelControl_CameraMode.TabIndex = 0;
            this.labelControl_CameraMode.Text = "Camera Size / FPS";
            // 
            // comboBoxEdit_CameraMode
            // 
            this.comboBoxEdit_CameraMode.Location = new System.Drawing.Point(130, 12);
            this.comboBoxEdit_CameraMode.Name = "comboBoxEdit_CameraMode";
            this.comboBoxEdit_CameraMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_CameraMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_CameraMode.Size = new System.Drawing.Size(250, 22);
            this.comboBoxEdit_CameraMode.TabIndex = 1;
            // 
            // labelControl_VideoDirectory
            // 
            this.labelControl_VideoDirectory.Location = new System.Drawing.Point(12, 47);
            this.labelControl_VideoDirectory.Name = "labelControl_VideoDirectory";
            this.labelControl_VideoDirectory.TabIndex = 2;
            this.labelControl_VideoDirectory.Text = "Record Folder";
            // 
            // textEdit_VideoDirectory
            // 
            this.textEdit_VideoDirectory.Location = new System.Drawing.Point(130, 44);
            this.textEdit_VideoDirectory.Name = "textEdit_VideoDirectory";
            this.textEdit_VideoDirectory.Size = new System.Drawing.Size(214, 22);
            this.textEdit_VideoDirectory.TabIndex = 3;
            // 
            // simpleButton_VideoDirectory
            // 
            this.simpleButton_VideoDirectory.Location = new System.Drawing.Point(350, 43);
            this.simpleButton_VideoDirectory.Name = "simpleButton_VideoDirectory";
            this.simpleButton_VideoDirectory.Size = new System.Drawing.Size(30, 23);
            this.simpleButton_VideoDirectory.TabIndex = 4;
            this.simpleButton_VideoDirectory.Text = "...";
            this.simpleButton_VideoDirectory.Click += new System.EventHandler(this.simpleButton_VideoDirectory_Click);
            // 
            // checkBox_LogToFile
            // 
            this.checkBox_LogToFile.AutoSize = true;
            this.checkBox_LogToFile.Location = new System.Drawing.Point(130, 76);
            this.checkBox_LogToFile.Name = "checkBox_LogToFile";
            this.checkBox_LogToFile.TabIndex = 5;
            this.checkBox_LogToFile.Text = "Log to file";
            // 
            // checkBox_AutoReconnectWifi
            // 
            this.checkBox_AutoReconnectWifi.AutoSize = true;
            this.checkBox_AutoReconnectWifi.Location = new System.Drawing.Point(130, 102);
            this.checkBox_AutoReconnectWifi.Name = "checkBox_AutoReconnectWifi";
            this.checkBox_AutoReconnectWifi.TabIndex = 6;
            this.checkBox_AutoReconnectWifi.Text = "Wi-Fi auto-reconnect";
            // 
            // simpleButton_RegisterLicense
            // 
            this.simpleButton_RegisterLicense.Location = new System.Drawing.Point(12, 140);
            this.simpleButton_RegisterLicense.Name = "simpleButton_RegisterLicense";
            this.simpleButton_RegisterLicense.Size = new System.Drawing.Size(120, 23);
            this.simpleButton_RegisterLicense.TabIndex = 7;
            this.simpleButton_RegisterLicense.Text = "Register License";
            this.simpleButton_RegisterLicense.Click += new System.EventHandler(this.simpleButton_RegisterLicense_Click);
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Location = new System.Drawing.Point(224, 140);
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_OK.TabIndex = 8;
            this.simpleButton_OK.Text = "OK";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // simpleButton_Cancel
            // 
            this.simpleButton_Cancel.Location = new System.Drawing.Point(305, 140);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Cancel.TabIndex = 9;
            this.simpleButton_Cancel.Text = "Cancel";
            this.simpleButton_Cancel.Click += new System.EventHandler(this.simpleButton_Cancel_Click);
            // 
            // WVMSBSettingForm
            // 
            this.AcceptButton = this.simpleButton_OK;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButton_Cancel;
            this.ClientSize = new System.Drawing.Size(394, 176);
            this.Controls.Add(this.simpleButton_Cancel);
            this.Controls.Add(this.simpleButton_OK);
            this.Controls.Add(this.simpleButton_RegisterLicense);
            this.Controls.Add(this.checkBox_AutoReconnectWifi);
            this.Controls.Add(this.checkBox_LogToFile);
            this.Controls.Add(this.simpleButton_VideoDirectory);
            this.Controls.Add(this.textEdit_VideoDirectory);
            this.Controls.Add(this.labelControl_VideoDirectory);
            this.Controls.Add(this.comboBoxEdit_CameraMode);
            this.Controls.Add(this.labelControl_CameraMode);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Image = global::WVMSB.Properties.Resources.setting;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WVMSBSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.WVMSBSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_CameraMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_VideoDirectory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl_CameraMode;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_CameraMode;
        private DevExpress.XtraEditors.LabelControl labelControl_VideoDirectory;
        private DevExpress.XtraEditors.TextEdit textEdit_VideoDirectory;
        private DevExpress.XtraEditors.SimpleButton simpleButton_VideoDirectory;
        private System.Windows.Forms.CheckBox checkBox_LogToFile;
        private System.Windows.Forms.CheckBox checkBox_AutoReconnectWifi;
        private DevExpress.XtraEditors.SimpleButton simpleButton_RegisterLicense;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Cancel;
    }
}
