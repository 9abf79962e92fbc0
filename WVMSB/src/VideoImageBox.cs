/*
 * Emgu ImageBox for showing video frames. Its functional mode is set to Minimum, it shows a zoomed
 * logo as background on black, and it neutralizes mouse-wheel events. The logo can be toggled on
 * and off.
 */
using WVMSCommon;
using WVMSResourceCommon;
using System;
using System.Windows.Forms;
using System.Drawing;
using Emgu.CV.UI;

namespace WVMSB
{
    public class VideoImageBox : ImageBox
    {
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.FunctionalMode = FunctionalModeOption.Minimum;

            this.BackgroundImage = MainInstance.I.Res.GetImage(WVMSResProviderBase.IMAGE_LOGO);
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.BackColor = Color.Black;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The event is rebuilt with a zero wheel delta and Handled set to true, so the base
            // ImageBox receives a wheel event that moves nothing.
            e = new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0, true);
            base.OnMouseWheel(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// true restores the zoomed logo; false removes the background image and resets its layout
        /// to None.
        /// </summary>
        public void SetBackgroundImage_ZENTETRO_logo(bool logo)
        {
            if (logo == true)
            {
                this.BackgroundImage = MainInstance.I.Res.GetImage(WVMSResProviderBase.IMAGE_LOGO);
                this.BackgroundImageLayout = ImageLayout.Zoom;
            }
            else
            {
                this.BackgroundImage = null;
                this.BackgroundImageLayout = ImageLayout.None;
            }
        }
    }
}
