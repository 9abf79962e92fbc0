/*
 * Event data holding an optional BGR frame and an optional BGRA frame, both null by default.
 */
using System;
using WVMSCommon.Utils;

namespace WVMSB
{
    public class EventArgs_Display : EventArgs
    {
        public Emgu.CV.Image<Emgu.CV.Structure.Bgr, byte> image_Video = null;
        public Emgu.CV.Image<Emgu.CV.Structure.Bgra, byte> image_VideoA = null;
    }
}
