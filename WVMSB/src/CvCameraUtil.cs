/*
 * Wraps an Emgu VideoCapture that reads either a video file or a DirectShow camera and passes each
 * grabbed frame on as a Mat through ReceivedImage. One of the Init overloads must run first; if
 * the open fails, _capture stays null and the other methods either do nothing or return zero.
 * Start launches the capture's grab loop, which calls ProcessFrame for each frame. For files,
 * ProcessFrame paces output to the file's frame rate, raises ClosedImage at the end, and supports
 * a single-frame step through SetMovePlay. Init delegates to the virtual OnInit and Close to
 * OnClose, so subclasses can replace how a source is opened or closed.
 */
using DevExpress.XtraEditors;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Emgu.CV.Util;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using WVMSCommon.Utils;
namespace WVMSB
{
    public class CvCameraUtil : ICameraUtil
    {
        #region 1. Imports

        #endregion

        #region 2. Enums        

        #endregion

        #region 3. Events

        public event EventHandler<Mat> ReceivedImage;
        public event EventHandler ClosedImage;
        #endregion
        #region 4. Variables

        /// <summary>
        /// Null until an Init succeeds and after a failed open; every member checks it before use.
        /// </summary>
        VideoCapture _capture = null;
        /// <summary>
        /// Frame count read when the file is opened; ProcessFrame ends playback once the read
        /// position reaches it.
        /// </summary>
        int _totalFrames;

        /// <summary>
        /// Milliseconds between file frames, or 0 when the file reports no rate and is not paced.
        /// </summary>
        double _frameTime;
        /// <summary>
        /// Earliest wall-clock time at which the next file frame may be passed on.
        /// </summary>
        DateTime _nextFrameTime;

        /// <summary>
        /// When set, file playback pauses after the next delivered frame, which gives a one-frame
        /// step.
        /// </summary>
        public bool _movePlay = false;
        /// <summary>
        /// True for a camera opened by index, which turns off pacing and end-of-stream handling in
        /// ProcessFrame.
        /// </summary>
        public bool IsLive = false;
        #endregion

        #region 5. Public Method
        /// <summary>
        /// 영상파일 열기
        /// </summary>
        /// <param name="filepath">
        ///     영상파일 위치     
        /// </param>
        /// <returns>
        /// </returns>
        public void Init(string filepath, double dTime = 0)
        {
            OnInit(filepath, dTime);
        }
        /// <summary>
        /// 파일 가져오기
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="dTime"></param>
        public virtual void OnInit(string filepath, double dTime)
        {
            // A failed open throws and is caught below, so the caller only sees a message box and
            // _capture stays null.
            try
            {
                _capture = new VideoCapture(filepath, VideoCapture.API.Any);
                if (!_capture.IsOpened)
                {
                    _capture = null;
                    throw new NullReferenceException("Unable to open video capture");
                }

                // Frames reach ProcessFrame only after Start is called.
                _capture.ImageGrabbed += ProcessFrame;


                var dFPS = _capture.GetCaptureProperty(CapProp.Fps);
                // Frame time in milliseconds, e.g. 25 FPS gives 40 ms; used to pace file playback
                // in ProcessFrame. A file that reports no rate is not paced.
                _frameTime = dFPS > 0 ? 1000 / dFPS : 0;
                _nextFrameTime = DateTime.Now;

                _totalFrames = (int)_capture.GetCaptureProperty(CapProp.FrameCount);
                IsLive = false;

                // dTime is a start offset in milliseconds; zero or less starts from the beginning.
                if(dTime > 0)
                {
                    _capture.SetCaptureProperty(CapProp.PosMsec, dTime);
                }
            }
            catch (NullReferenceException excpt)
            {
                XtraMessageBox.Show(excpt.Message);
            }
        }        

        public void Init(int index)
        {
            OnInit(index);
        }

        public virtual void OnInit(int index)
        {
            try
            {
                //Issue: frame error
                //E[ WARN:0@495.024] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822
                //E[ WARN:0@495.278] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822
                //E[ WARN:0@495.532] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822
                //E[ WARN:0@495.789] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822
                //E[ WARN:0@496.042] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822
                //E[ WARN:0@496.044] global cap_msmf.cpp:2824 cv::CvCapture_MSMF::checkFrameRate videoio(MSMF): can't grab frame
                //E[ WARN:0@496.044] global cap_msmf.cpp:2858 cv::CvCapture_MSMF::processFrame videoio(MSMF): Checking stream #0 with status -1072873822
                //E[ WARN:0@496.044] global cap_msmf.cpp:3231 CvCapture_MSMF::grabFrame videoio(MSMF): can't grab frame. Error: -1072873822

                Environment.SetEnvironmentVariable("OPENCV_VIDEOIO_MSMF_ENABLE_HW_TRANSFORMS", "0");
                _capture = new VideoCapture(index, VideoCapture.API.DShow);

               
                // The configured size and rate are requested before IsOpened is checked; the
                // device may pick other values, and GetVideoSize reports the ones in effect.
                _capture.SetCaptureProperty(CapProp.FrameWidth, MainInstance.I.Set.CameraWidth);
                _capture.SetCaptureProperty(CapProp.FrameHeight, MainInstance.I.Set.CameraHeight);
                _capture.SetCaptureProperty(CapProp.Fps, MainInstance.I.Set.FPS);

                if (!_capture.IsOpened)
                {
                    _capture = null;
                    throw new NullReferenceException("Unable to open video capture");
                }
                
                _capture.ImageGrabbed += ProcessFrame;
                
                // In live mode, ProcessFrame passes frames on without pacing or end detection.
                IsLive = true;

                
            }
            catch (NullReferenceException excpt)
            {
                XtraMessageBox.Show(excpt.Message);
            }
        }

        /// <summary>
        /// Returns 0x0 when no capture is open.
        /// </summary>
        public Size GetVideoSize()
        {
            Size size = new Size();
            if (_capture != null)
            {
                size.Width = (int)_capture.GetCaptureProperty(CapProp.FrameWidth);
                size.Height = (int)_capture.GetCaptureProperty(CapProp.FrameHeight);
            }
            return size;
        }

        /// <summary>
        /// Returns the underlying capture, which may be null; callers share the same object with
        /// this class.
        /// </summary>
        public VideoCapture GetVideoCapture()
        {
            return _capture;
        }
        #endregion
        #region 6. Override Method
        #endregion
        #region 7. Protected Method
        #endregion
        #region 8. Method For Behavior

        /// <summary>
        /// 카메라 종료
        /// </summary>
        public void Close()
        {
            OnClose();
        }

        /// <summary>
        /// Closing only pauses the grab loop and keeps _capture assigned, so Start or Resume can
        /// run it again.
        /// </summary>
        public virtual void OnClose()
        {
            Pause();
        }

        /// <summary>
        /// Resume does the same thing as Start.
        /// </summary>
        public void Start()
        {
            if (_capture != null)
            {
                _capture.Start();
            }
        }

        /// <summary>
        /// 카메라 일시정지
        /// </summary>
        public void Pause()
        {
            if (_capture != null)
            {
                _capture.Pause();
            }
        }

        /// <summary>
        /// 카메라 실행
        /// </summary>
        public void Resume()
        {
            if (_capture != null)
            {
                _capture.Start();
            }
        }
        #endregion

        #region 9. Method For Command

        #endregion
        #region 10. Event Handling

        /// <summary>
        /// Runs once per grab. It reads the position, retrieves the frame into a new Mat, raises
        /// ReceivedImage if the Mat has data, and handles file pacing. It then disposes the Mat, so
        /// listeners must copy anything they keep.
        /// </summary>
        private void ProcessFrame(object sender, EventArgs arg)
        {
            if (_capture != null && _capture.Ptr != IntPtr.Zero)
            {
                
                Mat image = new Mat();
                    // The position is read before Retrieve; after the last frame has been grabbed
                    // it equals the frame count. For example, a 300-frame file reports 300 after
                    // frame 299, which stops playback.
                    int iFrame = (int)_capture.GetCaptureProperty(CapProp.PosFrames);
                    _capture.Retrieve(image);
                    
                    FireReceivedImage(image);

                    if (!IsLive)
                    {
                        // Playback also stops on an empty frame; ClosedImage tells listeners that
                        // file playback has ended.
                        if (image.IsEmpty || iFrame >= _totalFrames)
                        {
                            _capture.Stop();
                            if (ClosedImage != null)
                                ClosedImage(this, null);
                        }
                        else
                        {
                            // Sleeps only for the part of the frame time not already spent since
                            // the last frame. For example, at 25 FPS (_frameTime of 40 ms), if 15
                            // ms went on grabbing and listeners, it sleeps 25 ms; if 50 ms went
                            // by, it does not sleep. The next deadline is taken after the sleep,
                            // so lost time is never made up.
                            TimeSpan diff = _nextFrameTime - DateTime.Now;
                            if (diff.TotalMilliseconds > 0)
                                Thread.Sleep(diff);
                            _nextFrameTime = DateTime.Now.AddMilliseconds(_frameTime);

                            // This is the one-frame step set by SetMovePlay(true): playback pauses
                            // right after this frame has been paced.
                            if (_movePlay)
                            {
                                _movePlay = false;
                                Pause();
                            }
                        }

                    }
                image.Dispose();
                // Sleeps briefly on every call, in both live and file mode, before the next grab.
                Thread.Sleep(1);
            }
        }
        #endregion
        #region 11. Private Method

        #endregion
        #region 12. [삭제예정] Obsolete Function
        #endregion
        #region 13. Helper Method
        protected void FireReceivedImage(Mat image)
        {
            if (ReceivedImage != null && !image.IsEmpty)
                ReceivedImage(this, image);
        }
        /// <summary>
        /// Reads the count from the capture each time rather than using _totalFrames.
        /// </summary>
        public int GetFrameCount()
        {
            if (_capture != null)
            {
                return (int)_capture.GetCaptureProperty(CapProp.FrameCount);
            }
            else return 0;
        }

        public int GetVideoWidth()
        {
            if (_capture != null)
            {
                return (int)_capture.GetCaptureProperty(CapProp.FrameWidth);
            }
            else return 0;
        }

        public int GetVideoHeight()
        {
            if (_capture != null)
            {
                return (int)_capture.GetCaptureProperty(CapProp.FrameHeight);
            }
            else return 0;
        }

        /// <summary>
        /// The value is truncated; for example, 29.97 FPS returns 29.
        /// </summary>
        public int GetVideoFPS()
        {
            if (_capture != null)
            {
                return (int)_capture.GetCaptureProperty(CapProp.Fps);
            }
            else return 0;
        }

        /// <summary>
        /// dTime is in milliseconds, the same unit as Init's start offset.
        /// </summary>
        public void SeekVideo(double dTime)
        {
            if(_capture != null)
            {
                _capture.SetCaptureProperty(CapProp.PosMsec, dTime);
            }
        }

        /// <summary>
        /// Returns seconds, while SeekVideo takes milliseconds; for example, a PosMsec of 12500
        /// returns 12.5.
        /// </summary>
        public double GetPlayTimeSec()
        {
            if (_capture != null)
            {
                return _capture.GetCaptureProperty(CapProp.PosMsec) / 1000;
            }
            else return 0;
        }

        /// <summary>
        /// Computes the length as frame count divided by rate; for example, 3000 frames at 30 FPS
        /// gives 100 s. A source that reports 0 FPS yields infinity or NaN from the division.
        /// </summary>
        public double GetTotalTimeSec()
        {
            if (_capture != null)
            {
                return _capture.GetCaptureProperty(CapProp.FrameCount) / _capture.GetCaptureProperty(CapProp.Fps);
            }
            else return 0;
        }

        /// <summary>
        /// Passing true resumes playback, which then pauses again after one frame; passing false
        /// only clears the flag and does not pause.
        /// </summary>
        public void SetMovePlay(bool flag)
        {
            _movePlay = flag;
            if (flag)
            {
                Resume();
            }
        }
        #endregion
    }
}
