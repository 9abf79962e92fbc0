// Stand-in for DevExpress WinForms (not served here): the XtraEditors forms, buttons, labels and
// editors as the plain WinForms controls they stand for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The editors are the plain WinForms controls, and the DevExpress-only settings, such as
    /// editor buttons, border styles, text edit styles and AllowFocused, are kept as values but
    /// change nothing on screen, whereas DevExpress draws with them.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class FormIconOptions : ImageOptions
    {
        Icon _icon;
        public Icon Icon { get { return _icon; } set { _icon = value; OnChanged(); } }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject(this);
            IconOptions.Changed += (s, e) => { if (IconOptions.Icon != null) Icon = IconOptions.Icon; };
        }

        public AppearanceObject Appearance { get; private set; }
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// When set, answers in place of the message box (for a test's own use).
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> ShowHandler;

        public static DialogResult Show(string text) { return Show(text, string.Empty, MessageBoxButtons.OK); }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            if (ShowHandler != null) return ShowHandler(text, caption, buttons);
            return MessageBox.Show(text, caption, buttons);
        }
    }

    public class SimpleButtonImageOptions : ImageOptions
    {
        public ImageLocation Location { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            ImageOptions.Changed += (s, e) => Image = ImageOptions.GetImage();
        }

        public AppearanceObject Appearance { get; private set; }
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        /// <summary>
        /// In Vertical mode the width stays and the height grows to the text.
        /// </summary>
        private void FitHeight()
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical) Height = GetPreferredSize(new Size(Width, 0)).Height;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (Height < GetPreferredSize(new Size(Width, 0)).Height) FitHeight(); }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    /// <summary>
    /// A drop-down list: the combo box that its Properties hold, filling the control.
    /// </summary>
    public class ComboBoxEdit : UserControl
    {
        public ComboBoxEdit()
        {
            Properties.Combo.Dock = DockStyle.Fill;
            Controls.Add(Properties.Combo);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public int SelectedIndex { get { return Properties.Combo.SelectedIndex; } set { Properties.Combo.SelectedIndex = value; } }
        public object SelectedItem { get { return Properties.Combo.SelectedItem; } set { Properties.Combo.SelectedItem = value; } }
        public override string Text { get { return Properties.Combo.Text; } set { Properties.Combo.Text = value; } }
    }

    public class PictureEdit : PictureBox
    {
        object _editValue;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit(this);
        }

        public RepositoryItemPictureEdit Properties { get; private set; }

        public object EditValue
        {
            get { return _editValue; }
            // An EditValue that is not an Image, such as a byte array, shows no picture here,
            // whereas a DevExpress PictureEdit also loads its picture from the bytes.
            set { _editValue = value; Image = value as Image; }
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }

        public RepositoryItem Properties { get; } = new RepositoryItem();
        public object EditValue { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Ellipsis, Glyph }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple, Flat }

    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : System.Collections.Generic.List<EditorButton> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public bool AutoHeight { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    /// <summary>
    /// Holds the combo box that shows it, so Items are the box's items wherever it is placed.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        internal readonly ComboBox Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public ComboBox.ObjectCollection Items { get { return Combo.Items; } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        readonly PictureBox _owner;
        PictureSizeMode _sizeMode;

        internal RepositoryItemPictureEdit(PictureBox owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; private set; }
        public bool AllowFocused { get; set; }
        public bool ShowMenu { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public PictureSizeMode SizeMode
        {
            get { return _sizeMode; }
            set
            {
                _sizeMode = value;
                // Squeeze maps to Zoom, so small pictures are enlarged, whereas DevExpress shows
                // them at their own size and only shrinks those that do not fit; StretchHorizontal
                // and StretchVertical stretch in both directions here.
                _owner.SizeMode = value == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal
                                : value == PictureSizeMode.Zoom || value == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom
                                : PictureBoxSizeMode.StretchImage;
            }
        }
    }
}
