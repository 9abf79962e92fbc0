// Stand-in for DevExpress WinForms (not served here): skins, the splash screen and the wait
// panel. Skins are names only: every form keeps the plain WinForms look.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = "DevExpress Style";

        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        internal SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; private set; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>
        /// The skins that can be chosen by name.
        /// </summary>
        public List<SkinContainer> Skins { get; } = new List<SkinContainer>
        {
            new SkinContainer("DevExpress Style"), new SkinContainer("DevExpress Dark Style"),
            new SkinContainer("Office 2019 Black"), new SkinContainer("Office 2019 Colorful"),
            new SkinContainer("Office 2019 Dark Gray"), new SkinContainer("Office 2019 White"),
            new SkinContainer("Basic"), new SkinContainer("The Bezier"), new SkinContainer("WXI"),
        };

        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// A borderless form in the middle of the screen.
    /// </summary>
    public class SplashScreen : XtraEditors.XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// A description line over a running marquee bar.
    /// </summary>
    public class ProgressPanel : Panel
    {
        readonly Label _description = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 10, Style = ProgressBarStyle.Marquee };

        public ProgressPanel()
        {
            Appearance = new AppearanceObject(this);
            Controls.Add(_description);
            Controls.Add(_bar);
        }

        public AppearanceObject Appearance { get; private set; }
        public string Caption { get; set; }
        public bool ShowCaption { get; set; }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
    }
}
