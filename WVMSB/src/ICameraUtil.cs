using System;
using Emgu.CV;

namespace WVMSB
{
    /// <summary>
    /// A frame source that VideoBase drives: a camera by index or a video file by path.
    /// </summary>
    public interface ICameraUtil
    {
        event EventHandler<Mat> ReceivedImage;
        event EventHandler ClosedImage;

        void Init(int index);
        void Init(string filepath, double dTime = 0);
        void Start();
        void Pause();
        void Resume();
        void Close();
        void SeekVideo(double dTime);
        void SetMovePlay(bool flag);

        int GetFrameCount();
        int GetVideoFPS();
        double GetPlayTimeSec();
        double GetTotalTimeSec();
    }
}
