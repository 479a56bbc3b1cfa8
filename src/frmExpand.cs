using System;
using System.Drawing;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace MViewWin
{
    /// <summary>
    /// Sync and trim dialog for one clip: the user plays the clip and drags the start time marker
    /// to the common cue and, optionally, the end time marker. Times are in ms; an end of 0 means
    /// "to the end".
    /// </summary>
    public partial class frmExpand : Form
    {
        private CFormat m_Fmt;
        private long m_nStart;
        private long m_nEnd;
        private long m_nDuration;
        private CPlaybarMain m_objPlaybar;
        private LibVLC m_libv;
        private LibVLCSharp.Shared.MediaPlayer m_mp;

        public frmExpand(CFormat format, int nCam)
        {
            InitializeComponent();
            m_Fmt = new CFormat(format);
            m_nStart = format.nStartTime;
            m_nEnd = format.nEndTime;
            // 1 at least, so the marker and time conversions never divide by zero
            m_nDuration = Math.Max(format.nDuration, 1);
            Text = string.Format("Cam-{0}: {1}", nCam, format.strName);

            m_objPlaybar = new CPlaybarMain(new PBarMsg(PlaybarMsg), m_Video.Width, 25);
            m_objPlaybar.Left = m_Video.Left;
            m_objPlaybar.Top = m_Video.Bottom + 6;
            m_objPlaybar.SetDuration(m_nDuration);
            m_objPlaybar.SetStop();
            m_objPlaybar.SetVolume(100);
            m_objPlaybar.SetStopSign(ToSign(m_nStart), m_nEnd > 0 ? ToSign(m_nEnd) : 1000);
            Controls.Add(m_objPlaybar);

            m_libv = new LibVLC();
            m_mp = new LibVLCSharp.Shared.MediaPlayer(m_libv);
            m_mp.EnableMouseInput = false;
            m_mp.EnableKeyInput = false;
            m_mp.TimeChanged += M_mp_TimeChanged;
            m_mp.EndReached += M_mp_EndReached;
            m_Video.MediaPlayer = m_mp;

            UpdateTimes(0);
        }

        /// <summary>
        /// The markers the user chose, in ms; nEnd is 0 when the end marker is at the clip's end.
        /// </summary>
        public void GetSelectedTime(ref long nStart, ref long nEnd)
        {
            nStart = m_nStart;
            nEnd = m_nEnd;
        }

        private int ToSign(long nTime)
        {
            return (int)(nTime * 1000 / m_nDuration);
        }

        private long FromSign(int nSign)
        {
            return m_nDuration * nSign / 1000;
        }

        private void UpdateTimes(long nTime)
        {
            lblTime.Text = string.Format("{0} / {1}", MiscFunctions.GetTimesStr(nTime), MiscFunctions.GetTimesStr(m_nDuration));
            lblStart.Text = "Start time: " + MiscFunctions.GetTimesStr(m_nStart);
            lblEnd.Text = "End time: " + MiscFunctions.GetTimesStr(m_nEnd > 0 ? m_nEnd : m_nDuration);
        }

        /// <summary>
        /// Loads the clip when nothing is loaded or it has ended, and moves to nTime.
        /// </summary>
        private void LoadAt(long nTime)
        {
            if (m_mp.Media == null || m_mp.State == VLCState.Ended)
            {
                Media media = new Media(m_libv, m_Fmt.strFile, FromType.FromPath);
                m_mp.Play(media);
                media.Dispose();
            }
            m_mp.Time = nTime;
        }

        /// <summary>
        /// Handles this dialog's playbar, as frmMain.PlaybarMsg does for the whole project.
        /// </summary>
        public void PlaybarMsg(int nMsg, int nData)
        {
            if (nMsg == MSGS.PBAR_PLAY)
            {
                if (m_mp.IsPlaying)
                {
                    m_mp.SetPause(true);
                    m_objPlaybar.SetPlay(false);
                }
                else
                {
                    if (m_mp.Media == null || m_mp.State == VLCState.Ended)
                        LoadAt(m_nStart);
                    else
                        m_mp.SetPause(false);
                    m_objPlaybar.SetPlay(true);
                }
            }

            if (nMsg == MSGS.PBAR_STOP)
            {
                m_mp.Stop();
                m_mp.Media = null;
                m_objPlaybar.SetStop();
                UpdateTimes(0);
            }

            if (nMsg == MSGS.PBAR_SLIDER)
            {
                LoadAt(FromSign(nData));
                UpdateTimes(FromSign(nData));
            }

            if (nMsg == MSGS.PBAR_FRAMEPREV || nMsg == MSGS.PBAR_FRAMENEXT)
            {
                if (m_mp.Media == null)
                    return;
                m_mp.SetPause(true);
                m_objPlaybar.SetPlay(false);
                // One frame at the clip's frame rate, e.g. 40 ms at 25 fps
                long nStep = (long)(1000.0 / (m_Fmt.dFrameRate > 0 ? m_Fmt.dFrameRate : 25));
                long nTime = m_mp.Time + (nMsg == MSGS.PBAR_FRAMENEXT ? nStep : -nStep);
                if (nTime >= 0 && nTime < m_nDuration)
                {
                    m_mp.Time = nTime;
                    m_objPlaybar.SetTime(ToSign(nTime));
                    UpdateTimes(nTime);
                }
            }

            if (nMsg == MSGS.PBAR_MUTE)
                m_mp.Mute = nData == 1;

            if (nMsg == MSGS.PBAR_VOLUME)
                m_mp.Volume = nData;

            if (nMsg == MSGS.PBAR_SETSTARTTIME)
            {
                m_nStart = FromSign(nData);
                UpdateTimes(m_mp.Media == null ? 0 : m_mp.Time);
            }

            if (nMsg == MSGS.PBAR_SETSTOPTIME)
            {
                m_nEnd = nData >= 1000 ? 0 : FromSign(nData);
                UpdateTimes(m_mp.Media == null ? 0 : m_mp.Time);
            }
        }

        // LibVLC events come on its own thread: the dialog is told without waiting for it
        private void M_mp_TimeChanged(object sender, MediaPlayerTimeChangedEventArgs e)
        {
            try
            {
                BeginInvoke(new Action(() =>
                {
                    m_objPlaybar.SetTime(ToSign(e.Time));
                    UpdateTimes(e.Time);
                }));
            }
            catch (Exception)
            {
            }
        }

        private void M_mp_EndReached(object sender, EventArgs e)
        {
            try
            {
                BeginInvoke(new Action(() => m_objPlaybar.SetPlay(false)));
            }
            catch (Exception)
            {
            }
        }

        private void frmExpand_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_mp.TimeChanged -= M_mp_TimeChanged;
            m_mp.EndReached -= M_mp_EndReached;
            m_mp.Stop();
            m_mp.Dispose();
            m_libv.Dispose();
        }

        private void btn_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
