// Stand-in for Emgu.CV (not served here): Mat and Image<TColor, TDepth> as plain 8-bit BGR/BGRA
// pixel buffers, with the conversions to and from System.Drawing.Bitmap that the program calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Emgu.Util;

namespace Emgu.Util
{
    /// <summary>
    /// Base of the objects that hold pixel data.
    /// </summary>
    public abstract class UnmanagedObject : IDisposable
    {
        public virtual void Dispose() { }
    }
}

namespace Emgu.CV.Structure
{
    public interface IColor { int Dimension { get; } }
    /// <summary>
    /// Bgr and Bgra carry no channel values here and only report a count; Emgu.CV's structures hold
    /// Blue, Green and Red (and Alpha) values.
    /// </summary>
    public struct Bgr : IColor { public int Dimension { get { return 3; } } }
    public struct Bgra : IColor { public int Dimension { get { return 4; } } }
}

namespace Emgu.CV.CvEnum
{
    /// <summary>
    /// Only two interpolation modes exist in this stub; Emgu.CV's Inter also has Cubic, Area,
    /// Lanczos4 and others.
    /// </summary>
    public enum Inter { Nearest = 0, Linear = 1 }

    public enum CapProp { PosMsec = 0, PosFrames = 1, FrameWidth = 3, FrameHeight = 4, Fps = 5, FrameCount = 7 }
}

namespace Emgu.CV
{
    public interface IImage : IDisposable
    {
        Size Size { get; }
        Bitmap ToBitmap();
    }

    /// <summary>
    /// Rows of Width * NumberOfChannels bytes, with no padding.
    /// </summary>
    public class Mat : UnmanagedObject, IOutputArray
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int NumberOfChannels { get; private set; }
        public byte[] Data { get; private set; }

        public Mat() { Data = new byte[0]; NumberOfChannels = 3; }

        public Mat(int width, int height, int channels, byte[] data)
        {
            Width = width; Height = height; NumberOfChannels = channels; Data = data;
        }

        public bool IsEmpty { get { return Data == null || Data.Length == 0; } }

        public Size Size { get { return new Size(Width, Height); } }

        internal void SetTo(int width, int height, int channels, byte[] data)
        {
            Width = width; Height = height; NumberOfChannels = channels; Data = data;
        }

        /// <summary>
        /// A copy of the pixels; only 3- and 4-channel data converts, as BGR(A) in the same order.
        /// </summary>
        public Image<TColor, TDepth> ToImage<TColor, TDepth>(bool tryShareData = false)
            where TColor : struct, IColor where TDepth : new()
        {
            var image = new Image<TColor, TDepth>(Width, Height);
            if (image.Mat.NumberOfChannels == NumberOfChannels)
            {
                Buffer.BlockCopy(Data, 0, image.Mat.Data, 0, Data.Length);
            }
            else
            {
                int src = NumberOfChannels, dst = image.Mat.NumberOfChannels;
                for (int i = 0, n = Width * Height; i < n; i++)
                {
                    for (int c = 0; c < dst; c++)
                        image.Mat.Data[i * dst + c] = c < src ? Data[i * src + c] : (byte)255;
                }
            }
            return image;
        }

        /// <summary>
        /// Disposing here only swaps Data for an empty array and keeps Width and Height, whereas
        /// Emgu.CV's Mat frees its native memory.
        /// </summary>
        public override void Dispose() { Data = new byte[0]; }
    }

    public class Image<TColor, TDepth> : UnmanagedObject, IImage where TColor : struct, IColor where TDepth : new()
    {
        public Mat Mat { get; private set; }

        public Image(int width, int height)
        {
            int channels = default(TColor).Dimension;
            // Pixels are always single bytes whatever TDepth is, unlike Emgu.CV, where TDepth sets
            // the element type (for example float).
            Mat = new Mat(width, height, channels, new byte[width * height * channels]);
        }

        public Image(Size size) : this(size.Width, size.Height) { }

        public int Width { get { return Mat.Width; } }
        public int Height { get { return Mat.Height; } }
        public Size Size { get { return Mat.Size; } }

        /// <summary>
        /// Only nearest-neighbour scaling is done, whatever the interpolation asked for.
        /// </summary>
        public Image<TColor, TDepth> Resize(int width, int height, Inter interpolationType)
        {
            var result = new Image<TColor, TDepth>(width, height);
            int ch = Mat.NumberOfChannels;
            for (int y = 0; y < height; y++)
            {
                int sy = y * Height / height;
                for (int x = 0; x < width; x++)
                {
                    int sx = x * Width / width;
                    Buffer.BlockCopy(Mat.Data, (sy * Width + sx) * ch, result.Mat.Data, (y * width + x) * ch, ch);
                }
            }
            return result;
        }

        public Bitmap ToBitmap()
        {
            int ch = Mat.NumberOfChannels;
            var bitmap = new Bitmap(Width, Height, ch == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            for (int y = 0; y < Height; y++)
            {
                Marshal.Copy(Mat.Data, y * Width * ch, bits.Scan0 + y * bits.Stride, Width * ch);
            }
            bitmap.UnlockBits(bits);
            return bitmap;
        }

        public override void Dispose() { Mat.Dispose(); }
    }

    public static class BitmapExtension
    {
        /// <summary>
        /// Copies the bitmap's pixels, converted to 24-bit BGR or 32-bit BGRA as TColor asks.
        /// </summary>
        public static Image<TColor, TDepth> ToImage<TColor, TDepth>(this Bitmap bitmap)
            where TColor : struct, IColor where TDepth : new()
        {
            var image = new Image<TColor, TDepth>(bitmap.Width, bitmap.Height);
            int ch = image.Mat.NumberOfChannels;
            var format = ch == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, format);
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(bits.Scan0 + y * bits.Stride, image.Mat.Data, y * bitmap.Width * ch, bitmap.Width * ch);
            }
            bitmap.UnlockBits(bits);
            return image;
        }
    }
}
