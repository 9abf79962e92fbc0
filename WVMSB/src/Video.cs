/*
 * Concrete VideoBase whose hooks mostly do nothing. It marks the camera open whenever a frame is
 * processed and closed on stop. Each frame's BGR image is forwarded for display, and the raw Mat
 * is appended to a VideoWriterUtil whenever a writer and a file path are both set. Code that swaps
 * Writer or Writer_FilePath must hold Lock_Writer, the same lock the frame path takes.
 */
using System;
using Emgu.CV;
using Emgu.CV.Structure;
using WVMSB.Util;

namespace WVMSB
{
    public class Video : VideoBase
    {
        public VideoWriterUtil Writer = null;
        public string Writer_FilePath = null;
        public DateTime dtRecordStart;
        public string strRecordTime;

        /// <summary>
        /// Set true by every processed frame and false by OnStop, so it reflects whether frames
        /// have arrived since the last stop.
        /// </summary>
        public bool IsCameraOpen = false;

        public object Lock_Writer = new object();

        public Video()
        {
        }

        public override void OnInit()
        {
        }

        public override void OnClose()
        {
        }

        public override void OnStart()
        {
        }

        public override void OnStop()
        {
            IsCameraOpen = false;
        }

        public override void OnOpenCamera(int index)
        {
        }

        public override void OnOpenFile(string filepath = "")
        {
        }

        public override void OnProcessImageBefore(Mat matSource, DateTime time)
        {
        }

        public override void OnProcessImage(Mat matSource, DateTime time, Image<Bgr, byte> image_Source, Image<Bgra, byte> image_SourceA)
        {
            IsCameraOpen = true;
        }

        public override void OnProcessImageAfter(Mat matSource, DateTime time, Image<Bgr, byte> image_Source, Image<Bgra, byte> image_SourceA)
        {
            // Display happens outside the writer lock; ProcessImage disposes image_Source after
            // this hook returns, so display handlers must copy it if they keep it.
            DisplayImage(image_Source, null);
            lock (Lock_Writer)
            {
                // Both a non-empty path and a writer are required, so clearing either one stops
                // recording at the next frame.
                if (!string.IsNullOrEmpty(Writer_FilePath) && Writer != null)
                {
                    Writer.AddFrame(matSource, time);
                }
            }
        }
    }
}
