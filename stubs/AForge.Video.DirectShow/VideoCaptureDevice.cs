// Stand-in for AForge.Video.DirectShow (not served here; cameras are devices). The cameras are
// the names in the setting WVMSB_STUB_CAMERAS, separated by ';' (none when unset). Each produces
// a moving test pattern with a frame counter, at the chosen size and rate, on its own thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        /// <summary>
        /// The video input device category.
        /// </summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString) { Name = name; MonikerString = monikerString; }
        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    public class FilterInfoCollection : ReadOnlyCollectionBase
    {
        /// <summary>
        /// The stand-in cameras, for the video input category only.
        /// </summary>
        public FilterInfoCollection(Guid category)
        {
            // Any category other than video input gives an empty list in this stub, and the
            // cameras come from the WVMSB_STUB_CAMERAS setting, whereas AForge enumerates the
            // DirectShow devices installed in the given category.
            if (category != FilterCategory.VideoInputDevice) return;
            string setting = Environment.GetEnvironmentVariable("WVMSB_STUB_CAMERAS") ?? "";
            foreach (string name in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                InnerList.Add(new FilterInfo(name.Trim(), "@stub:camera:" + InnerList.Count + ":" + name.Trim()));
            }
        }

        public FilterInfo this[int index] { get { return (FilterInfo)InnerList[index]; } }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height, int frameRate)
        {
            FrameSize = new Size(width, height);
            FrameRate = frameRate;
        }
        public Size FrameSize { get; private set; }
        public int FrameRate { get; private set; }
    }

    public class VideoCaptureDevice
    {
        public event NewFrameEventHandler NewFrame;

        readonly string _moniker;
        Thread _thread;
        volatile bool _stop;

        public VideoCaptureDevice(string deviceMoniker)
        {
            _moniker = deviceMoniker;
            // Every camera reports the same four fixed modes in this stub, whatever the moniker,
            // whereas AForge asks the device for the modes it supports.
            VideoCapabilities = new[]
            {
                new VideoCapabilities(640, 480, 30),
                new VideoCapabilities(1280, 720, 30),
                new VideoCapabilities(1920, 1080, 30),
                new VideoCapabilities(640, 480, 15),
            };
        }

        public VideoCapabilities[] VideoCapabilities { get; private set; }

        /// <summary>
        /// The mode the camera starts with; the first mode when null.
        /// </summary>
        public VideoCapabilities VideoResolution { get; set; }

        public bool IsRunning { get { Thread thread = _thread; return thread != null && thread.IsAlive; } }

        public void Start()
        {
            if (IsRunning) return;
            _stop = false;
            _thread = new Thread(WorkerThread) { IsBackground = true, Name = "StubCamera" };
            _thread.Start();
        }

        public void SignalToStop() { _stop = true; }

        /// <summary>
        /// Stops and waits for the frame thread, unless called from it.
        /// </summary>
        public void Stop()
        {
            _stop = true;
            Thread thread = _thread;
            if (thread != null && thread != Thread.CurrentThread) thread.Join();
        }

        void WorkerThread()
        {
            VideoCapabilities mode = VideoResolution ?? VideoCapabilities[0];
            int width = mode.FrameSize.Width, height = mode.FrameSize.Height;
            TimeSpan interval = TimeSpan.FromSeconds(1.0 / mode.FrameRate);
            byte[] row = new byte[width * 3];
            DateTime next = DateTime.Now;
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(12, height / 20)))
            {
                for (long frame = 0; !_stop; frame++)
                {
                    using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        // Colour bars that move one step per frame, then the camera name and count.
                        for (int x = 0; x < width; x++)
                        {
                            int bar = (int)(((x + frame * 8) % width) * 8 / width);
                            row[x * 3] = (byte)((bar & 1) != 0 ? 230 : 20);
                            row[x * 3 + 1] = (byte)((bar & 2) != 0 ? 230 : 20);
                            row[x * 3 + 2] = (byte)((bar & 4) != 0 ? 230 : 20);
                        }
                        BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                        for (int y = 0; y < height; y++) Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
                        bitmap.UnlockBits(bits);
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.FillRectangle(Brushes.Black, 0, 0, width, font.Height * 2 + 8);
                            g.DrawString(_moniker.Substring(_moniker.LastIndexOf(':') + 1) + "\n" + width + "x" + height + " frame " + frame, font, Brushes.White, 4, 4);
                        }
                        NewFrame?.Invoke(this, new NewFrameEventArgs(bitmap));
                    }
                    next += interval;
                    TimeSpan wait = next - DateTime.Now;
                    if (wait > TimeSpan.Zero) Thread.Sleep(wait);
                    else next = DateTime.Now;
                }
            }
            _thread = null;
        }
    }
}
