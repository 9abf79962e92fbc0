// Stand-in for DevExpress WinForms (not served here): appearance, image options and SVG images.
// SVG is not rendered: an SvgImage is drawn as a blank image of the size asked for.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        internal Action Changed;
        HorzAlignment _hAlignment;
        VertAlignment _vAlignment;
        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; Changed?.Invoke(); } }

        /// <summary>
        /// The alignment as a ContentAlignment; Default is near horizontally and centred vertically.
        /// </summary>
        internal ContentAlignment ToContentAlignment()
        {
            int col = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>
    /// Font and colours given to the control that owns it as they are set.
    /// </summary>
    public class AppearanceObject
    {
        readonly Control _owner;
        Font _font;
        Color _foreColor, _backColor;

        public AppearanceObject(Control owner = null)
        {
            _owner = owner;
            TextOptions.Changed = () => { var label = _owner as Label; if (label != null) label.TextAlign = TextOptions.ToContentAlignment(); };
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get { return _font; } set { _font = value; if (_owner != null) _owner.Font = value; } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; if (_owner != null) _owner.ForeColor = value; } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; if (_owner != null) _owner.BackColor = value; } }
    }

    /// <summary>
    /// An image, or an SVG image drawn at SvgImageSize; Changed is raised on every change.
    /// </summary>
    public class ImageOptions
    {
        public event EventHandler Changed;
        Image _image;
        Svg.SvgImage _svgImage;
        Size _svgImageSize;

        public Image Image { get { return _image; } set { _image = value; OnChanged(); } }
        public Svg.SvgImage SvgImage { get { return _svgImage; } set { _svgImage = value; OnChanged(); } }
        public Size SvgImageSize { get { return _svgImageSize; } set { _svgImageSize = value; OnChanged(); } }

        /// <summary>
        /// What a control shows: the image, else the SVG image drawn at its size (16x16 when none).
        /// </summary>
        public Image GetImage()
        {
            if (_image != null) return _image;
            if (_svgImage == null) return null;
            return _svgImage.Render(_svgImageSize.IsEmpty ? new Size(16, 16) : _svgImageSize);
        }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG document from a stream, as a ResXFileRef creates it; the document is not read. Its
    /// drawing is a blank image of the size asked for.
    /// </summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
        }

        public Image Render(Size size)
        {
            return new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        }
    }
}
