/*
 * Overrides OnInit(int) so that no device is opened; instead, a Windows Forms timer raises
 * ReceivedImage about every 10 ms with a new image of the configured size. Because _capture is
 * never set, the inherited Start, Pause and Resume do nothing, and frames flow from Init until
 * Close stops the timer.
 */
using Emgu.CV;
using Emgu.CV.Structure;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WVMSCommon.Utils;

namespace WVMSB
{
    public class CvDummyCamera : CvCameraUtil
    {
        #region 1. Imports

        #endregion

        #region 2. Enums

        #endregion

        #region 3. Events

        #endregion

        #region 4. Variables
        /// <summary>
        /// Created in OnInit(int) and released in OnClose; its Tick runs on the thread that owns
        /// the message loop.
        /// </summary>
        Timer _timer;
        #endregion

        #region 5. Public Method

        #endregion

        #region 6. Override Method
        public override void OnInit(int index)
        {
            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Interval = 10;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // A new image is allocated on each tick at the current configured size, so a size
            // change takes effect on the next tick.
            Image<Bgr, byte> blank = new Image<Bgr, byte>(new System.Drawing.Size(MainInstance.I.Set.CameraWidth, MainInstance.I.Set.CameraHeight));

            var m = blank.Mat;

            FireReceivedImage(blank.Mat);

            // The Mat and the image are disposed right after raising the event, so listeners must
            // copy it if they keep it beyond the handler.
            m.Dispose();
            blank.Dispose();
        }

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

        #endregion

        #region 13. Helper Method

        /// <summary>
        /// The base pause does nothing here because no capture was opened; stopping the timer is
        /// what ends the frames.
        /// </summary>
        public override void OnClose()
        {
            base.OnClose();

            _timer.Stop();
            _timer = null;
        }
        #endregion
    }
}
