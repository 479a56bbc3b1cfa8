/*
 * Draws a media playback bar from owner-drawn PictureBoxes: play/pause, stop, previous and next
 * frame, a seek slider that can show start and end markers, a mute button and a volume wedge. User
 * actions go to the host through the PBarMsg delegate as an MSGS code plus one integer. The host
 * pushes state back through SetPlay, SetTime, SetStop, SetMute, SetVolume, SetDuration and
 * SetStopSign, which store a field and invalidate the affected part so its Paint handler redraws
 * from the fields. Slider positions and markers use a 0..1000 scale and volume uses 0..100. Each
 * button's press flag is set on MouseDown and cleared on MouseUp so its paint handler can draw it
 * dark red while held.
 */
using System.Drawing.Drawing2D;

namespace MViewWin
{
    public class CPlaybarMain : Control
    {
        /// <summary>
        /// Requested total width; SetWidth updates it and redoes the layout from it.
        /// </summary>
        private int m_nWidth;
        private int m_nHeight;
        private PictureBox m_btnPlay;
        private PictureBox m_btnStop;
        private PictureBox m_btnFramePrev;
        private PictureBox m_btnFrameNext;
        private PictureBox m_btnMute;
        private PictureBox m_Slider;
        private PictureBox m_Volume;
        private Pen m_Pen;
        private bool m_bPlayDown;
        private bool m_bStopDown;
        private bool m_bFramePrevDown;
        private bool m_bFrameNextDown;
        private bool m_bSliderDown;
        private bool m_bMuteDown;
        private bool m_bVolumeDown;
        /// <summary>
        /// Playback position on the 0..1000 scale; the slider fill width is derived from it in
        /// OnSliderPaint.
        /// </summary>
        private int m_nPercent;
        private bool m_bPlaying;
        /// <summary>
        /// Side of each square button, two pixels less than the bar height so buttons fit between a
        /// one-pixel top and bottom margin.
        /// </summary>
        private int m_nWidthBtn;
        private int m_nVolume;
        private bool m_bMute;
        private Pen m_PenMain;
        private PBarMsg m_PbarMsg;
        private ToolTip m_Tooltip;
        /// <summary>
        /// Start marker on the 0..1000 scale; 0 together with the stop default of 1000 covers the
        /// whole slider.
        /// </summary>
        private int m_nStartSign;
        private int m_nStopSign;
        /// <summary>
        /// Turns on marker drawing, marker dragging and the restriction of seeks to the range
        /// between the markers.
        /// </summary>
        private bool m_bEdit;
        private ToolTip m_TipSlider;
        /// <summary>
        /// Length used only to turn a hover X into the tooltip time; it is never drawn.
        /// </summary>
        private long m_nDuration;
        /// <summary>
        /// Screen X at which the slider tooltip was last shown, so it is not reshown for
        /// vertical-only moves; -1 means none yet.
        /// </summary>
        private int m_nLastTipX;
        /// <summary>
        /// Slider-relative X of the current press or drag, or -1 when idle; the paint handler draws
        /// a dragged marker here before it is committed.
        /// </summary>
        private int m_nDownX;
        /// <summary>
        /// Marker being dragged: -1 none, 0 start, 1 stop, as returned by OverSize.
        /// </summary>
        private int m_nThumbOver;
        /// <summary>
        /// Enabled state used for painting; kept separately so SetEnabled can grey parts without
        /// disabling the whole control.
        /// </summary>
        private bool m_bEnabled;

        /// <summary>
        /// Builds and places every part from the given size, wires its handlers and adds them as
        /// children. The slider fills what is left between the frame buttons and the mute button.
        /// </summary>
        public CPlaybarMain(PBarMsg pFuncMsg, int nWidth, int nHeight)
        {
            m_PbarMsg = pFuncMsg;
            m_nWidth = nWidth;
            m_nHeight = nHeight;
            Width = m_nWidth;
            Height = m_nHeight;
            // Volume starts at the midpoint of its 0..100 range until the host calls SetVolume.
            m_nVolume = 50;
            m_bMute = false;
            
            // Accumulates the width taken by everything except the slider; it is used to size the
            // slider at the end.
            int nLeft = 0;
            m_nStopSign = 1000;
            m_nStartSign = 0;
            m_nDuration = 0;
            m_nLastTipX = -1;
            m_nDownX = -1;
            m_nThumbOver = -1;
            m_bEdit = false;
            m_bEnabled = true;

            m_Tooltip = new ToolTip();

            m_btnPlay = new PictureBox();
            m_btnStop = new PictureBox();
            m_btnFramePrev = new PictureBox();
            m_btnFrameNext = new PictureBox();
            m_btnMute = new PictureBox();
            m_Slider = new PictureBox();
            m_Volume = new PictureBox();

            m_Tooltip.SetToolTip(m_btnPlay, "Play/pause");
            m_Tooltip.SetToolTip(m_btnStop, "Stop");
            m_Tooltip.SetToolTip(m_btnFramePrev, "Prev frame");
            m_Tooltip.SetToolTip(m_btnFrameNext, "Next frame");
            m_Tooltip.SetToolTip(m_btnMute, "Mute/unmute");

            BackColor = Color.Silver;

            // With a height of 26 the buttons are 24 px square and sit at left 1, 27, 53 and 79,
            // each step being the button width plus a 2 px gap.
            m_nWidthBtn = nHeight - 2;
            int nL = 1;

            m_btnPlay.Left = nL;
            m_btnPlay.Top = 1;
            m_btnPlay.Width = m_nWidthBtn;
            m_btnPlay.Height = m_nWidthBtn;
            m_btnPlay.BackColor = Color.Silver;
            m_btnPlay.BorderStyle = BorderStyle.None;
            m_btnPlay.Click += new EventHandler(OnBtnPlay_Click);
            // DoubleClick is routed to the same handler so a second fast click still counts as a
            // press instead of being swallowed.
            m_btnPlay.DoubleClick += new EventHandler(OnBtnPlay_Click);
            m_btnPlay.Paint += new PaintEventHandler(OnBtnPlayPaint);
            m_btnPlay.MouseDown += new MouseEventHandler(OnBtnPlayDown);
            m_btnPlay.MouseUp += new MouseEventHandler(OnBtnPlayUp);

            nL += m_nWidthBtn + 2;
            m_btnStop.Left = nL;
            m_btnStop.Top = 1;
            m_btnStop.Width = m_nWidthBtn;
            m_btnStop.Height = m_nWidthBtn;
            m_btnStop.BackColor = Color.Silver;
            m_btnStop.BorderStyle = BorderStyle.None;
            m_btnStop.Click += new EventHandler(OnBtnStopClick);
            m_btnStop.DoubleClick += new EventHandler(OnBtnStopClick);
            m_btnStop.Paint += new PaintEventHandler(OnBtnStopPaint);
            m_btnStop.MouseDown += new MouseEventHandler(OnBtnStopDown);
            m_btnStop.MouseUp += new MouseEventHandler(OnBtnStopUp);

            nL += m_nWidthBtn + 2;
            m_btnFramePrev.Left = nL;
            m_btnFramePrev.Top = 1;
            m_btnFramePrev.Width = m_nWidthBtn;
            m_btnFramePrev.Height = m_nWidthBtn;
            m_btnFramePrev.BackColor = Color.Silver;
            m_btnFramePrev.BorderStyle = BorderStyle.None;
            m_btnFramePrev.Click += new EventHandler(OnBtnFramePrev);
            m_btnFramePrev.DoubleClick += new EventHandler(OnBtnFramePrev);
            m_btnFramePrev.Paint += new PaintEventHandler(OnBtnFramePrevPaint);
            m_btnFramePrev.MouseDown += new MouseEventHandler(OnBtnFramePrevDown);
            m_btnFramePrev.MouseUp += new MouseEventHandler(OnBtnFramePrevUp);

            nL += m_nWidthBtn + 2;
            m_btnFrameNext.Left = nL;
            m_btnFrameNext.Top = 1;
            m_btnFrameNext.Width = m_nWidthBtn;
            m_btnFrameNext.Height = m_nWidthBtn;
            m_btnFrameNext.BackColor = Color.Silver;
            m_btnFrameNext.BorderStyle = BorderStyle.None;
            m_btnFrameNext.Click += new EventHandler(OnBtnFrameNext);
            m_btnFrameNext.DoubleClick += new EventHandler(OnBtnFrameNext);
            m_btnFrameNext.Paint += new PaintEventHandler(OnBtnFrameNextPaint);
            m_btnFrameNext.MouseDown += new MouseEventHandler(OnBtnFrameNextDown);
            m_btnFrameNext.MouseUp += new MouseEventHandler(OnBtnFrameNextUp);

            nL += m_nWidthBtn + 2;
            // Slider left edge, 105 for 24 px buttons; four buttons plus their gaps are counted
            // here.
            nLeft = nL;
            m_Slider.Left = nL;
            m_Slider.Top = 1;
            // Placeholder width; it is replaced below once the right-hand parts are placed.
            m_Slider.Width = 150;
            m_Slider.Height = m_nWidthBtn;
            m_Slider.BackColor = Color.Silver;
            m_Slider.BorderStyle = BorderStyle.None;
            m_Slider.Paint += new PaintEventHandler(OnSliderPaint);
            m_Slider.MouseDown += new MouseEventHandler(OnSliderDown);
            m_Slider.MouseUp += new MouseEventHandler(OnSliderUp);
            m_Slider.MouseMove += new MouseEventHandler(OnSliderMove);
            m_Slider.MouseLeave += new EventHandler(OnSliderLeave);

            // The bar starts fully filled until the host reports a position through SetTime or
            // SetStop.
            m_nPercent = 1000;

            // Volume wedge is pinned 70 px from the right edge and is 68 px wide, leaving a 2 px
            // margin.
            nL = m_nWidth - 70;
            m_Volume.Left = nL;
            m_Volume.Top = 1;
            m_Volume.Width = 68;
            m_Volume.Height = m_nWidthBtn;
            m_Volume.BackColor = Color.Silver;
            m_Volume.BorderStyle = BorderStyle.None;
            m_Volume.DoubleClick += new EventHandler(OnVolumeClick);
            m_Volume.Click += new EventHandler(OnVolumeClick);
            m_Volume.MouseMove += new MouseEventHandler(OnVolumeMove);
            m_Volume.Paint += new PaintEventHandler(OnVolumePaint);
            m_Volume.MouseDown += new MouseEventHandler(OnVolumeDown);
            m_Volume.MouseUp += new MouseEventHandler(OnVolumeUp);

            // Reserves the volume area in the width taken from the slider.
            nLeft += 70;

            // Mute button sits just left of the volume wedge with a 2 px gap.
            nL = nWidth - 72 - m_nWidthBtn;
            m_btnMute.Left = nL;
            m_btnMute.Top = 1;
            m_btnMute.Width = m_nWidthBtn;
            m_btnMute.Height = m_nWidthBtn;
            m_btnMute.BackColor = Color.Silver;
            m_btnMute.BorderStyle = BorderStyle.None;
            m_btnMute.DoubleClick += new EventHandler(OnBtnMute);
            m_btnMute.Click += new EventHandler(OnBtnMute);
            m_btnMute.Paint += new PaintEventHandler(OnBtnMutePaint);
            m_btnMute.MouseDown += new MouseEventHandler(OnBtnMuteDown);
            m_btnMute.MouseUp += new MouseEventHandler(OnBtnMuteUp);

            nLeft += m_nWidthBtn + 2;

            m_bPlayDown = false;
            m_bStopDown = false;
            m_bFramePrevDown = false;
            m_bFrameNextDown = false;
            m_bSliderDown = false;
            m_bMuteDown = false;
            m_bPlaying = false;
            m_bVolumeDown = false;

            // Example: width 600 and 24 px buttons give nLeft 105 + 70 + 26 = 201 and a slider
            // width of 397, so the slider ends at 502 and the mute button starts at 504.
            m_Slider.Width = m_nWidth - nLeft - 2;

            m_TipSlider = new ToolTip();
            // A near-zero delay makes the time tooltip follow the pointer without waiting.
            m_TipSlider.InitialDelay = 1;

            Controls.Add(m_btnPlay);
            Controls.Add(m_btnStop);
            Controls.Add(m_btnFramePrev);
            Controls.Add(m_btnFrameNext);
            Controls.Add(m_Slider);
            Controls.Add(m_btnMute);
            Controls.Add(m_Volume);

            m_Pen = new Pen(Color.FromArgb(64, 64, 64), 1);
            m_PenMain = new Pen(Color.CornflowerBlue);

            Paint += new PaintEventHandler(OnPaint);
            Click += new EventHandler(OnClick);
            EnabledChanged += new EventHandler(onEnabledChanged);
        }

        /// <summary>
        /// Greys and disables the slider, stop and mute parts only; play and the frame buttons keep
        /// their Enabled state. Invalidate(true) repaints the children as well so they pick up
        /// m_bEnabled.
        /// </summary>
        public void SetEnabled(bool bEnabled)
        {
            m_bEnabled = bEnabled;
            m_Slider.Enabled = bEnabled;
            m_btnStop.Enabled = bEnabled;
            m_btnMute.Enabled = bEnabled;
            Invalidate(true);
        }

        /// <summary>
        /// Keeps m_bEnabled in step when the control's own Enabled changes. Invalidate() without an
        /// argument repaints only the bar itself, unlike SetEnabled.
        /// </summary>
        private void onEnabledChanged(object? sender, EventArgs e)
        {
            m_bEnabled = Enabled;
            Invalidate();
        }

        /// <summary>
        /// Clears the pressed look only for the left button, matching the check in the down
        /// handler.
        /// </summary>
        private void OnBtnFramePrevUp(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bFramePrevDown = false;
            m_btnFramePrev.Invalidate();
        }

        private void OnBtnFramePrevDown(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bFramePrevDown = true;
            m_btnFramePrev.Invalidate();
        }

        /// <summary>
        /// Draws two left-pointing chevrons 4 px apart, dark red while pressed. With 24 px buttons
        /// the first runs (12,8)-(4,12)-(12,16) and the second (16,8)-(8,12)-(16,16).
        /// </summary>
        private void OnBtnFramePrevPaint(object? sender, PaintEventArgs e)
        {
            using Pen penRed = new Pen(m_bFramePrevDown ? Color.DarkRed : Color.Black);

            Point[] pt = new Point[3];
            pt[0].X = m_nWidthBtn - 12;
            pt[0].Y = 8;
            pt[1].X = 4;
            pt[1].Y = m_nWidthBtn / 2;
            pt[2].X = m_nWidthBtn - 12;
            pt[2].Y = m_nWidthBtn - 8;

            e.Graphics.DrawLines(penRed, pt);

            pt[0].X = m_nWidthBtn - 8;
            pt[0].Y = 8;
            pt[1].X = 8;
            pt[1].Y = m_nWidthBtn / 2;
            pt[2].X = m_nWidthBtn - 8;
            pt[2].Y = m_nWidthBtn - 8;
            e.Graphics.DrawLines(penRed, pt);
        }

        private void OnBtnFramePrev(object? sender, EventArgs e)
        {
            // Click arrives as MouseEventArgs when raised by the mouse; only the left button sends
            // the request.
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
                return;
            m_PbarMsg(MSGS.PBAR_FRAMEPREV, 0);
        }

        private void OnBtnFrameNextUp(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bFrameNextDown = false;
            m_btnFrameNext.Invalidate();
        }

        private void OnBtnFrameNextDown(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bFrameNextDown = true;
            m_btnFrameNext.Invalidate();
        }

        /// <summary>
        /// Mirror of the previous-frame icon: two right-pointing chevrons, the second shifted 4 px
        /// right.
        /// </summary>
        private void OnBtnFrameNextPaint(object? sender, PaintEventArgs e)
        {
            using Pen penRed = new Pen(m_bFrameNextDown ? Color.DarkRed : Color.Black);

            Point[] pt = new Point[3];
            pt[0].X = 4;
            pt[0].Y = 8;
            pt[1].X = m_nWidthBtn - 12;
            pt[1].Y = m_nWidthBtn / 2;
            pt[2].X = 4;
            pt[2].Y = m_nWidthBtn - 8;
            e.Graphics.DrawLines(penRed, pt);
            pt[0].X = 8;
            pt[0].Y = 8;
            pt[1].X = m_nWidthBtn - 8;
            pt[1].Y = m_nWidthBtn / 2;
            pt[2].X = 8;
            pt[2].Y = m_nWidthBtn - 8;
            e.Graphics.DrawLines(penRed, pt);
        }

        private void OnBtnFrameNext(object? sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
                return;
            m_PbarMsg(MSGS.PBAR_FRAMENEXT, 0);
        }

        /// <summary>
        /// Only stores the value for tooltip times; nothing is redrawn.
        /// </summary>
        public void SetDuration(long nDuration)
        {
            m_nDuration = nDuration;
        }

        /// <summary>
        /// Repeats the constructor layout for a new width, keeping the button size. Below 201 px
        /// the mute button is hidden and its width is not reserved, so the slider grows by that
        /// amount.
        /// </summary>
        public void SetWidth(int nWidth)
        {
            m_nWidth = nWidth;
            Width = m_nWidth;
            int nLeft = 0;
            int nL = 1;

            m_btnPlay.Left = nL;
            nL += m_nWidthBtn + 2;
            m_btnStop.Left = nL;
            nL += m_nWidthBtn + 2;
            m_btnFramePrev.Left = nL;
            nL += m_nWidthBtn + 2;
            m_btnFrameNext.Left = nL;
            nL += m_nWidthBtn + 2;
            nLeft = nL;
            m_Slider.Left = nL;
            nL = m_nWidth - 70;
            m_Volume.Left = nL;
            // Example: width 600 gives nLeft 175 here and 201 after the mute button is added, so
            // the slider is 397 px; width 200 hides the mute button and leaves a 23 px slider.
            nLeft += 70;
            if (m_nWidth > 200)
            {
                nL = nWidth - 72 - m_nWidthBtn;
                m_btnMute.Left = nL;
                nLeft += m_nWidthBtn + 2;
                m_btnMute.Visible = true;
            }
            else
            {
                m_btnMute.Visible = false;
            }
            m_Slider.Width = m_nWidth - nLeft - 2;
            m_Slider.Invalidate();
        }

        /// <summary>
        /// Switches the play button between the play triangle and the pause bars; the host decides
        /// the state, not the click handler.
        /// </summary>
        public void SetPlay(bool bPlay)
        {
            m_bPlaying = bPlay;
            m_btnPlay.Invalidate();
        }

        /// <summary>
        /// Expects a 0..1000 value; it is stored as given and scaled in OnSliderPaint.
        /// </summary>
        public void SetTime(int nPercent)
        {
            m_nPercent = nPercent;
            m_Slider.Invalidate();
        }

        /// <summary>
        /// Sets the state without calling back to the host, unlike OnBtnMute.
        /// </summary>
        public void SetMute(bool bMute)
        {
            m_bMute = bMute;
            m_btnMute.Invalidate();
        }

        public bool IsMute()
        {
            return m_bMute;
        }

        /// <summary>
        /// Shows the play icon and empties the progress fill in one call.
        /// </summary>
        public void SetStop()
        {
            m_bPlaying = false;
            m_btnPlay.Invalidate();
            m_nPercent = 0;
            m_Slider.Invalidate();
        }

        /// <summary>
        /// Expects 0..100; it is stored without clamping and drawn by OnVolumePaint.
        /// </summary>
        public void SetVolume(int nVolume)
        {
            m_nVolume = nVolume;
            m_Volume.Invalidate();
        }

        public int GetVolume()
        {
            return m_nVolume;
        }

        /// <summary>
        /// Sets the volume from the click X only while OnVolumeDown has marked a press.
        /// </summary>
        private void OnVolumeClick(object? sender, EventArgs e)
        {
            if (sender == null || !m_bVolumeDown)
                return;
            MouseEventArgs evt = ((MouseEventArgs)e);
            if (evt.Button != MouseButtons.Left)
                return;

            Control ctrl = (Control)sender;
            // Maps X over Width - 2 to 0..100: on a 68 px wedge X = 33 gives 33 / 66 * 100 = 50,
            // and X past the right edge is clamped to 100.
            m_nVolume = (int)((double)evt.X / (ctrl.Width - 2) * 100);
            if (m_nVolume < 0)
                m_nVolume = 0;
            if (m_nVolume > 100)
                m_nVolume = 100;
            ctrl.Invalidate();
            m_PbarMsg(MSGS.PBAR_VOLUME, m_nVolume);
        }

        /// <summary>
        /// Drags the volume continuously while the left button is held after a press on the wedge,
        /// sending each new value to the host.
        /// </summary>
        private void OnVolumeMove(object? sender, MouseEventArgs e)
        {
            if (sender == null || !m_bVolumeDown || e.Button != MouseButtons.Left)
                return;

            Control ctrl = (Control)sender;
            m_nVolume = (int)((double)e.X / (ctrl.Width - 2) * 100);
            if (m_nVolume < 0)
                m_nVolume = 0;
            if (m_nVolume > 100)
                m_nVolume = 100;
            ctrl.Invalidate();
            m_PbarMsg(MSGS.PBAR_VOLUME, m_nVolume);
        }

        /// <summary>
        /// Ends the volume drag for any button, so later moves no longer change the volume.
        /// </summary>
        private void OnVolumeUp(object? sender, MouseEventArgs e)
        {
            m_bVolumeDown = false;
            m_Volume.Invalidate();
        }

        /// <summary>
        /// A press both starts the drag and applies the volume at once, so a single click without
        /// movement still takes effect.
        /// </summary>
        private void OnVolumeDown(object? sender, MouseEventArgs e)
        {
            if (sender == null || e.Button != MouseButtons.Left)
                return;

            m_bVolumeDown = true;
            m_Volume.Invalidate();

            Control ctrl = (Control)sender;
            m_nVolume = (int)((double)e.X / (ctrl.Width - 2) * 100);
            if (m_nVolume < 0)
                m_nVolume = 0;
            if (m_nVolume > 100)
                m_nVolume = 100;
            ctrl.Invalidate();
            m_PbarMsg(MSGS.PBAR_VOLUME, m_nVolume);
        }

        /// <summary>
        /// Outlines a right triangle rising left to right, then fills a similar triangle whose
        /// width and height scale with m_nVolume. For a 68 x 24 wedge at volume 50 the fill runs
        /// (0,22)-(33,13)-(33,22).
        /// </summary>
        private void OnVolumePaint(object? sender, PaintEventArgs e)
        {
            if (sender == null)
                return;
            Control ctrl = (Control)sender;
            Point[] pt = new Point[3];
            pt[0].X = 0;
            pt[0].Y = ctrl.Height - 2;
            pt[1].X = ctrl.Width - 2;
            pt[1].Y = 2;
            pt[2].X = ctrl.Width - 2;
            pt[2].Y = ctrl.Height - 2;
            e.Graphics.DrawPolygon(m_Pen, pt);

            using Brush brushBlue = new SolidBrush(Color.CornflowerBlue);
            int nW = (int)((ctrl.Width - 1) * m_nVolume / 100.0);
            pt[1].X = nW;
            // Height of the filled tip falls with volume: ctrl.Height * m_nVolume / 100 is
            // subtracted from the bottom, plus one pixel.
            pt[1].Y = (int)(ctrl.Height - ctrl.Height * m_nVolume / 100.0 + 1);
            pt[2].X = nW;
            e.Graphics.FillPolygon(brushBlue, pt);
        }

        /// <summary>
        /// Unlike the other buttons, the mute press and release handlers do not check which mouse
        /// button is used.
        /// </summary>
        private void OnBtnMuteUp(object? sender, MouseEventArgs e)
        {
            m_bMuteDown = false;
            m_btnMute.Invalidate();
        }

        private void OnBtnMuteDown(object? sender, MouseEventArgs e)
        {
            m_bMuteDown = true;
            m_btnMute.Invalidate();
        }

        /// <summary>
        /// Draws a speaker outline and two sound arcs, fills the speaker body, and overlays a red
        /// cross when m_bMute is set. The arcs turn dark red while pressed, and the body turns gray
        /// when m_bEnabled is false.
        /// </summary>
        private void OnBtnMutePaint(object? sender, PaintEventArgs e)
        {
            using Pen penBlack = new Pen(Color.Black);
            if (m_bMuteDown)
                penBlack.Color = Color.DarkRed;
            e.Graphics.DrawLine(m_Pen, m_nWidthBtn - 10, 1, m_nWidthBtn / 3, (int)(m_nWidthBtn / 3.0));
            e.Graphics.DrawLine(m_Pen, m_nWidthBtn - 10, 1, m_nWidthBtn - 10, m_nWidthBtn - 2);
            e.Graphics.DrawLine(m_Pen, m_nWidthBtn - 10, m_nWidthBtn - 2, m_nWidthBtn / 3, (int)(m_nWidthBtn / 1.5));
            e.Graphics.DrawRectangle(m_Pen, m_nWidthBtn / 2 - 9, (int)(m_nWidthBtn / 2.9), 4,
                (int)(m_nWidthBtn / 3.0));
            e.Graphics.DrawArc(penBlack, 1, 1, m_nWidthBtn - 5, m_nWidthBtn - 2, -45, 90);
            e.Graphics.DrawArc(penBlack, 1, 1, m_nWidthBtn - 8, m_nWidthBtn - 2, -35, 70);

            using Brush brushDown = new SolidBrush(m_bMuteDown ? Color.DarkRed : Color.Black);
            Brush brush = brushDown;
            if (!m_bEnabled)
                brush = Brushes.Gray;
            // Six points trace the speaker: a narrow body on the left widening into the cone that
            // ends at m_nWidthBtn - 10.
            Point[] pts = new Point[6];
            pts[0].X = (int)(m_nWidthBtn / 3.0 + 2);
            pts[0].Y = (int)(m_nWidthBtn / 3.0 - 1);
            pts[1].X = m_nWidthBtn - 10;
            pts[1].Y = 2;
            pts[2].X = m_nWidthBtn - 10;
            pts[2].Y = m_nWidthBtn - 3;
            pts[3].X = (int)(m_nWidthBtn / 3.0 + 0);
            pts[3].Y = (int)(m_nWidthBtn / 1.5 - 1);
            pts[4].X = m_nWidthBtn / 2 - 8;
            pts[4].Y = (int)(m_nWidthBtn / 1.5 - 2);
            pts[5].X = m_nWidthBtn / 2 - 8;
            pts[5].Y = (int)(m_nWidthBtn / 3.0 + 1);
            e.Graphics.FillPolygon(brush, pts);

            if (m_bMute)
            {
                // Two diagonals 5 px inside the button corners form the mute cross.
                pts[0].X = m_nWidthBtn - 5;
                pts[0].Y = 5;
                pts[1].X = 5;
                pts[1].Y = m_nWidthBtn - 5;

                pts[2].X = 5;
                pts[2].Y = 5;
                pts[3].X = m_nWidthBtn - 5;
                pts[3].Y = m_nWidthBtn - 5;

                using Pen penRed = new Pen(Color.Red, 2);
                e.Graphics.DrawLine(penRed, pts[0], pts[1]);
                e.Graphics.DrawLine(penRed, pts[2], pts[3]);
            }
        }

        /// <summary>
        /// Toggles locally and reports the new state as 1 or 0; the host can still overrule it
        /// through SetMute.
        /// </summary>
        private void OnBtnMute(object? sender, EventArgs e)
        {
            m_bMute = !m_bMute;
            m_btnMute.Invalidate();
            m_PbarMsg(MSGS.PBAR_MUTE, m_bMute ? 1 : 0);
        }

        /// <summary>
        /// Hides the time tooltip once the pointer leaves, since SliderHover only shows it.
        /// </summary>
        private void OnSliderLeave(object? sender, EventArgs e)
        {
            m_TipSlider.Hide(m_Slider);
        }

        /// <summary>
        /// Tells which marker lies under the pointer: 0 within 2 px of the start marker, 1 within 2
        /// px of the stop marker, else -1. Start is tested first, so it wins when the markers
        /// overlap. Example: a 397 px slider with the start at 250 puts it at (396 * 250 / 1000) =
        /// 99, so X 97..101 returns 0.
        /// </summary>
        private int OverSize(Control ctrl, MouseEventArgs e)
        {
            if (!m_bEdit)
                return -1;
            int nW = (int)((ctrl.Width - 1) * m_nStartSign / 1000.0);
            if (e.X >= nW - 2 && e.X <= nW + 2)
                return 0;
            nW = (int)((ctrl.Width - 1) * m_nStopSign / 1000.0);
            if (e.X >= nW - 2 && e.X <= nW + 2)
                return 1;
            return -1;
        }

        /// <summary>
        /// Limits seek clicks in edit mode to the span between the markers, inclusive. A marker
        /// grab is always allowed, so a press up to 2 px outside the span still picks up the
        /// marker.
        /// </summary>
        private bool IsUsable(Control ctrl, MouseEventArgs e)
        {
            if (!m_bEdit || m_nThumbOver > -1)
                return true;
            int nW = (int)((ctrl.Width - 1) * m_nStartSign / 1000.0);
            int nX = (int)((ctrl.Width - 1) * m_nStopSign / 1000.0);
            if (e.X < nW || e.X > nX)
                return false;
            return true;
        }

        /// <summary>
        /// Sets the split cursor over a marker or during a marker drag, then shows the time under
        /// the pointer above the slider, tagged with the marker name when over one.
        /// </summary>
        private void SliderHover(object? sender, MouseEventArgs e)
        {
            if (sender == null)
                return;
            Control ctrl = (Control)sender;

            string strMarker = string.Empty;
            int h = OverSize(ctrl, e);
            if (h > -1 || m_nThumbOver > -1)
            {
                ctrl.Cursor = Cursors.VSplit;
                if (h == 0)
                    strMarker = " [Start time]";
                else if (h == 1)
                    strMarker = " [End time]";
            }
            else
            {
                ctrl.Cursor = Cursors.Default;
            }

            // Skips the tooltip when the screen X has not changed, which avoids reshowing it for
            // vertical moves.
            if (Control.MousePosition.X == m_nLastTipX)
                return;
            m_nLastTipX = Control.MousePosition.X;

            Point ptPos = new Point(MousePosition.X, MousePosition.Y);
            // Converts screen coordinates to the bar's client area, then subtracts the slider left
            // so X is slider-relative; Y is set 18 px above the slider top.
            ptPos = PointToClient(ptPos);
            ptPos.X -= m_Slider.Left;
            ptPos.Y = m_Slider.Top - 18;

            string strTime = "";
            if (MousePosition.X == 0)
                strTime = MiscFunctions.GetTimesStr(0);
            else
                strTime = MiscFunctions.GetTimesStr(m_nDuration * ptPos.X / m_Slider.Width);

            m_TipSlider.Show(strTime + strMarker, ctrl, ptPos);
        }

        /// <summary>
        /// Turns on edit mode and sets both markers on the 0..1000 scale; once set here, m_bEdit
        /// stays true, as no member of this class resets it.
        /// </summary>
        public void SetStopSign(int nStart, int nStop)
        {
            m_bEdit = true;
            m_nStartSign = nStart;
            m_nStopSign = nStop;
            m_Slider.Invalidate();
        }

        private void OnSliderMove(object? sender, MouseEventArgs e)
        {
            // The hover tooltip and cursor update on every move, whether or not a drag is under
            // way.
            SliderHover(sender, e);

            if (sender == null || !m_bSliderDown || e.Button != MouseButtons.Left)
                return;
            Control ctrl = (Control)sender;

            if (!IsUsable(ctrl, e))
                return;
            m_nDownX = e.X;

            // While a marker is dragged only its position is tracked and redrawn; the value is
            // computed and sent in OnSliderUp.
            if (m_nThumbOver > -1)
            {
                ctrl.Invalidate();
                return;
            }

            // Seek position uses Width - 2: on a 397 px slider X = 79 gives 79 / 395 * 1000 = 200.
            m_nPercent = (int)((double)m_nDownX / (ctrl.Width - 2) * 1000);
            if (m_nPercent < 0)
                m_nPercent = 0;
            if (m_nPercent > 1000)
                m_nPercent = 1000;
            ctrl.Invalidate();
            m_PbarMsg(MSGS.PBAR_SLIDER, m_nPercent);
        }

        /// <summary>
        /// Commits a marker drag, converting the last drag X to the 0..1000 scale. This divides by
        /// the full Width, while seeking divides by Width - 2. The host is told the start or stop
        /// time, which is kept from passing the other marker.
        /// </summary>
        private void OnSliderUp(object? sender, MouseEventArgs e)
        {
            if (m_nThumbOver > -1)
            {
                if (m_nThumbOver == 0)
                {
                    m_nStartSign = (int)((double)m_nDownX / m_Slider.Width * 1000);
                    if (m_nStartSign > 1000)
                        m_nStartSign = 1000;
                    if (m_nStartSign < 0)
                        m_nStartSign = 0;
                    if (m_nStartSign > m_nStopSign)
                        m_nStartSign = m_nStopSign;
                    m_PbarMsg(MSGS.PBAR_SETSTARTTIME, m_nStartSign);
                }
                else
                {
                    m_nStopSign = (int)((double)m_nDownX / m_Slider.Width * 1000);
                    if (m_nStopSign > 1000)
                        m_nStopSign = 1000;
                    if (m_nStopSign < 0)
                        m_nStopSign = 0;
                    if (m_nStopSign < m_nStartSign)
                        m_nStopSign = m_nStartSign;
                    m_PbarMsg(MSGS.PBAR_SETSTOPTIME, m_nStopSign);
                }
            }

            // Drag state is reset for every release, including one that followed a press refused
            // by IsUsable.
            m_nDownX = -1;
            m_nThumbOver = -1;
            m_bSliderDown = false;
            m_Slider.Invalidate();
        }

        /// <summary>
        /// Starts a seek or a marker drag on a left press. m_nThumbOver is set before IsUsable
        /// because IsUsable lets marker grabs through even when they are just outside the span.
        /// </summary>
        private void OnSliderDown(object? sender, MouseEventArgs e)
        {
            if (sender == null || e.Button != MouseButtons.Left)
                return;

            Control ctrl = (Control)sender;
            m_nThumbOver = OverSize(ctrl, e);
            if (!IsUsable(ctrl, e))
                return;

            m_bSliderDown = true;
            m_nDownX = e.X;


            // A marker grab only records X here; the seek below is skipped so grabbing a marker
            // does not move playback.
            if (m_nThumbOver > -1)
            {
                ctrl.Invalidate();
                return;
            }

            // A plain press seeks at once and tells the host, so a click without dragging still
            // jumps.
            m_nPercent = (int)((double)e.X / (ctrl.Width - 2) * 1000);
            if (m_nPercent < 0)
                m_nPercent = 0;
            if (m_nPercent > 1000)
                m_nPercent = 1000;
            ctrl.Invalidate();
            m_PbarMsg(MSGS.PBAR_SLIDER, m_nPercent);
        }

        /// <summary>
        /// Draws a one-pixel frame, then either a gray fill when m_bEnabled is false or the silver
        /// track with the blue progress fill. In edit mode it hatches the areas outside the markers
        /// and draws 4 px marker bars, green for the marker being dragged and translucent red
        /// otherwise.
        /// </summary>
        private void OnSliderPaint(object? sender, PaintEventArgs e)
        {
            if (sender == null)
                return;

            Control ctrl = (Control)sender;
            e.Graphics.DrawLine(m_Pen, 1, 1, ctrl.Width - 2, 1);
            e.Graphics.DrawLine(m_Pen, ctrl.Width - 2, 1, ctrl.Width - 2, ctrl.Height - 2);
            e.Graphics.DrawLine(m_Pen, ctrl.Width - 2, ctrl.Height - 2, 1, ctrl.Height - 2);
            e.Graphics.DrawLine(m_Pen, 1, ctrl.Height - 2, 1, 1);

            if (!m_bEnabled)
            {
                e.Graphics.FillRectangle(Brushes.Gray, 1, 1, ctrl.Width - 2, ctrl.Height - 2);
                return;
            }

            using Brush brushBlue = new SolidBrush(Color.Silver);
            Point[] pt = new Point[4];
            pt[0].X = 2;
            pt[0].Y = 2;
            pt[1].X = ctrl.Width - 2;
            pt[1].Y = 2;
            pt[2].X = ctrl.Width - 2;
            pt[2].Y = ctrl.Height - 2;
            pt[3].X = 2;
            pt[3].Y = ctrl.Height - 2;
            e.Graphics.FillPolygon(brushBlue, pt);

            using Brush brush = new SolidBrush(Color.CornflowerBlue);
            // Progress width uses Width - 2 like the seek math: a 397 px slider at 500 fills 197
            // px.
            int nW = (int)((ctrl.Width - 2) * m_nPercent / 1000.0);
            Rectangle rect = new Rectangle(1, 1, nW, ctrl.Height - 2);
            e.Graphics.FillRectangle(brush, rect);

            if (m_bEdit)
            {
                using Pen penBlack = new Pen(Color.Black, 1);
                Brush brushSign;
                using HatchBrush hBrush = new HatchBrush(HatchStyle.DiagonalCross, Color.FromArgb(255, 60, 60, 60),
                    Color.FromArgb(255, 192, 192, 192));
                int nStopX = (int)((ctrl.Width - 1) * m_nStopSign / 1000.0);
                int nStartX = (int)((ctrl.Width - 1) * m_nStartSign / 1000.0);
                // A marker being dragged is drawn at the pointer X instead of its stored value, so
                // it follows the mouse before the value is committed.
                if (m_nThumbOver == 0)
                    nStartX = m_nDownX;
                // Keeps the start marker left of the stop marker while drawing.
                if (nStartX > nStopX)
                    nStartX = nStopX - 4;
                e.Graphics.FillRectangle(hBrush, 1, 1, nStartX, ctrl.Height - 2);
                e.Graphics.DrawLine(penBlack, 1, 1, 1, ctrl.Height - 2);
                if (m_nThumbOver == 0)
                    brushSign = new SolidBrush(Color.FromArgb(180, 0, 255, 0));
                else
                    brushSign = new SolidBrush(Color.FromArgb(180, 255, 0, 0));
                // Shifts a start marker at the very left edge inward so its 4 px bar is not cut
                // off.
                if (nStartX < 2)
                    nStartX += 2;
                e.Graphics.FillRectangle(brushSign, nStartX - 2, 1, 4, ctrl.Height - 2);
                brushSign.Dispose();

                nStopX = (int)((ctrl.Width - 1) * m_nStopSign / 1000.0);
                if (m_nThumbOver == 1)
                    nStopX = m_nDownX;
                // Keeps the stop marker right of the drawn start marker.
                if (nStopX < nStartX)
                    nStopX = nStartX + 4;
                e.Graphics.FillRectangle(hBrush, nStopX, 1, ctrl.Width - nStopX - 2, ctrl.Height - 2);
                if (m_nThumbOver == 1)
                    brushSign = new SolidBrush(Color.FromArgb(180, 0, 255, 0));
                else
                    brushSign = new SolidBrush(Color.FromArgb(180, 255, 0, 0));
                // At full scale the stop bar is pulled 2 px left; on a 397 px slider 1000 maps to
                // 396 and the bar is drawn from 392 to 396.
                if (m_nStopSign > 999)
                    nStopX -= 2;
                e.Graphics.FillRectangle(brushSign, nStopX - 2, 1, 4, ctrl.Height - 2);
                brushSign.Dispose();
            }
        }

        private void OnBtnStopUp(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bStopDown = false;
            m_btnStop.Invalidate();
        }

        private void OnBtnStopDown(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bStopDown = true;
            m_btnStop.Invalidate();
        }

        /// <summary>
        /// Draws a square outline and fills it one pixel inside, dark red while pressed and gray
        /// when m_bEnabled is false.
        /// </summary>
        private void OnBtnStopPaint(object? sender, PaintEventArgs e)
        {
            using Brush brushDown = new SolidBrush(m_bStopDown ? Color.DarkRed : Color.Black);
            Brush brush = brushDown;
            if (!m_bEnabled)
                brush = Brushes.Gray;

            Point[] pt = new Point[4];
            pt[0].X = 1;
            pt[0].Y = 1;
            pt[1].X = m_nWidthBtn - 2;
            pt[1].Y = 1;
            pt[2].X = m_nWidthBtn - 2;
            pt[2].Y = m_nWidthBtn - 2;
            pt[3].X = 1;
            pt[3].Y = m_nWidthBtn - 2;
            e.Graphics.DrawPolygon(m_Pen, pt);
            pt[0].X = 2;
            pt[0].Y = 2;
            pt[1].X = m_nWidthBtn - 2;
            pt[1].Y = 2;
            pt[2].X = m_nWidthBtn - 2;
            pt[2].Y = m_nWidthBtn - 2;
            pt[3].X = 2;
            pt[3].Y = m_nWidthBtn - 2;
            e.Graphics.FillPolygon(brush, pt);
        }

        private void OnBtnStopClick(object? sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
                return;
            m_PbarMsg(MSGS.PBAR_STOP, 0);
        }

        private void OnBtnPlayUp(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bPlayDown = false;
            m_btnPlay.Invalidate();
        }

        private void OnBtnPlayDown(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bPlayDown = true;
            m_btnPlay.Invalidate();
        }

        /// <summary>
        /// Shows pause bars while m_bPlaying is set and a play triangle otherwise. Graying here
        /// follows the control's own Enabled property, which SetEnabled does not change.
        /// </summary>
        private void OnBtnPlayPaint(object? sender, PaintEventArgs e)
        {
            if (sender == null)
                return;

            using Brush brushDown = new SolidBrush(m_bPlayDown ? Color.DarkRed : Color.Black);
            Brush brush = brushDown;
            if (!Enabled)
                brush = Brushes.Gray;
            if (m_bPlaying)
            {
                // Each pause bar is m_nWidthBtn / 3 wide; with 24 px buttons they are 8 px bars at
                // x 2 and 13.
                e.Graphics.DrawRectangle(m_Pen, 2, 1, m_nWidthBtn / 3, m_nWidthBtn - 3);
                e.Graphics.DrawRectangle(m_Pen, m_nWidthBtn / 3 + 5, 1, m_nWidthBtn / 3, m_nWidthBtn - 3);
                e.Graphics.FillRectangle(brush, 3, 2, m_nWidthBtn / 3 - 1, m_nWidthBtn - 4);
                e.Graphics.FillRectangle(brush, m_nWidthBtn / 3 + 6, 2, m_nWidthBtn / 3 - 1, m_nWidthBtn - 4);
            }
            else
            {
                // Two slanted edges and the left edge of the play triangle are outlined before it
                // is filled.
                e.Graphics.DrawLine(m_Pen, 1, 1, m_nWidthBtn - 2, m_nWidthBtn / 2);
                e.Graphics.DrawLine(m_Pen, 1, m_nWidthBtn - 2, m_nWidthBtn - 2, m_nWidthBtn / 2);
                e.Graphics.DrawLine(m_Pen, 1, 1, 1, m_nWidthBtn - 2);
                Point[] pt = new Point[3];
                pt[0].X = 2;
                pt[0].Y = 1;
                pt[1].X = m_nWidthBtn - 2;
                pt[1].Y = m_nWidthBtn / 2;
                pt[2].X = 2;
                pt[2].Y = m_nWidthBtn - 2;
                e.Graphics.FillPolygon(brush, pt);
            }
        }

        /// <summary>
        /// Sends the toggle request only; the icon changes when the host calls SetPlay.
        /// </summary>
        private void OnBtnPlay_Click(object? sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
                return;
            m_PbarMsg(MSGS.PBAR_PLAY, 0);
        }

        private void OnClick(object? sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            switch (me.Button)
            {
            }
        }

        /// <summary>
        /// Draws a blue frame around the bar when m_bEnabled is set, or fills the whole client area
        /// gray when it is not.
        /// </summary>
        private void OnPaint(object? sender, PaintEventArgs e)
        {
            if (m_bEnabled)
                e.Graphics.DrawRectangle(m_PenMain, 0, 0, Width - 1, Height - 1);
            else
                e.Graphics.FillRectangle(Brushes.Gray, DisplayRectangle);
        }

        /// <summary>
        /// Frees the tooltips and pens created in the constructor; the child PictureBoxes are in
        /// Controls and are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Tooltip.Dispose();
                m_TipSlider.Dispose();
                m_Pen.Dispose();
                m_PenMain.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
