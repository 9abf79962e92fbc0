/*
 * Shows a fixed-size dialog with two image buttons, one per camera model, and reports which one
 * was clicked. The constructor builds the controls, then swaps in images and label text looked up
 * from the shared resource provider. A click stores that model's constant in CameraModel, sets
 * DialogResult to OK and closes the form, so a caller should read CameraModel only after an OK
 * result.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WVMSB.Properties;

namespace WVMSB
{
    public class EVRETIASelectForm : XtraForm
    {
        public const string MODEL_EVRETIA200 = "EVRETIA200";
        public const string MODEL_EVRETIA400 = "EVRETIA400";

        /// <summary>
        /// Stays null until a button is clicked, then holds one of the two MODEL_ constants.
        /// </summary>
        public string CameraModel;

        private SimpleButton simpleButton_EVRETIA400;
        private SimpleButton simpleButton_EVRETIA200;
        private LabelControl labelControl_EVRETIA400;
        private LabelControl labelControl_EVRETIA200;
        private System.ComponentModel.IContainer components = null;

        public EVRETIASelectForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates these controls; the looked-up
            // label text replaces the text set in the designer code.
            simpleButton_EVRETIA200.ImageOptions.Image = MainInstance.I.Res.GetImage(nameof(Resources.IMAGE_EVRETIA200));
            simpleButton_EVRETIA400.ImageOptions.Image = MainInstance.I.Res.GetImage(nameof(Resources.IMAGE_EVRETIA400));  
            labelControl_EVRETIA200.Text = MainInstance.I.Res.GetText(nameof(Resources.TEXT_EVRETIA200));
            labelControl_EVRETIA400.Text = MainInstance.I.Res.GetText(nameof(Resources.TEXT_EVRETIA400));

        }

        private void EVRETIASelectForm_Load(object sender, EventArgs e)
        {

        }
        private void EVRETIASelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        private void EVRETIASelectForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        
        }

        #region Event Callback
        private void simpleButton_EVRETIA400_Click(object sender, System.EventArgs e)
        {
            CameraModel = MODEL_EVRETIA400;
            // Setting OK before Close makes ShowDialog return OK; closing the window any other way
            // leaves CameraModel null.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void simpleButton_EVRETIA200_Click(object sender, System.EventArgs e)
        {
            CameraModel = MODEL_EVRETIA200;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        #region Win Component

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
            this.labelControl_EVRETIA400 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_EVRETIA200 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_EVRETIA200 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_EVRETIA400 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl_EVRETIA400
            // 
            this.labelControl_EVRETIA400.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl_EVRETIA400.Appearance.Options.UseFont = true;
            this.labelControl_EVRETIA400.Appearance.Options.UseTextOptions = true;
            this.labelControl_EVRETIA400.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_EVRETIA400.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl_EVRETIA400.Location = new System.Drawing.Point(26, 178);
            this.labelControl_EVRETIA400.Name = "labelControl_EVRETIA400";
            this.labelControl_EVRETIA400.Size = new System.Drawing.Size(175, 14);
            this.labelControl_EVRETIA400.TabIndex = 0;
            this.labelControl_EVRETIA400.Text = "EVRETIA400/WG3+/WG4+";
            // 
            // labelControl_EVRETIA200
            // 
            this.labelControl_EVRETIA200.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl_EVRETIA200.Appearance.Options.UseFont = true;
            this.labelControl_EVRETIA200.Appearance.Options.UseTextOptions = true;
            this.labelControl_EVRETIA200.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_EVRETIA200.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl_EVRETIA200.Location = new System.Drawing.Point(223, 178);
            this.labelControl_EVRETIA200.Name = "labelControl_EVRETIA200";
            this.labelControl_EVRETIA200.Size = new System.Drawing.Size(175, 14);
            this.labelControl_EVRETIA200.TabIndex = 0;
            this.labelControl_EVRETIA200.Text = MODEL_EVRETIA200;
            // 
            // simpleButton_EVRETIA200
            // 
            this.simpleButton_EVRETIA200.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton_EVRETIA200.Appearance.Options.UseFont = true;
            this.simpleButton_EVRETIA200.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_EVRETIA200.ImageOptions.SvgImageSize = new System.Drawing.Size(100, 100);
            this.simpleButton_EVRETIA200.Location = new System.Drawing.Point(223, 41);
            this.simpleButton_EVRETIA200.Name = "simpleButton_EVRETIA200";
            this.simpleButton_EVRETIA200.Size = new System.Drawing.Size(175, 131);
            this.simpleButton_EVRETIA200.TabIndex = 2;
            this.simpleButton_EVRETIA200.TabStop = false;
            this.simpleButton_EVRETIA200.Click += new System.EventHandler(simpleButton_EVRETIA200_Click);
            // 
            // simpleButton_EVRETIA400
            // 
            this.simpleButton_EVRETIA400.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton_EVRETIA400.Appearance.Options.UseFont = true;
            this.simpleButton_EVRETIA400.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_EVRETIA400.ImageOptions.SvgImageSize = new System.Drawing.Size(100, 100);
            this.simpleButton_EVRETIA400.Location = new System.Drawing.Point(26, 41);
            this.simpleButton_EVRETIA400.Name = "simpleButton_EVRETIA400";
            this.simpleButton_EVRETIA400.Size = new System.Drawing.Size(175, 131);
            this.simpleButton_EVRETIA400.TabIndex = 1;
            this.simpleButton_EVRETIA400.TabStop = false;
            this.simpleButton_EVRETIA400.Click += new System.EventHandler(simpleButton_EVRETIA400_Click);
            // 
            // EVRETIASelectForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(426, 240);
            this.Controls.Add(this.labelControl_EVRETIA200);
            this.Controls.Add(this.labelControl_EVRETIA400);
            this.Controls.Add(this.simpleButton_EVRETIA200);
            this.Controls.Add(this.simpleButton_EVRETIA400);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.SvgImage = global::WVMSB.Properties.Resources.selecttool_pantool;
            this.Name = "EVRETIASelectForm";
            this.Text = "Select Camera Model";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EVRETIASelectForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EVRETIASelectForm_FormClosed);
            this.Load += new System.EventHandler(this.EVRETIASelectForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
