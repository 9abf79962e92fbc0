// Stand-in for Emgu.CV.UI's ImageBox (not served here): a PictureBox that shows an IImage.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Emgu.CV.UI
{
    public class ImageBox : PictureBox
    {
        public enum FunctionalModeOption { Minimum = 0, RightClickMenu = 1, PanAndZoom = 2, Everything = 3 }

        public FunctionalModeOption FunctionalMode { get; set; } = FunctionalModeOption.Everything;

        IImage _image;
        int _assignments;

        /// <summary>
        /// May be set from any thread: the image is copied to a bitmap at once, so the caller may
        /// dispose it, and the bitmap is shown on the UI thread. A bitmap queued for the UI thread
        /// is dropped when Image was set again meanwhile, so a late frame never replaces a later
        /// image (such as the null that clears a closed pane).
        /// </summary>
        public new IImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                int assignment = Interlocked.Increment(ref _assignments);
                Bitmap bitmap = value == null ? null : value.ToBitmap();
                if (InvokeRequired)
                {
                    try { BeginInvoke((Action)(() => ShowBitmap(bitmap, assignment))); }
                    catch (InvalidOperationException) { if (bitmap != null) bitmap.Dispose(); }
                }
                else
                {
                    ShowBitmap(bitmap, assignment);
                }
            }
        }

        void ShowBitmap(Bitmap bitmap, int assignment)
        {
            if (assignment != _assignments)
            {
                if (bitmap != null) bitmap.Dispose();
                return;
            }
            System.Drawing.Image old = base.Image;
            base.Image = bitmap;
            if (old != null) old.Dispose();
        }
    }
}
