/*
 * Keeps at most one topmost "Connecting" wait window, tracked in a static field. ShowProgress
 * creates and shows it on the parent's thread, centered on screen and owned by the parent when one
 * is given. HideProgress closes it and clears the field, marshalling to the window's thread when
 * needed. The progress animation stays hidden from construction until OnLoad reveals it.
 */
using System;
using System.Windows.Forms;
using WVMSB.Properties;

namespace WVMSB
{
    public class WebProgressForm : DevExpress.XtraEditors.XtraForm
    {
        public WebProgressForm()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            progressPanel1.Visible = false;
        }

        /// <summary>
        /// The single shared instance; null means no window is shown. It has no lock, so creating
        /// and clearing it both go through the form's UI thread.
        /// </summary>
        static WebProgressForm _form = null;

        /// <summary>
        /// Does nothing while a window already exists, so repeated calls never stack windows;
        /// when called from elsewhere, creation runs on the parent's thread and is waited for, so
        /// a hide that follows finds the window.
        /// </summary>
        public static void ShowProgress(Form parent)
        {
            if (_form == null)
            {
                Action action = () =>
                {
                    // Checked again because the action may run later on the parent's thread, after
                    // another call has already created the window.
                    if (_form != null) return;
                    _form = new WebProgressForm();

                    if (parent != null)
                    {
                        // The Owner keeps the window above the parent and ties it to the parent's
                        // minimize and close; positioning is CenterScreen in both branches.
                        _form.Owner = parent;
                        _form.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else
                    {
                        _form.StartPosition = FormStartPosition.CenterScreen;
                    }
                    _form.TopMost = true;
                    _form.Show();
                };
                if (parent != null && parent.InvokeRequired)
                {
                    parent.Invoke(action);
                }
                else
                {
                    action.Invoke();
                }
            }
        }

        public static void HideProgress()
        {
            if (_form != null)
            {
                Action action = () =>
                {
                    _form.Close();
                    _form = null;
                };
                // BeginInvoke returns before the window closes, so _form stays non-null until the
                // queued action runs; a ShowProgress in that gap sees the old window and does
                // nothing.
                if (_form.InvokeRequired)
                {
                    _form.BeginInvoke(action);
                }
                else
                {
                    action.Invoke();
                }
            }
        }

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Caption = "";
            this.progressPanel1.Description = "Please wait for a moment.";
            this.progressPanel1.Location = new System.Drawing.Point(28, 9);
            this.progressPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.ShowCaption = false;
            this.progressPanel1.Size = new System.Drawing.Size(205, 37);
            this.progressPanel1.TabIndex = 0;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // WebProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(245, 77);
            this.ControlBox = false;
            this.Controls.Add(this.progressPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.SvgImage = global::WVMSB.Properties.Resources.about;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "WebProgressForm";
            this.Text = "Connecting";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The progress panel, hidden in the constructor, is made visible once the form loads.
            progressPanel1.Visible = true;
        }
    }
}
