using System;
using System.Drawing;
using Emgu.CV;

namespace WVMSB.Util
{
    /// <summary>
    /// Records frames to a video file with the given codec, rate and size.
    /// </summary>
    public class VideoWriterUtil : IDisposable
    {
        private VideoWriter _writer = null;

        /// <summary>
        /// Throws when the writer cannot be opened, for example when the codec is not available,
        /// so the caller can try another codec.
        /// </summary>
        public VideoWriterUtil(string filePath, int fourcc, int fps, Size size, bool isColor)
        {
            _writer = new VideoWriter(filePath, fourcc, fps, size, isColor);
            if (!_writer.IsOpened)
            {
                _writer.Dispose();
                _writer = null;
                throw new InvalidOperationException("Unable to open the video writer: " + filePath);
            }
        }

        public void AddFrame(Mat frame, DateTime time)
        {
            if (_writer != null)
            {
                _writer.Write(frame);
            }
        }

        public void Dispose()
        {
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }
    }
}
