// Stand-in for Emgu.CV's VideoCapture (not served here). A file is probed with ffprobe and
// decoded by an ffmpeg process into raw BGR frames at its own size; Start runs a grab thread that
// raises ImageGrabbed once per frame. Seeking by PosMsec restarts the decoder at that time.
// Cameras are devices and are not opened through this class.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Emgu.CV.CvEnum;
using Emgu.CV.Util;

namespace Emgu.CV
{
    public class VideoCapture : IDisposable
    {
        public enum API { Any = 0, DShow = 700, Msmf = 1400 }

        public event EventHandler ImageGrabbed;

        readonly object _decoderLock = new object();
        readonly object _threadLock = new object();
        readonly string _fileName;
        Process _decoder;
        Thread _thread;
        bool _grabbing;
        byte[] _frame;
        int _width, _height, _frameCount, _posFrames;
        double _fps;

        public VideoCapture(string fileName, API captureApi = API.Any)
        {
            _fileName = fileName;
            if (File.Exists(fileName) && Probe())
            {
                OpenDecoder(0);
            }
        }

        /// <summary>
        /// No camera is reached through this class here: it stays not opened.
        /// </summary>
        public VideoCapture(int camIndex, API captureApi = API.Any) { }

        public bool IsOpened { get { return _decoder != null; } }

        public IntPtr Ptr { get { return IsOpened ? new IntPtr(1) : IntPtr.Zero; } }

        /// <summary>
        /// Reads the first video stream's size, rate and frame count; false when there is none.
        /// </summary>
        bool Probe()
        {
            string output = FFmpeg.Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height,avg_frame_rate,r_frame_rate,nb_frames,duration -of default=nw=1 " + FFmpeg.Quote(_fileName));
            double duration = 0;
            foreach (string line in output.Split('\n'))
            {
                string[] kv = line.Trim().Split('=');
                if (kv.Length != 2) continue;
                switch (kv[0])
                {
                    case "width": int.TryParse(kv[1], out _width); break;
                    case "height": int.TryParse(kv[1], out _height); break;
                    case "avg_frame_rate": if (_fps <= 0) _fps = ParseRate(kv[1]); break;
                    case "r_frame_rate": if (_fps <= 0) _fps = ParseRate(kv[1]); break;
                    case "nb_frames": int.TryParse(kv[1], out _frameCount); break;
                    case "duration": double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out duration); break;
                }
            }
            if (_frameCount <= 0 && duration > 0) _frameCount = (int)Math.Round(duration * _fps);
            return _width > 0 && _height > 0 && _fps > 0;
        }

        static double ParseRate(string rate)
        {
            string[] parts = rate.Split('/');
            double num, den = 1;
            if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out num)) return 0;
            if (parts.Length > 1 && (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out den) || den == 0)) return 0;
            return num / den;
        }

        void OpenDecoder(int startFrame)
        {
            lock (_decoderLock)
            {
                FFmpeg.Kill(_decoder);
                string seek = startFrame > 0 ? "-ss " + (startFrame / _fps).ToString("0.###", CultureInfo.InvariantCulture) + " " : "";
                _decoder = FFmpeg.Start("ffmpeg", "-nostdin -v error " + seek + "-i " + FFmpeg.Quote(_fileName) + " -an -f rawvideo -pix_fmt bgr24 -", false);
                _posFrames = startFrame;
                _frame = null;
            }
        }

        /// <summary>
        /// Reads the next frame; at the end of the file the grabbed frame is empty.
        /// </summary>
        public bool Grab()
        {
            lock (_decoderLock)
            {
                if (_decoder == null) return false;
                byte[] frame = new byte[_width * _height * 3];
                int read = 0;
                Stream stdout = _decoder.StandardOutput.BaseStream;
                while (read < frame.Length)
                {
                    int n = stdout.Read(frame, read, frame.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                _frame = read == frame.Length ? frame : null;
                if (_frame != null) _posFrames++;
                return _frame != null;
            }
        }

        /// <summary>
        /// Copies the last grabbed frame into image, or leaves it empty when there is none.
        /// </summary>
        public bool Retrieve(IOutputArray image, int channel = 0)
        {
            Mat mat = image as Mat;
            byte[] frame;
            lock (_decoderLock) { frame = _frame; }
            if (mat == null) return false;
            if (frame == null) { mat.SetTo(0, 0, 3, new byte[0]); return false; }
            mat.SetTo(_width, _height, 3, (byte[])frame.Clone());
            return true;
        }

        /// <summary>
        /// Starts or resumes the grab thread.
        /// </summary>
        public void Start()
        {
            lock (_threadLock)
            {
                if (!IsOpened) return;
                _grabbing = true;
                if (_thread == null)
                {
                    _thread = new Thread(GrabLoop) { IsBackground = true, Name = "VideoCapture" };
                    _thread.Start();
                }
            }
        }

        /// <summary>
        /// Pause and Stop only end the grab loop, so they may be called from an ImageGrabbed
        /// handler; the position is kept.
        /// </summary>
        public void Pause() { lock (_threadLock) { _grabbing = false; } }

        public void Stop() { Pause(); }

        void GrabLoop()
        {
            while (true)
            {
                lock (_threadLock)
                {
                    if (!_grabbing) { _thread = null; return; }
                }
                bool grabbed = Grab();
                ImageGrabbed?.Invoke(this, EventArgs.Empty);
                if (!grabbed) Thread.Sleep(10);
            }
        }

        public double GetCaptureProperty(CapProp index)
        {
            switch (index)
            {
                case CapProp.Fps: return _fps;
                case CapProp.FrameCount: return _frameCount;
                case CapProp.FrameWidth: return _width;
                case CapProp.FrameHeight: return _height;
                case CapProp.PosFrames: return _posFrames;
                case CapProp.PosMsec: return _fps > 0 ? _posFrames * 1000.0 / _fps : 0;
            }
            return 0;
        }

        /// <summary>
        /// Only PosMsec and PosFrames can be set on a file; other properties report false.
        /// </summary>
        public bool SetCaptureProperty(CapProp property, double value)
        {
            if (!IsOpened) return false;
            if (property == CapProp.PosMsec) { OpenDecoder(Clamp((int)Math.Round(value * _fps / 1000.0))); return true; }
            if (property == CapProp.PosFrames) { OpenDecoder(Clamp((int)value)); return true; }
            return false;
        }

        int Clamp(int frame) { return Math.Max(0, _frameCount > 0 ? Math.Min(frame, _frameCount) : frame); }

        public void Dispose()
        {
            Pause();
            lock (_decoderLock) { FFmpeg.Kill(_decoder); _decoder = null; }
        }
    }

    public interface IOutputArray { }
}
