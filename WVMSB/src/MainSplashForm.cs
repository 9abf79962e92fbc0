/*
 * Shows a DevExpress splash screen with the resource logo above a marquee progress bar and closes
 * itself after four seconds. The timer tick and the closing override both call StopTimer, which
 * stops the timer and sets it to null, so whichever runs second does nothing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.ComponentModel;
using System.Drawing;
using WVMSResourceCommon;

namespace WVMSB
{
    public class MainSplashForm : SplashScreen
    {
        private System.Windows.Forms.Timer _timer;
        private MarqueeProgressBarControl progressBarControl;
        private PictureEdit peLogo;
        private System.ComponentModel.IContainer components = null;

        public MainSplashForm()
        {
            this.InitializeComponent();
            // Needs MainInstance.I.Res to be loaded before this form is constructed.
            this.peLogo.EditValue = MainInstance.I.Res.GetImage(WVMSResProviderBase.IMAGE_LOGO);

            _timer = new System.Windows.Forms.Timer();
            _timer.Tick += new EventHandler(Timer_Tick);
            // 4 seconds.
            _timer.Interval = 4000; // 4초
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            StopTimer();
            this.Close();
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            StopTimer();
        }

        private void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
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
            this.progressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.peLogo = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLogo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl.EditValue = 0;
            this.progressBarControl.Location = new System.Drawing.Point(0, 237);
            this.progressBarControl.Margin = new System.Windows.Forms.Padding(0);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(481, 11);
            this.progressBarControl.TabIndex = 5;
            // 
            // peLogo
            // 
            this.peLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peLogo.EditValue = null ;
            this.peLogo.Location = new System.Drawing.Point(0, 2);
            this.peLogo.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.peLogo.Name = "peLogo";
            this.peLogo.Properties.AllowFocused = false;
            this.peLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peLogo.Properties.Appearance.Options.UseBackColor = true;
            this.peLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peLogo.Properties.ShowMenu = false;
            this.peLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.peLogo.Size = new System.Drawing.Size(481, 233);
            this.peLogo.TabIndex = 8;
            // 
            // MainSplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(483, 248);
            this.Controls.Add(this.peLogo);
            this.Controls.Add(this.progressBarControl);
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = "MainSplashForm";
            this.Text = "MainSplashForm";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLogo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
