/*
 * Lays a record badge over the bottom-right of the image and a play bar along the bottom, and
 * keeps the badge clear of the bar. PlaceBadge recomputes the badge position whenever the pane
 * size, the badge text or font, or the bar's visibility changes. The bar is bound to at most one
 * Video at a time: it follows that video's playing state through PlayingStateChanged, and its
 * button and slider call back into the video. Play and total times are cached so that repeated
 * identical values skip the UI update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WVMSB.UI
{
    /// <summary>
    /// The video pane: the image box with the logo, a record badge (blinking dot and record time)
    /// and, for a video file, a play controller. Every method may be called from the capture
    /// thread; the controls are changed on the UI thread.
    /// </summary>
    public class WPFImagePanel : VideoImageBox
    {
        #region Variables
        private Label _labelCircle;
        private Label _labelTime;
        private FlowLayoutPanel _panelBadge;

        private Panel _panelPlay;
        private Button _buttonPlay;
        private TrackBar _trackBarSeek;
        private Label _labelPlayTime;

        /// <summary>
        /// The attached video; only this one has the PlayingStateChanged handler subscribed.
        /// </summary>
        private Video _video = null;
        /// <summary>
        /// Cached values that SetPlayTime and SetTotalTime compare against, and that UpdatePlayTime
        /// reads.
        /// </summary>
        private TimeSpan _playTime = TimeSpan.Zero;
        private TimeSpan _totalTime = TimeSpan.Zero;
        #endregion

        public WPFImagePanel()
        {
            _labelCircle = new Label { Text = "●", ForeColor = Color.Red, AutoSize = true, Visible = false };
            _labelTime = new Label { ForeColor = Color.Red, AutoSize = true };
            _panelBadge = new FlowLayoutPanel { AutoSize = true, BackColor = Color.Black, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Visible = false };
            _panelBadge.Controls.Add(_labelCircle);
            _panelBadge.Controls.Add(_labelTime);

            // The starting text is replaced by UpdatePlayButton as soon as a video is attached.
            _buttonPlay = new Button { Text = "Pause", Dock = DockStyle.Left, Width = 60, BackColor = SystemColors.Control };
            _buttonPlay.Click += buttonPlay_Click;
            _labelPlayTime = new Label { Text = "00:00:00 / 00:00:00", Dock = DockStyle.Right, AutoSize = true, ForeColor = Color.White, Padding = new Padding(4, 8, 4, 0) };
            // Maximum stays 0 until a total time is set.
            _trackBarSeek = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, Minimum = 0, Maximum = 0 };
            _trackBarSeek.Scroll += trackBarSeek_Scroll;
            _panelPlay = new Panel { Dock = DockStyle.Bottom, Height = 32, BackColor = Color.FromArgb(32, 32, 32), Visible = false };
            // The fill-docked slider is added first so it gets only the width left after the
            // right-docked label and the left-docked button.
            _panelPlay.Controls.Add(_trackBarSeek);
            _panelPlay.Controls.Add(_labelPlayTime);
            _panelPlay.Controls.Add(_buttonPlay);

            Controls.Add(_panelBadge);
            Controls.Add(_panelPlay);
        }

        /// <summary>
        /// Runs the action on the UI thread, at once when already there.
        /// </summary>
        private void RunOnUI(Action action)
        {
            if (InvokeRequired)
            {
                // Calls made before the handle exists or after disposal are dropped rather than
                // queued.
                if (IsHandleCreated && !IsDisposed) BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceBadge();
        }

        private void PlaceBadge()
        {
            // When the bar is shown the badge sits above it: a 640x480 client area, a 32-pixel bar
            // and a 100x20 badge give x = 640-100-8 = 532 and y = 480-32-20-8 = 420; Math.Max
            // keeps both at 0 or more in a small pane.
            int bottom = ClientSize.Height - (_panelPlay.Visible ? _panelPlay.Height : 0);
            _panelBadge.Location = new Point(Math.Max(0, ClientSize.Width - _panelBadge.Width - 8), Math.Max(0, bottom - _panelBadge.Height - 8));
        }

        #region Record badge
        public void SetTimeFont(string fontName, float size, bool bold, Color color)
        {
            RunOnUI(() =>
            {
                Font font = new Font(fontName, size, bold ? FontStyle.Bold : FontStyle.Regular);
                _labelTime.Font = font;
                _labelCircle.Font = font;
                _labelTime.ForeColor = color;
                _labelCircle.ForeColor = color;
                PlaceBadge();
            });
        }

        public void SetTimeText(string text)
        {
            RunOnUI(() => { _labelTime.Text = text; PlaceBadge(); });
        }

        /// <summary>
        /// Shows or hides the badge; the time restarts at 00:00:00 each time it is shown.
        /// </summary>
        public void SetTimeTextVisible(bool visible)
        {
            RunOnUI(() =>
            {
                if (visible) _labelTime.Text = "00:00:00";
                // Every show or hide starts with the dot hidden; ShowCircleLabel then toggles it
                // to blink.
                _labelCircle.Visible = false;
                _panelBadge.Visible = visible;
                PlaceBadge();
            });
        }

        public void ShowCircleLabel(bool show)
        {
            RunOnUI(() => _labelCircle.Visible = show);
        }
        #endregion

        #region Play controller
        /// <summary>
        /// Attaches the controller to a video, or removes it with null.
        /// </summary>
        public void SetPlayController(Video video)
        {
            RunOnUI(() =>
            {
                // Unsubscribing from the previous video stops its state changes from updating this
                // button.
                if (_video != null) _video.PlayingStateChanged -= video_PlayingStateChanged;
                _video = video;
                if (_video != null) _video.PlayingStateChanged += video_PlayingStateChanged;

                _panelPlay.Visible = _video != null;
                UpdatePlayButton();
                PlaceBadge();
            });
        }

        public void SetPlayTime(TimeSpan time)
        {
            // The compare and store run on the caller's thread, and only a changed value is passed
            // to the UI.
            if (time == _playTime) return;
            _playTime = time;
            RunOnUI(UpdatePlayTime);
        }

        public void SetTotalTime(TimeSpan time)
        {
            if (time == _totalTime) return;
            _totalTime = time;
            RunOnUI(UpdatePlayTime);
        }

        private void UpdatePlayTime()
        {
            // Seconds are truncated, so a total of 1:30.7 gives a slider range of 0 to 90.
            _trackBarSeek.Maximum = Math.Max(0, (int)_totalTime.TotalSeconds);
            // Clamped because the play time can exceed the total; 91 s against 90 puts the slider
            // at 90.
            _trackBarSeek.Value = Math.Min(_trackBarSeek.Maximum, Math.Max(0, (int)_playTime.TotalSeconds));
            // The hh format shows only the hours part, so whole days of a time are not shown.
            _labelPlayTime.Text = _playTime.ToString(@"hh\:mm\:ss") + " / " + _totalTime.ToString(@"hh\:mm\:ss");
        }

        private void UpdatePlayButton()
        {
            _buttonPlay.Text = (_video != null && _video.IsPlaying()) ? "Pause" : "Play";
        }

        private void video_PlayingStateChanged(object sender, EventArgs e)
        {
            RunOnUI(UpdatePlayButton);
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            if (_video == null) return;
            // The button text is not changed here; it follows through PlayingStateChanged.
            if (_video.IsPlaying()) _video.PauseCamera();
            else _video.ResumeCamera();
        }

        private void trackBarSeek_Scroll(object sender, EventArgs e)
        {
            // Seeks in whole seconds, matching the slider's integer range.
            if (_video != null) _video.SetPlayTime(TimeSpan.FromSeconds(_trackBarSeek.Value));
        }
        #endregion
    }
}
