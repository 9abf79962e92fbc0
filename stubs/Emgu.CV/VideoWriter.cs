// Stand-in for Emgu.CV's VideoWriter (not served here): frames are piped as raw BGR into an ffmpeg
// process that encodes the file, H.264 through libx264 and MPEG-4 through mpeg4.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using Emgu.CV.Util;

namespace Emgu.CV
{
    public class VideoWriter : IDisposable
    {
        Process _encoder;
        readonly Size _size;

        public static int Fourcc(char c1, char c2, char c3, char c4)
        {
            return c1 | (c2 << 8) | (c3 << 16) | (c4 << 24);
        }

        /// <summary>
        /// The ffmpeg encoder for a fourcc, or null for one that has none here.
        /// </summary>
        static string EncoderOf(int fourcc)
        {
            string code = new string(new[] { (char)(fourcc & 0xFF), (char)((fourcc >> 8) & 0xFF), (char)((fourcc >> 16) & 0xFF), (char)((fourcc >> 24) & 0xFF) }).ToUpperInvariant();
            switch (code)
            {
                case "H264": case "X264": case "AVC1": return "libx264";
                case "MP4V": case "FMP4": case "XVID": case "DIVX": return "mpeg4";
            }
            return null;
        }

        /// <summary>
        /// Not opened when the fourcc has no encoder or ffmpeg lacks it.
        /// </summary>
        public VideoWriter(string fileName, int fourcc, double fps, Size size, bool isColor)
        {
            _size = size;
            string encoder = EncoderOf(fourcc);
            if (encoder == null || !FFmpeg.HasEncoder(encoder) || size.Width <= 0 || size.Height <= 0 || fps <= 0) return;

            _encoder = FFmpeg.Start("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-v error -y -f rawvideo -pix_fmt bgr24 -s {0}x{1} -r {2} -i - -c:v {3} -pix_fmt yuv420p {4}",
                size.Width, size.Height, fps, encoder, FFmpeg.Quote(fileName)), true);
        }

        public bool IsOpened { get { return _encoder != null && !_encoder.HasExited; } }

        /// <summary>
        /// A frame whose size is not the writer's is dropped.
        /// </summary>
        public void Write(Mat frame)
        {
            if (!IsOpened || frame == null || frame.Width != _size.Width || frame.Height != _size.Height) return;
            byte[] data = frame.NumberOfChannels == 3 ? frame.Data : frame.ToImage<Structure.Bgr, byte>().Mat.Data;
            _encoder.StandardInput.BaseStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Ends the input and waits for ffmpeg to finish the file.
        /// </summary>
        public void Dispose()
        {
            if (_encoder == null) return;
            try
            {
                _encoder.StandardInput.Close();
                _encoder.WaitForExit(30000);
            }
            catch (Exception) { }
            FFmpeg.Kill(_encoder);
            _encoder = null;
        }
    }
}
