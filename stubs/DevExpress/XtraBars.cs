// Stand-in for DevExpress WinForms (not served here): a BarManager whose bars become tool strips,
// Top and Bottom bars in the form's dock controls and Standalone bars in their own dock control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bars are built into tool strips once, inside EndInit, so a bar or link added later never
    /// appears; a bar docked Left, Right or None is placed in the Top dock control, whereas
    /// DevExpress docks such bars at their own edge or floats them.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarLinkUserDefines { None = 0, Caption = 1, Width = 2 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemCollection : List<BarItem> { }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }

        public BarManager(IContainer container) { container.Add(this); }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public BarItemCollection Items { get; } = new BarItemCollection();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Puts each bar's links on a tool strip in its dock control.
        /// </summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                BarDockControl dock = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl
                    : DockControls.Find(d => !(d is StandaloneBarDockControl) && d.Dock == (bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top));
                if (dock == null) continue;

                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text };
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    strip.Items.Add(link.Item.CreateToolStripItem(link.Width));
                }
                dock.Controls.Add(strip);
            }
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        /// <summary>
        /// Of the user-defined values only the width is used.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool userVisible, int width)
        {
            Item = item;
            if ((userDefines & BarLinkUserDefines.Width) != 0) Width = width;
        }

        public BarItem Item { get; private set; }
        public int Width { get; private set; }
    }

    /// <summary>
    /// Shown on every tool strip that links it; Enabled, Visibility and the image show at once.
    /// </summary>
    public abstract class BarItem : Component
    {
        protected readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        string _caption;
        bool _enabled = true;
        BarItemVisibility _visibility;

        protected BarItem()
        {
            ImageOptions.Changed += (s, e) => Update();
        }

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public string Caption { get { return _caption; } set { _caption = value; Update(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; Update(); } }

        internal abstract ToolStripItem CreateToolStripItem(int width);

        protected ToolStripItem AddLink(ToolStripItem link)
        {
            _links.Add(link);
            Update();
            return link;
        }

        protected virtual void Update()
        {
            foreach (ToolStripItem link in _links)
            {
                link.Enabled = _enabled;
                // Only Never hides a link: OnlyInCustomizing still shows it while the program
                // runs, whereas in DevExpress such an item is visible only while the bars are
                // being customized.
                link.Visible = _visibility != BarItemVisibility.Never;
            }
        }

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(int width)
        {
            var button = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, Name = Name };
            button.Click += (s, e) => PerformClick();
            return AddLink(button);
        }

        protected override void Update()
        {
            base.Update();
            Image image = ImageOptions.GetImage();
            foreach (ToolStripItem link in _links)
            {
                link.Text = Caption;
                link.Image = image;
            }
        }
    }

    /// <summary>
    /// An editor on the strip: a RepositoryItemComboBox shows as its combo box, whose selected
    /// item is EditValue; EditValueChanged is raised when it changes, by code or by the user.
    /// </summary>
    public class BarEditItem : BarItem
    {
        object _editValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                var combo = Edit as RepositoryItemComboBox;
                if (combo != null) combo.Combo.SelectedItem = value;
                SetEditValue(value);
            }
        }

        void SetEditValue(object value)
        {
            if (Equals(_editValue, value)) return;
            _editValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override ToolStripItem CreateToolStripItem(int width)
        {
            var combo = Edit as RepositoryItemComboBox;
            // Any editor other than a combo box becomes a bare TextBox whose text is never copied
            // to EditValue and raises no EditValueChanged, unlike a DevExpress text editor, whose
            // typed text becomes the edit value.
            Control control = combo != null ? (Control)combo.Combo : new TextBox();
            if (combo != null) combo.Combo.SelectedIndexChanged += (s, e) => SetEditValue(combo.Combo.SelectedItem);
            if (width > 0) control.Width = width;
            return AddLink(new ToolStripControlHost(control) { AutoSize = false, Width = control.Width, Name = Name });
        }
    }

    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class StandaloneBarDockControl : BarDockControl { }
}
