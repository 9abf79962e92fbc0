// Stand-in for Emgu.CV.UI's ImageBox (not served here): a PictureBox that shows an IImage.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Emgu.CV.UI
{
    public class ImageBox : PictureBox
    {
        public enum FunctionalModeOption { Minimum = 0, RightClickMenu = 1, PanAndZoom = 2, Everything = 3 }

        public FunctionalModeOption FunctionalMode { get; set; } = FunctionalModeOption.Everything;

        IImage _image;

        /// <summary>
        /// May be set from any thread: the image is copied to a bitmap at once, so the caller may
        /// dispose it, and the bitmap is shown on the UI thread.
        /// </summary>
        public new IImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Bitmap bitmap = value == null ? null : value.ToBitmap();
                if (InvokeRequired)
                {
                    try { BeginInvoke((Action)(() => ShowBitmap(bitmap))); }
                    catch (InvalidOperationException) { if (bitmap != null) bitmap.Dispose(); }
                }
                else
                {
                    ShowBitmap(bitmap);
                }
            }
        }

        void ShowBitmap(Bitmap bitmap)
        {
            System.Drawing.Image old = base.Image;
            base.Image = bitmap;
            if (old != null) old.Dispose();
        }
    }
}
