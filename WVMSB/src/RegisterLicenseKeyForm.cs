/*
 * Dialog for replacing the registered license key. Load shows the current key from MainInstance.
 * Register first removes any existing key from the license manager and clears LicenseKey, then
 * adds the typed key, so a failed add leaves no key registered. Close returns DialogResult.OK.
 */
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using ZENTETROLic_Lib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WVMSCommon;
using WVMSB.Properties;

namespace WVMSB
{
    public class RegisterLicenseKeyForm : XtraForm
    {
        private TextEdit textEdit_LicenseKey;
        private SimpleButton simpleButton_Register_LicenseKey;
        private SimpleButton simpleButton_Close;
        private LabelControl labelControl_License;
        private System.ComponentModel.IContainer components = null;

        public RegisterLicenseKeyForm()
        {
            InitializeComponent();
        }

        private void RegisterLicenseKeyForm_Load(object sender, EventArgs e)
        {
            textEdit_LicenseKey.Text = MainInstance.I.LicenseKey;
            textEdit_LicenseKey.Focus();
        }

        
        private void RegisterLicenseKeyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
             
        }

        private void RegisterLicenseKeyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The old key is removed before the new one is tried. If the user registers the same key
        /// again and the add fails, no key remains.
        /// </summary>
        private void simpleButton_Register_LicenseKey_Click(object sender, EventArgs e)
        {
            // Remove current license key
            if (!string.IsNullOrEmpty(MainInstance.I.LicenseKey))
            {
                MainInstance.I.LicMan.RemoveKey(MainInstance.I.LicenseKey); // Remove license key
                MainInstance.I.LicenseKey = string.Empty;
            }

            // Set new license key
            string strLicenseKey    = textEdit_LicenseKey.Text;
            string strError         = default;
            // The license manager writes any error text into strError; success is checked only
            // through the returned code.
            int hr                  = MainInstance.I.LicMan.AddKey(strLicenseKey, ref strError);
            if (hr == (int)ZENTETROLicManager_V1.RESULT.SUCCESS)
            {
                // Check the return value
                MainInstance.I.LicenseKey = strLicenseKey;
                XtraMessageBox.Show("The license key has been successfully registered.", "License", MessageBoxButtons.OK);
            }
            else
            {
                // The message shows the numeric result code from AddKey.
                XtraMessageBox.Show(string.Format("License key registration failed! [{0}]",hr), "Error", MessageBoxButtons.OK);
            }

        }

        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            // The dialog returns OK no matter whether a key was registered.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        private void InitializeComponent()
        {
            textEdit_LicenseKey = new TextEdit();
            simpleButton_Register_LicenseKey = new SimpleButton();
            simpleButton_Close = new SimpleButton();
            labelControl_License = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)textEdit_LicenseKey.Properties).BeginInit();
            SuspendLayout();
            // 
            // textEdit_LicenseKey
            // 
            textEdit_LicenseKey.Location = new System.Drawing.Point(58, 15);
            textEdit_LicenseKey.Name = "textEdit_LicenseKey";
            textEdit_LicenseKey.Size = new Size(246, 20);
            textEdit_LicenseKey.TabIndex = 8;
            // 
            // simpleButton_Register_LicenseKey
            // 
            simpleButton_Register_LicenseKey.Location = new System.Drawing.Point(310, 14);
            simpleButton_Register_LicenseKey.Name = "simpleButton_Register_LicenseKey";
            simpleButton_Register_LicenseKey.Size = new Size(75, 23);
            simpleButton_Register_LicenseKey.TabIndex = 10;
            simpleButton_Register_LicenseKey.Text = @"Register";
            simpleButton_Register_LicenseKey.Click += simpleButton_Register_LicenseKey_Click;
            // 
            // simpleButton_Close
            // 
            simpleButton_Close.Location = new System.Drawing.Point(310, 82);
            simpleButton_Close.Name = "simpleButton_Close";
            simpleButton_Close.Size = new Size(75, 23);
            simpleButton_Close.TabIndex = 11;
            simpleButton_Close.Text = @"Close";
            simpleButton_Close.Click += simpleButton_Close_Click;
            // 
            // labelControl_License
            // 
            labelControl_License.Location = new System.Drawing.Point(12, 18);
            labelControl_License.Name = "labelControl_License";
            labelControl_License.Size = new Size(40, 14);
            labelControl_License.TabIndex = 6;
            labelControl_License.Text = @"License";
            // 
            // RegisterLicenseKeyForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(397, 117);
            Controls.Add(textEdit_LicenseKey);
            Controls.Add(simpleButton_Register_LicenseKey);
            Controls.Add(simpleButton_Close);
            Controls.Add(labelControl_License);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ((ImageOptions)IconOptions).SvgImage = Resources.security_key;
            Name = "RegisterLicenseKeyForm";
            Text = "Register License";
            FormClosing += RegisterLicenseKeyForm_FormClosing;
            FormClosed += RegisterLicenseKeyForm_FormClosed;
            Load += RegisterLicenseKeyForm_Load;
            ((System.ComponentModel.ISupportInitialize)textEdit_LicenseKey.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
