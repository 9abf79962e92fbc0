/*
 * Abstract frame pipeline that owns one capture source at a time: a live camera through
 * AForgeCameraUtil or a video file through CvCameraUtil. Opening a source closes the current one,
 * runs the Stop then Start hooks, and subscribes to its frame and closed events. Each received
 * frame passes through ProcessImage, which calls the Before, Process and After hooks in turn and
 * then frees the converted images. The playing state lives in _isPlaying and is announced through
 * PlayingStateChanged. Derived classes push frames to listeners through DisplayImage.
 */
using System;
using Emgu.CV;
using Emgu.CV.Structure;
using WVMSB.Util;

namespace WVMSB
{
    public abstract class VideoBase
    {
        /// <summary>
        /// Current capture source; null when nothing is open, which _CloseCamera restores.
        /// </summary>
        private ICameraUtil _cameraUtil = null;

        public event EventHandler<EventArgs_Display> e_DisplayImage = null;
        public event EventHandler PlayingStateChanged = null;

        /// <summary>
        /// Set only when a file is opened, together with fps; opening a camera leaves both values
        /// as they were.
        /// </summary>
        public int frameCount = 0;
        public int fps = 0;

        /// <summary>
        /// Index of the open camera; -1 when a file is open or nothing is.
        /// </summary>
        public int CameraIndex = -1;

        bool _isPlaying = false;

        public abstract void OnInit();
        public abstract void OnClose();
        public abstract void OnStart();
        public abstract void OnStop();
        public abstract void OnOpenCamera(int index);
        public abstract void OnOpenFile(string filepath = "");
        public abstract void OnProcessImageBefore(Mat matSource, DateTime time);
        public abstract void OnProcessImage(Mat matSource, DateTime time, Image<Bgr, byte> image_Source, Image<Bgra, byte> image_SourceA);
        public abstract void OnProcessImageAfter(Mat matSource, DateTime time, Image<Bgr, byte> image_Source, Image<Bgra, byte> image_SourceA);


        public void Init()
        {
            OnInit();
        }

        public void Close()
        {
            _CloseCamera();
            OnClose();
        }

        public void Restart()
        {
            Stop();
            Start();
        }

        public void Start()
        {
            OnStart();
        }

        public void Stop()
        {
            OnStop();
        }

        public void _OpenCamera(int index)
        {
            _CloseCamera();

            if (_cameraUtil == null)
            {
                // Restart calls OnStop then OnStart on the derived class before the new source
                // exists; in Video this clears IsCameraOpen.
                Restart();
                CameraIndex = index;
                _cameraUtil = new AForgeCameraUtil();
                _cameraUtil.Init(index);
                _cameraUtil.Start();

                _cameraUtil.ReceivedImage += _cameraUtil_ReceivedImage;
                _cameraUtil.ClosedImage += _cameraUtil_ClosedImage;

                // Unlike _OpenFile, opening a camera does not call SetPlaying, so IsPlaying keeps
                // its previous value.
                OnOpenCamera(index);
            }
        }

        public bool _OpenFile(string filepath, double dTime = 0)
        {
            // A null or empty path, or a file that does not exist, returns false and leaves the
            // current source open and untouched.
            if (!string.IsNullOrEmpty(filepath) && System.IO.File.Exists(filepath))
            {
                _CloseCamera();

                if (_cameraUtil == null)
                {
                    Restart();
                    CameraIndex = -1;
                    _cameraUtil = new CvCameraUtil();
                    _cameraUtil.Init(filepath, dTime);
                    _cameraUtil.Start();

                    // Frame count and FPS are read after Start, from the file source just opened.
                    frameCount = _cameraUtil.GetFrameCount();
                    fps = _cameraUtil.GetVideoFPS();

                    _cameraUtil.ReceivedImage += _cameraUtil_ReceivedImage;
                    _cameraUtil.ClosedImage += _cameraUtil_ClosedImage;

                    OnOpenFile(filepath);
                    SetPlaying(true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs an open source: with _cameraUtil null this call throws. The same holds for
        /// ResumeCamera and SetPlayTime.
        /// </summary>
        public void PauseCamera()
        {
            _cameraUtil.Pause();
            SetPlaying(false);
        }

        public void ResumeCamera()
        {
            _cameraUtil.Resume();
            SetPlaying(true);
        }

        private void _CloseCamera()
        {
            if (_cameraUtil != null)
            {
                CameraIndex = -1;
                // The source is paused before Close and then dropped; ReceivedImage and
                // ClosedImage are not unsubscribed here.
                _cameraUtil.Pause();
                _cameraUtil.Close();
                _cameraUtil = null;
            }
        }

        public void _cameraUtil_ReceivedImage(object sender, Mat e)
        {
            ProcessImage(e, DateTime.Now);
        }

        /// <summary>
        /// image_SourceA is never created, so every hook receives null for it; only image_Source is
        /// converted from the Mat.
        /// </summary>
        public void ProcessImage(Mat matSource, DateTime time)
        {
            Image<Bgr, byte> image_Source = null;
            Image<Bgra, byte> image_SourceA = null;

            try
            {
                OnProcessImageBefore(matSource, time);

                image_Source = matSource.ToImage<Bgr, byte>(false);

                OnProcessImage(matSource, time, image_Source, image_SourceA);

                OnProcessImageAfter(matSource, time, image_Source, image_SourceA);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            // Disposal sits after the try/catch, so both images are freed even when a hook throws;
            // hooks must not keep references to them.
            if (image_Source != null) image_Source.Dispose();
            if (image_SourceA != null) image_SourceA.Dispose();
        }

        public void DisplayImage(Image<Bgr, byte> image_Video, Image<Bgra, byte> image_VideoA)
        {
            if (e_DisplayImage != null)
            {
                EventArgs_Display args = new EventArgs_Display();
                args.image_Video = image_Video;
                args.image_VideoA = image_VideoA;
                e_DisplayImage(this, args);
            }
        }

        /// <summary>
        /// Seeks in milliseconds, e.g. 1 min 30 s becomes 90000. A playing source is paused around
        /// the seek and resumed afterwards; a paused one gets SetMovePlay(true) instead.
        /// </summary>
        public void SetPlayTime(TimeSpan time)
        {
            var isPlaying = _isPlaying;
            if (isPlaying)
            {
                PauseCamera();
            }

            _cameraUtil.SeekVideo(time.TotalMilliseconds);

            if (isPlaying)
            {
                ResumeCamera();
            }
            else
            {
                _cameraUtil.SetMovePlay(true);
            }
        }

        public TimeSpan GetPlayTime()
        {
            if (_cameraUtil != null)
            {
                // Cast to int, so the time is truncated to whole seconds: 12.8 s reports as 12 s.
                // With no source open it reports zero.
                return TimeSpan.FromSeconds((int)_cameraUtil.GetPlayTimeSec());
            }
            return TimeSpan.Zero;
        }

        public TimeSpan GetTotalTime()
        {
            if (_cameraUtil != null)
            {
                return TimeSpan.FromSeconds((int)_cameraUtil.GetTotalTimeSec());
            }
            return TimeSpan.Zero;
        }

        protected void SetPlaying(bool playing)
        {
            _isPlaying = playing;

            if (PlayingStateChanged != null)
            {
                // Raised with null EventArgs; listeners should read IsPlaying() for the new state.
                PlayingStateChanged(this, null);
            }
        }

        public bool IsPlaying()
        {
            return _isPlaying;
        }

        private void _cameraUtil_ClosedImage(object sender, EventArgs e)
        {
            // When the source reports it has closed, playing becomes false and listeners are
            // notified.
            SetPlaying(false);
        }
    }
}
