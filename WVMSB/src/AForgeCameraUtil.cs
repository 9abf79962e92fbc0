/*
 * Opens a DirectShow video input device through AForge, picks a capture format that matches the
 * configured width and height, and passes each frame on as an Emgu Mat through ReceivedImage. Init
 * must run before Start, Pause or Resume. If no device exists at the given index, videoSource
 * stays null and those calls do nothing. Init first asks for the configured size at 30 FPS. If the
 * device lists no such format, it takes any format of that size, and the frame handler then paces
 * output to the configured FPS with a stopwatch. If no format of that size exists at all, the
 * handler resizes each frame instead.
 */
using AForge.Video.DirectShow;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using WVMSCommon.Utils;

namespace WVMSB
{
    internal class AForgeCameraUtil : ICameraUtil
    {
        /// <summary>
        /// Created only when no 30 FPS format of the configured size exists but a format of that
        /// size at another rate does; when it is non-null, VideoSource_NewFrame runs in paced mode.
        /// </summary>
        private System.Diagnostics.Stopwatch _stopwatch = null;
        /// <summary>
        /// In paced mode Init replaces this with the configured FPS, so 60 is only the starting
        /// value.
        /// </summary>
        private double _targetFPS = 60; // 목표 FPS
        /// <summary>
        /// Holds seconds per emitted frame, set to 1.0 / _targetFPS; for example, 60 FPS gives
        /// about 0.0167 s. A configured FPS of zero makes this positive infinity, and paced mode
        /// then emits nothing.
        /// </summary>
        private double _targetFrameTime = 0; // 밀리초 단위로 계산된 목표 프레임 시간
        /// <summary>
        /// Holds elapsed seconds not yet used up by emitted frames, carried between NewFrame calls
        /// so that rates which do not divide evenly still average out.
        /// </summary>
        private double _accumulatedTime = 0; // 누적 시간

        #region 1. Imports

        #endregion

        #region 2. Enums

        #endregion

        #region 3. Events

        #endregion

        #region 4. Variables

        /// <summary>
        /// Holds the device list from the last Init; the index passed to Init refers to its order.
        /// </summary>
        FilterInfoCollection videoDevices;
        VideoCaptureDevice videoSource;

        /// <summary>
        /// Holds the format chosen in Init, or null when no format of the configured size was
        /// listed; a null value makes the frame handler resize each frame.
        /// </summary>
        VideoCapabilities _targetCaps;

        #endregion

        #region 5. Public Method
        /// <summary>
        /// Builds the capture device for the index-th video input and chooses its format but does
        /// not start capture, so Start must follow. With no devices or an index out of range,
        /// videoSource is left as it was.
        /// </summary>
        public void Init(int index)
        {
            // Enumerate video devices
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if(videoDevices.Count > 0)
            {
                if(index >= 0 && index < videoDevices.Count)
                {
                    var device = videoDevices[index];
                    if(device != null)
                    {
                        // Create video source
                        videoSource = new VideoCaptureDevice(device.MonikerString);
                        
                        // Set the event handler for each new frame
                        videoSource.NewFrame += new AForge.Video.NewFrameEventHandler(VideoSource_NewFrame);

                        int width = MainInstance.I.Set.CameraWidth;
                        int height = MainInstance.I.Set.CameraHeight;
                        // The first lookup asks for exactly 30 FPS whatever the configured FPS is;
                        // the configured value is used only for pacing.
                        int fps = 30;
                        VideoCapabilities caps = null;

                        System.Diagnostics.Trace.WriteLine("[AForgeCameraUtil] Init()");

                        // Traces every format the device lists, which shows what CameraWidth and
                        // CameraHeight can be matched against.
                        for (int i = 0; i < videoSource.VideoCapabilities.Length; i++)
                        {
                            var cap = videoSource.VideoCapabilities[i];
                            var maxFps = cap.FrameRate;
                            var size = cap.FrameSize;

                            System.Diagnostics.Trace.WriteLine($"[{i.ToString()}] Size:{size.ToString()} FPS:{maxFps.ToString()}");
                        }

                        // 원하는 FPS가 없는 경우가 있음..
                        bool notFoundFPS = false;
                        // Looks for the exact size at 30 FPS first, then the same size at any
                        // rate. For example, a device that lists 1280x720 only at 60 FPS falls
                        // through to the second lookup and turns pacing on.
                        caps = FindVideoCaps(width, height, fps);
                        if (caps == null)
                        {
                            caps = FindVideoCaps(width, height, -1);
                            notFoundFPS = true;
                        }

                        // When both lookups fail, VideoResolution is never set, so the device
                        // keeps its default format and frames get resized in the handler.
                        if (caps != null)
                        {
                            videoSource.VideoResolution = caps;
                            if(notFoundFPS)
                            {
                                // FPS 계산을 위한 Stopwatch
                                _stopwatch = new System.Diagnostics.Stopwatch();
                                // The stopwatch is created but not started; it first runs after
                                // the Restart at the end of the first frame, so that frame sees
                                // zero elapsed time and is not emitted.
                                _targetFPS = MainInstance.I.Set.FPS;
                                _targetFrameTime = 1.0 / _targetFPS; // 프레임 당 목표 시간
                            }

                        }
                        // Assigned even when null, which is how the frame handler knows it must
                        // resize.
                        _targetCaps = caps;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first listed format whose size matches and, when fps is positive, whose
        /// FrameRate equals fps exactly; fps of zero or less ignores the rate. Returns null when
        /// nothing matches. It reads videoSource, so it is only meaningful after Init has created
        /// the source.
        /// </summary>
        private VideoCapabilities FindVideoCaps(int width, int height, int fps = -1)
        {
            VideoCapabilities selectCaps = null;
            foreach (var caps in videoSource.VideoCapabilities)
            {
                var maxFps = caps.FrameRate;
                var size = caps.FrameSize;
                if(fps > 0)
                {
                    if (size.Width == width && size.Height == height && maxFps == fps)
                    {
                        selectCaps = caps;
                        break;
                    }
                }
                else
                {
                    if (size.Width == width && size.Height == height)
                    {
                        selectCaps = caps;
                        break;
                    }
                }
                
            }
            if (selectCaps != null)
            {
                var maxFps = selectCaps.FrameRate;
                var size = selectCaps.FrameSize;

                Trace.WriteLine($"SELECTED=> Size:{size.ToString()} FPS:{maxFps.ToString()}");
            }
            return selectCaps;
        }

        /// <summary>
        /// Event handler for each new frame from the video source
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoSource_NewFrame(object sender, AForge.Video.NewFrameEventArgs e)
        {
            // Converts each device frame into an Emgu BGR image; a frame with a null Frame is
            // ignored.
            if(e.Frame != null)
            {
                var image = e.Frame.ToImage<Bgr, byte>();

                // The frame is resized only when no format of the configured size was selected,
                // using nearest-neighbour interpolation. The original image is disposed once the
                // resized copy replaces it.
                if(_targetCaps == null)
                {
                    int width = MainInstance.I.Set.CameraWidth;
                    int height = MainInstance.I.Set.CameraHeight;
                    if(image.Width != width || image.Height != height)
                    {
                        var frame = image;
                        image = frame.Resize(width, height, Inter.Nearest);
                        frame.Dispose();
                    }
                }
                
                
                // Without a stopwatch, each camera frame is emitted exactly once.
                if (_stopwatch == null)
                {
                    //카메라로부터 받은 프레임을 처리하는 코드
                    if (image != null)
                        FireReceivedImage(image.Mat);
                }
                else
                {
                    // 현재 시간을 초 단위로 가져옴
                    double elapsedTimeInSec = _stopwatch.Elapsed.TotalSeconds;

                    // In paced mode, each call adds the time since the previous frame and emits
                    // the current frame once for every whole target period in the total. For
                    // example, with a target of 60 FPS (0.0167 s) and a 30 FPS camera, about
                    // 0.0333 s accrues, the loop emits the same frame twice, and almost nothing is
                    // left over. A camera faster than the target gets some calls that emit
                    // nothing, and the leftover time carries forward.
                    _accumulatedTime += elapsedTimeInSec;
                    // 누적 시간이 목표 프레임 시간 이상이면 데이터 처리
                    while (_accumulatedTime >= _targetFrameTime)
                    {
                        //카메라로부터 받은 프레임을 처리하는 코드
                        if (image != null)
                            FireReceivedImage(image.Mat);

                        _accumulatedTime -= _targetFrameTime;
                    }

                    // 스톱워치 재시작
                    _stopwatch.Restart();
                }
                // Listeners copy what they keep, so the frame's image is released here.
                image.Dispose();
            }
            
        }

        /// <summary>
        /// Detaches the handler and asks the device to stop without waiting. Only a running source
        /// is released, so a source that was never started or was paused stays assigned. The
        /// stopwatch is stopped but kept.
        /// </summary>
        public void Close()
        {
            if (videoSource != null && videoSource.IsRunning)
            {
                videoSource.NewFrame -= VideoSource_NewFrame;
                videoSource.SignalToStop();
                videoSource = null;
            }

            if(_stopwatch != null)
            {
                _stopwatch.Stop();
            }
        }

        /// <summary>
        /// Pause and Resume stop and restart the same device object, so the chosen format and the
        /// attached handler stay in place.
        /// </summary>
        public void Pause()
        {
            if (videoSource != null)
            {
                // Stop video capture
                videoSource.Stop();
            }
        }

        public void Resume()
        {
            if (videoSource != null)
            {
                // Resume video capture
                videoSource.Start();
            }
        }

        /// <summary>
        /// SeekVideo and SetMovePlay have no effect in this class.
        /// </summary>
        public void SeekVideo(double dTime)
        {
        }

        public void SetMovePlay(bool flag)
        {
        }

        public void Start()
        {
            if(videoSource != null)
            {
                videoSource.Start();
            }
        }

        #endregion

        #region 6. Override Method

        #endregion

        #region 7. Protected Method

        #endregion

        #region 8. Method For Behavior

        #endregion

        #region 9. Method For Command

        #endregion

        #region 10. Event Handling

        #endregion

        #region 11. Private Method

        #endregion

        #region 12. [삭제예정] Obsolete Function

        /// <summary>
        /// These members always return zero and Init(string, double) does nothing here; file
        /// playback is done by CvCameraUtil.
        /// </summary>
        public int GetFrameCount()
        {
            return 0;
        }

        public double GetPlayTimeSec()
        {
            return 0;
        }

        public double GetTotalTimeSec()
        {
            return 0;
        }

        public int GetVideoFPS()
        {
            return 0;
        }

        public void Init(string filepath, double dTime = 0)
        {
        }
        #endregion

        #region 13. Helper Method

        /// <summary>
        /// Raised synchronously from the frame handler with a Mat that the handler disposes
        /// afterwards.
        /// </summary>
        public event EventHandler<Mat> ReceivedImage;
        public event EventHandler ClosedImage;

        /// <summary>
        /// Skips the event when there are no subscribers or the Mat holds no data.
        /// </summary>
        protected void FireReceivedImage(Mat image)
        {
            if (ReceivedImage != null && !image.IsEmpty)
                ReceivedImage(this, image);
        }

        /// <summary>
        /// Lists every format of the index-th device using a separate device object, so it does not
        /// touch this instance and can be called before Init. An invalid index gives an empty list.
        /// The temporary device object is never started here.
        /// </summary>
        public static List<VideoCapabilities> GetVideoCapabilities(int index)
        {
            List<VideoCapabilities> capList = new List<VideoCapabilities>();

            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count > 0)
            {
                if (index >= 0 && index < videoDevices.Count)
                {
                    var device = videoDevices[index];
                    if (device != null)
                    {
                        // Create video source
                        VideoCaptureDevice video = new VideoCaptureDevice(device.MonikerString);
                        for (int i = 0; i < video.VideoCapabilities.Length; i++)
                        {
                            var cap = video.VideoCapabilities[i];
                            capList.Add(cap);
                        }

                        if (video != null && video.IsRunning)
                        {
                            video.SignalToStop();
                        }
                    }
                }
            }

            return capList;
        }
        #endregion
    }
}
