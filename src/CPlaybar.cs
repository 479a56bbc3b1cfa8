/*
 * Builds a playback strip 18 pixels high holding a play/pause button, a stop button, a progress
 * slider and a mute toggle, each a borderless PictureBox painted by hand. Mouse down and up
 * handlers set per-control pressed flags and invalidate, so the paint handlers can show DarkRed
 * while a button is held. Clicks and slider presses or drags are reported to the parent CComp
 * through PlaybarMsg with an MSGS code and an integer value. The parent pushes state back with
 * SetPlay, SetMute and SetTime, which only store and repaint and do not report, and ResizeCtrl
 * redoes the width-dependent layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace MViewWin
{
    public class CPlaybar : Control
    {
        /// <summary>
        /// Usable width, which is the width passed in minus 3.
        /// </summary>
        private int m_nWidth;
        private int m_nHeight;
        private PictureBox m_btnPlay;
        private PictureBox m_btnStop;
        private PictureBox m_btnMute;
        private PictureBox m_Slider;
        /// <summary>
        /// Shared black 1-pixel pen used for outlines in every paint handler.
        /// </summary>
        private Pen m_Pen;
        /** Play button is pressed */
        private bool m_bPlayDown;
        /** Stop button is pressed */
        private bool m_bStopDown;
        /** Slider is pressed */
        private bool m_bSliderDown;
        /** Mute button is pressed */
        private bool m_bMuteDown;
        /** Mute audio */
        private bool m_bMute;
        /** slider shows percentage of full slider */
        private int m_nPercent;
        /** Parent window */
        private CComp m_Parent;
        /// <summary>
        /// Selects the pause icon (true) or the play triangle (false); it is only changed through
        /// SetPlay.
        /// </summary>
        private bool m_bPlaying;

        public CPlaybar (CComp pParent, int nWidth)
        {
            m_Parent = pParent;

            // Layout example: nWidth 203 gives m_nWidth 200, so play spans x 1 to 17, stop 20 to
            // 36, the slider 40 to 176 and mute 180 to 196.
            m_nWidth = nWidth - 3;
            m_nHeight = 18;
            this.Width = m_nWidth;
            this.Height = m_nHeight;

            // Starts muted, so the red X shows at first; the parent is not told about this initial
            // value.
            m_bMute = true;

            m_btnPlay = new PictureBox();
            m_btnStop = new PictureBox();
            m_btnMute = new PictureBox();
            m_Slider = new PictureBox();

            this.BackColor = Color.FromArgb (92, 92, 92);

            //** Play - Pause buttton
            m_btnPlay.Left = 1;
            m_btnPlay.Top = 1;
            m_btnPlay.Width = 16;
            m_btnPlay.Height = 16;
            m_btnPlay.BackColor = System.Drawing.Color.Silver;
            m_btnPlay.BorderStyle = BorderStyle.None;
            m_btnPlay.Click += new EventHandler (OnBtnPlay_Click);
            m_btnPlay.Paint += new PaintEventHandler (OnBtnPlayPaint);
            m_btnPlay.MouseDown += new MouseEventHandler (OnBtnPlayDown);
            m_btnPlay.MouseUp += new MouseEventHandler (OnBtnPlayUp);

            //** Stop button
            m_btnStop.Left = 20;
            m_btnStop.Top = 1;
            m_btnStop.Width = 16;
            m_btnStop.Height = 16;
            m_btnStop.BackColor = System.Drawing.Color.Silver;
            m_btnStop.BorderStyle = BorderStyle.None;
            m_btnStop.Click += new EventHandler (OnBtnStopClick);
            m_btnStop.Paint += new PaintEventHandler (OnBtnStopPaint);
            m_btnStop.MouseDown += new MouseEventHandler (OnBtnStopDown);
            m_btnStop.MouseUp += new MouseEventHandler (OnBtnStopUp);

            //** Progress slider
            m_Slider.Left = 40;
            m_Slider.Top = 1;
            m_Slider.Width = m_nWidth - 64;
            m_Slider.Height = 16;
            m_Slider.BackColor = System.Drawing.Color.Silver;
            m_Slider.BorderStyle = BorderStyle.None;
            m_Slider.Paint += new PaintEventHandler (OnSliderPaint);
            m_Slider.MouseDown += new MouseEventHandler (OnSliderDown);
            m_Slider.MouseUp += new MouseEventHandler (OnSliderUp);
            m_Slider.MouseMove += new MouseEventHandler (OnSliderMove);
            // The bar is drawn full until the first SetTime or slider press.
            m_nPercent = 100;

            //** Mute button 
            m_btnMute.Left = m_nWidth - 20;
            m_btnMute.Top = 1;
            m_btnMute.Width = 16;
            m_btnMute.Height = 16;
            m_btnMute.BackColor = System.Drawing.Color.Silver;
            m_btnMute.BorderStyle = BorderStyle.None;
            m_btnMute.Click += new EventHandler (OnBtnMuteClick);
            m_btnMute.Paint += new PaintEventHandler (OnBtnMutePaint);
            m_btnMute.MouseDown += new MouseEventHandler (OnBtnMuteDown);
            m_btnMute.MouseUp += new MouseEventHandler (OnBtnMuteUp);

            m_bPlayDown = false;
            m_bStopDown = false;
            m_bSliderDown = false;
            m_bMuteDown = false;
            m_bPlaying = false;

            this.Controls.Add (m_btnPlay);
            this.Controls.Add (m_btnStop);
            this.Controls.Add (m_Slider);
            this.Controls.Add (m_btnMute);

            m_Pen = new Pen (Color.Black, 1);

            this.Paint += new PaintEventHandler (OnPaint);
            this.Click += new EventHandler (OnClick);
        }
        /// <summary>
        /// Only the slider width and the mute button's left edge depend on the width, so this must
        /// match the constructor's formulas to keep the layout consistent.
        /// </summary>
        public void ResizeCtrl (int nWidth)
        {
            m_nWidth = nWidth - 3;
            this.Width = m_nWidth;
            this.Height = m_nHeight;
            m_Slider.Width = m_nWidth - 64;
            m_btnMute.Left = m_nWidth - 20;
        }
        private void OnBtnMuteUp (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bMuteDown = false;
            m_btnMute.Invalidate();
        }
        private void OnBtnMuteDown (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bMuteDown = true;
            m_btnMute.Invalidate();
        }
        /// <summary>
        /// The local pen turns DarkRed while the button is held, but it only draws the two
        /// sound-wave arcs; the outline lines always use the black m_Pen.
        /// </summary>
        private void OnBtnMutePaint (object? sender, PaintEventArgs e)
        {
            using Pen pen = new Pen (Color.Black);
            if (m_bMuteDown)
                pen.Color = Color.DarkRed;
            int nSize = 16;
            e.Graphics.DrawLine (m_Pen, nSize - 5, 1, nSize / 3, nSize / 3);
            e.Graphics.DrawLine (m_Pen, nSize - 5, 1, nSize - 5, nSize - 2);
            e.Graphics.DrawLine (m_Pen, nSize - 5, nSize - 2, nSize / 3, (int)(nSize / 1.5));
            e.Graphics.DrawRectangle (m_Pen, nSize /2-6, (int)(nSize / 2.9), 4, nSize / 3);
            e.Graphics.DrawArc (pen, 1, 1, nSize - 2, nSize - 2, -45, 90);
            e.Graphics.DrawArc (pen, 1, 1, nSize - 4, nSize - 2, -35, 70);

            using Brush br = new SolidBrush (m_bMuteDown ? Color.DarkRed : Color.Black);
            // The six points trace the filled speaker; with nSize 16 they are (7,4), (6,2),
            // (6,13), (5,9), (0,8), (0,6).
            Point[] pts = new Point[6];
            pts[0].X = nSize / 3 + 2;
            pts[0].Y = nSize / 3 - 1;
            pts[1].X = nSize - 10;
            pts[1].Y = 2;
            pts[2].X = nSize - 10;
            pts[2].Y = nSize - 3;
            pts[3].X = nSize / 3 + 0;
            pts[3].Y = (int)(nSize / 1.5 - 1);
            pts[4].X = nSize / 2 - 8;
            pts[4].Y = (int)(nSize / 1.5 - 2);
            pts[5].X = nSize / 2 - 8;
            pts[5].Y = nSize / 3 + 1;
            e.Graphics.FillPolygon (br, pts);

            // When muted, a red X is drawn over the speaker; the points are then reused for it.
            if (m_bMute)
            {
                pts[0].X = nSize - 2;
                pts[0].Y = 2;
                pts[1].X = 2;
                pts[1].Y = nSize - 2;
                pts[2].X = 2;
                pts[2].Y = 2;
                pts[3].X = nSize - 2;
                pts[3].Y = nSize - 2;
                using Pen penRed = new Pen (Color.Red, 1);
                e.Graphics.DrawLine (penRed, pts[0], pts[1]);
                e.Graphics.DrawLine (penRed, pts[2], pts[3]);
            }
        }

        /// <summary>
        /// The toggle and report happen here, but the redraw showing or hiding the X comes from the
        /// MouseUp handler's Invalidate, which WinForms raises after Click.
        /// </summary>
        private void OnBtnMuteClick (object? sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left)
                return;
            m_bMute = !m_bMute;
            // The value sent is 1 for muted and 0 for sound on.
            m_Parent.PlaybarMsg (MSGS.PBAR_MUTE, m_bMute ? 1 : 0);
        }
        /// <summary>
        /// Used by the parent to sync the icon; unlike a click it sends no PlaybarMsg, so no
        /// message goes back.
        /// </summary>
        public void SetMute (bool bMute)
        {
            m_bMute = bMute;
            m_btnMute.Invalidate();
        }
        /// <summary>
        /// Play and pause are decided by the parent; this only chooses which icon OnBtnPlayPaint
        /// draws.
        /// </summary>
        public void SetPlay (bool bPlay)
        {
            m_bPlaying = bPlay;
            m_btnPlay.Invalidate();
        }
        /// <summary>
        /// Expects 0 to 100; unlike the slider mouse handlers, it does not clamp the value.
        /// </summary>
        public void SetTime (int nPercent)
        {
            m_nPercent = nPercent;
            m_Slider.Invalidate();
        }
        /// <summary>
        /// Acts only while the slider was pressed with the left button, and reports on every move,
        /// so a drag sends a stream of PBAR_SLIDER messages.
        /// </summary>
        private void OnSliderMove (object? sender, MouseEventArgs e)
        {
            if (sender == null || !m_bSliderDown || e.Button != MouseButtons.Left)
                return;
            Control ctrl = (Control)sender;
            // Maps x over the inner width; for example, with a width of 136 and x 67 this gives 67
            // / 134 * 100 = 50, and positions past either end are then clamped to 0 or 100.
            m_nPercent = (int)(((double)e.X / (ctrl.Width - 2)) * 100);
            if (m_nPercent < 0)
                m_nPercent = 0;
            if (m_nPercent > 100)
                m_nPercent = 100;
            ctrl.Invalidate();

            m_Parent.PlaybarMsg (MSGS.PBAR_SLIDER, m_nPercent);
        }
        /// <summary>
        /// Any button release ends a drag, since there is no button check here.
        /// </summary>
        private void OnSliderUp (object? sender, MouseEventArgs e)
        {
            m_bSliderDown = false;
            m_Slider.Invalidate();
        }
        /// <summary>
        /// Pressing alone seeks at once, sending the position clicked before any movement.
        /// </summary>
        private void OnSliderDown (object? sender, MouseEventArgs e)
        {
            if (sender == null || e.Button != MouseButtons.Left)
                return;

            m_bSliderDown = true;
            m_Slider.Invalidate();

            Control ctrl = (Control)sender;
            m_nPercent = (int)((double)e.X / (ctrl.Width - 2) * 100);
            if (m_nPercent < 0)
                m_nPercent = 0;
            if (m_nPercent > 100)
                m_nPercent = 100;
            ctrl.Invalidate();

            m_Parent.PlaybarMsg (MSGS.PBAR_SLIDER, m_nPercent);
        }
        /// <summary>
        /// Draws a 1-pixel frame inside the slider, fills the inside silver, then overlays a
        /// CornflowerBlue bar from x 1 whose width is proportional to m_nPercent.
        /// </summary>
        private void OnSliderPaint (object? sender, PaintEventArgs e)
        {
            if (sender == null)
                return;
            Control ctrl = (Control)sender;
            e.Graphics.DrawLine (m_Pen, 1, 1, ctrl.Width - 2, 1);
            e.Graphics.DrawLine (m_Pen, ctrl.Width - 2, 1, ctrl.Width - 2, ctrl.Height - 2);
            e.Graphics.DrawLine (m_Pen, ctrl.Width - 2, ctrl.Height - 2, 1, ctrl.Height - 2);
            e.Graphics.DrawLine (m_Pen, 1, ctrl.Height - 2, 1, 1);

            using Brush brush = new SolidBrush (Color.Silver);
            Point[] points = new Point[4];
            points[0].X = 2;
            points[0].Y = 2;
            points[1].X = ctrl.Width - 2;
            points[1].Y = 2;
            points[2].X = ctrl.Width - 2;
            points[2].Y = ctrl.Height - 2;
            points[3].X = 2;
            points[3].Y = ctrl.Height - 2;
            e.Graphics.FillPolygon (brush, points);

            using Brush brushFill = new SolidBrush (Color.CornflowerBlue);

            // For example, a width of 136 at 50 percent gives a bar (136 - 2) * 0.5 = 67 pixels
            // wide.
            int nw = (int)((ctrl.Width - 2) * m_nPercent / 100.0);
            Rectangle rect = new Rectangle (1, 1, nw, ctrl.Height - 2);
            e.Graphics.FillRectangle (brushFill, rect);
        }
        private void OnBtnStopUp (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bStopDown = false;
            m_btnStop.Invalidate();
        }
        private void OnBtnStopDown (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bStopDown = true;
            m_btnStop.Invalidate();
        }
        /// <summary>
        /// Draws a 13-by-13 square outline from 1 to 14 and fills it black, or DarkRed while
        /// pressed.
        /// </summary>
        private void OnBtnStopPaint (object? sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine (m_Pen, 1, 1, 16 - 2, 1);
            e.Graphics.DrawLine (m_Pen, 16 - 2, 1, 16 - 2, 16 - 2);
            e.Graphics.DrawLine (m_Pen, 16 - 2, 16 - 2, 1, 16 - 2);
            e.Graphics.DrawLine (m_Pen, 1, 16 - 2, 1, 1);

            Brush br = new SolidBrush (m_bStopDown ? Color.DarkRed : Color.Black);
            Point[] pts = new Point[4];
            pts[0].X = 2;
            pts[0].Y = 2;
            pts[1].X = 16 - 2;
            pts[1].Y = 2;
            pts[2].X = 16 - 2;
            pts[2].Y = 16 - 2;
            pts[3].X = 2;
            pts[3].Y = 16 - 2;
            e.Graphics.FillPolygon (br, pts);
        }

        /// <summary>
        /// Sends PBAR_STOP with value 0; the play icon only changes when the parent calls SetPlay.
        /// </summary>
        private void OnBtnStopClick (object? sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left)
                return;
            m_Parent.PlaybarMsg (MSGS.PBAR_STOP, 0);
        }

        private void OnBtnPlayUp (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bPlayDown = false;
            m_btnPlay.Invalidate();
        }
        private void OnBtnPlayDown (object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_bPlayDown = true;
            m_btnPlay.Invalidate();
        }
        /// <summary>
        /// While playing, two filled 5-by-13 bars at x 1 and x 8 form the pause icon; otherwise a
        /// triangle from (1,1) to (14,8) to (1,14) is outlined and then filled slightly inset.
        /// </summary>
        private void OnBtnPlayPaint (object? sender, PaintEventArgs e)
        {
            using Brush br = new SolidBrush (m_bPlayDown ? Color.DarkRed : Color.Black);
            if (m_bPlaying)
            {
                e.Graphics.DrawRectangle (m_Pen, 1, 1, 5, 16 - 3);
                e.Graphics.DrawRectangle (m_Pen, 8, 1, 5, 16 - 3);
                e.Graphics.FillRectangle (br, 1, 1, 5, 16 - 3);
                e.Graphics.FillRectangle (br, 8, 1, 5, 16 - 3);
            }
            else
            {
                e.Graphics.DrawLine (m_Pen, 1, 1, 16 - 2, 16 / 2);
                e.Graphics.DrawLine (m_Pen, 1, 16 - 2, 16 - 2, 16 / 2);
                e.Graphics.DrawLine (m_Pen, 1, 1, 1, 16 - 2);

                Point[] pts = new Point[3];
                pts[0].X = 2;
                pts[0].Y = 2;
                pts[1].X = 16 - 2;
                pts[1].Y = 16 / 2;
                pts[2].X = 2;
                pts[2].Y = 16 - 2;
                e.Graphics.FillPolygon (br, pts);
            }
        }

        /// <summary>
        /// Sends the same PBAR_PLAY code whether the icon shows play or pause, so the parent
        /// toggles and reports back through SetPlay.
        /// </summary>
        private void OnBtnPlay_Click (object? sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left)
                return;
            m_Parent.PlaybarMsg (MSGS.PBAR_PLAY, 0);
        }

        private void OnClick (object? sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left)
                return;
        }

        /// <summary>
        /// Width - 1 and Height - 1 keep the frame inside the control, because DrawRectangle covers
        /// the right and bottom edge pixels.
        /// </summary>
        private void OnPaint (object? sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle (m_Pen, 0, 0, this.Width - 1, this.Height - 1);
        }
    }
}
