/*
 * Runs one clip tile in a row of video tiles: a still image, a LibVLC video view for previewing, a
 * bottom row of buttons and labels, and a playbar; the placeholder form holds only an import
 * button. Player events, which arrive on LibVLC threads, mostly set flags or post into a
 * single-slot command mailbox that a background worker polls every 16 ms to run seeks, stops,
 * starts, volume, rate, pause and mute on the player. A 50 ms UI timer pushes progress to the
 * playbar and turns started and ended flags into messages to the parent form through its
 * vidMessage delegate. Two formats are kept, the clip's current one and a pending replacement, and
 * most methods read the replacement while the update flag is set. Trim start and end times, in
 * milliseconds, shape durations, frame counts and seek targets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using LibVLCSharp.Shared;

namespace MViewWin
{
    /// <summary>
    /// One tile control; the parent form creates and lays out the tiles and talks back to them
    /// through the public methods, while each tile reports user actions and playback changes
    /// through the parent's vidMessage delegate.
    /// </summary>
    public class CComp : Control
    {
        private LibVLCSharp.WinForms.VideoView m_Video;
        private LibVLC m_libv;
        private LibVLCSharp.Shared.MediaPlayer m_mp;

        CFormat m_Fmt;//original format
        string m_strDirectoryTemp;
        /// <summary>
        /// Player volume from 0 to 100. SetVolume clamps it, and it is written to the player
        /// whenever media starts and when the worker handles a VOLUME command.
        /// </summary>
        int m_nVolume;

        Button m_btnPreview;

        frmMain m_pParent;

        PictureBox m_imgBack;

        Label m_lblLabel;
        System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// Pending start/end notice for the UI timer: -1 means ended, 1 means started, 0 means
        /// nothing to report. Player events and the worker set it, and M_timer_Tick handles it and
        /// resets it to 0.
        /// </summary>
        int m_nEnded;

        int m_nID;
        /// <summary>
        /// Marks the audio master; in group preview only the master tile can be unmuted, and the
        /// master label is shown while it is set.
        /// </summary>
        bool m_bMaster;
        /// <summary>
        /// Keeps the worker loop and the hover timer alive; Close and Remove clear it.
        /// </summary>
        bool m_bRunning;
        Label m_lblMaster;
        /// <summary>
        /// Mailbox flag the worker polls; it is set last in IssueThreadCall so the command and
        /// parameter are already written when the worker sees it.
        /// </summary>
        volatile bool m_bThreadCall;
        long m_nThreadCall;
        long m_nThreadParam;
        /// <summary>
        /// Set only by the placeholder constructor; such a tile has no player view, worker or
        /// timers.
        /// </summary>
        bool m_bPlaceholder;
        CPlaybar m_Playbar;
        /// <summary>
        /// One of the PLAY values; it chooses how Start, StartAt and PlaybarMsg load or resume
        /// media.
        /// </summary>
        int m_nPlayState;
        /// <summary>
        /// Playback position relative to the trim start, in ms, used for the playbar percentage and
        /// for time messages to the parent.
        /// </summary>
        long m_nCurrentTime;
        /// <summary>
        /// Media length in ms. LengthChanged keeps it at 1 or more, and UpdateDuration uses it when
        /// no trim end is set.
        /// </summary>
        long m_nDuration;
        const int HOVER_TIMER = 100; // ms
        const int LOADING_TIMER = 50; // ms
        bool m_bMouseOver;
        int m_nIndex;
        bool m_bMuted;
        /// <summary>
        /// True while group preview (Start or SeekTo) drives playback. PlaybarMsg and
        /// BtnPreview_Click then do nothing, and the timer stops updating the playbar.
        /// </summary>
        bool m_bPreviewAll;
        ProgressBar m_pBarLoading;
        CHoverBtns m_btnHoverRight;
        CHoverBtns m_btnHoverLeft;
        /// <summary>
        /// Tile count passed in at construction, used to wrap the hover button indices in
        /// CComp_ParentChanged.
        /// </summary>
        int m_nTotal;
        Thread m_threadMsg;
        int m_nWidth;
        int m_nHeight;
        Button m_btnInfo;
        Label m_lblName;
        Button m_btnDelete;
        Button m_btnLeft;
        Button m_btnRight;

        Button m_btnBrowse;
        /// <summary>
        /// Trimmed clip length in ms and the divisor for the playbar percentage; the constructor
        /// and UpdateDuration compute it.
        /// </summary>
        long m_nDurationCalc;
        /// <summary>
        /// Sent as the first parameter of the MSG_UNPAUSED message from StartAt.
        /// </summary>
        bool m_bLongestDuration;
        /// <summary>
        /// Set by SetStill so the parent can poll NewStill and clear it with ResetNewStill.
        /// </summary>
        bool m_bNewStill;
        /// <summary>
        /// Playback rate, 1.0 for normal speed. The RATE command turns a percent parameter into
        /// this value, and it is applied whenever media is started.
        /// </summary>
        float m_dRate;
        /// <summary>
        /// When set, group starts and seeks load or position the media but leave it paused.
        /// </summary>
        bool m_bPreviewPaused;
        /// <summary>
        /// Set by EndReached so the worker stops the player on its own thread. While set it also
        /// stops the Stopped event from posting STOPPED.
        /// </summary>
        bool m_bStop;
        /// <summary>
        /// Asks the worker to bring the player's mute state in line with the master, preview and
        /// tile mute flags.
        /// </summary>
        bool m_bUpdateMute;
        bool m_bPreviewMute;
        bool m_bClose;
        Button m_btnUpdate;

        /// <summary>
        /// While set, the pending format m_FmtUpdate is used in place of m_Fmt for playback,
        /// durations, names and stills.
        /// </summary>
        bool m_bUpdateVid;
        ToolTip m_tipName;
        CFormat m_FmtUpdate;//format of updated, waiting to be saved

        /// <summary>
        /// Placeholder tile with only the import button.
        /// </summary>
        public CComp(frmMain frmParent)
        {
            // Placeholder tile: the player objects are created but no video view, worker thread or
            // timer is attached. The only child added is the browse button.
            m_pParent = frmParent;
            m_bPlaceholder = true;
            m_bMouseOver = false;
            m_bMuted = false;
            m_strDirectoryTemp = string.Empty;
            m_pBarLoading = null;
            m_nTotal = 1;
            m_bMaster = false;
            m_btnHoverLeft = new CHoverBtns(this, true);
            m_btnHoverRight = new CHoverBtns(this, true);
            m_bLongestDuration = false;
            m_bNewStill = false;
            m_dRate = 1.0f;
            m_bStop = false;
            m_bUpdateMute = false;
            m_bPreviewMute = false;
            m_bClose = false;
            m_bUpdateVid = false;
            m_tipName = new ToolTip();
            m_FmtUpdate = new CFormat();

            // Default tile size of 250 by 180; ResizeCtrl replaces it.
            m_nWidth = 250;
            m_nHeight = 180;
            m_bPreviewPaused = false;

            m_Playbar = new CPlaybar(this, m_nWidth);

            Width = m_nWidth;
            Height = m_nHeight;
            BackColor = Color.FromArgb(0, 0, 0);
            // UNKNOWN state with a duration of 1 until real media is known.
            m_nPlayState = PLAY.UNKNOWN;
            m_nCurrentTime = 0;
            m_nDuration = 1;
            m_nIndex = 0;
            //libvlc       
            m_libv = new LibVLC();
            m_mp = new LibVLCSharp.Shared.MediaPlayer(m_libv);
            m_Video = new LibVLCSharp.WinForms.VideoView();

            m_Fmt = new CFormat();
            m_btnPreview = new Button();
            m_imgBack = new PictureBox();
            m_lblLabel = new Label();
            m_timer = new System.Windows.Forms.Timer();
            m_lblMaster = new Label();
            m_btnInfo = new Button();
            m_lblName = new Label();
            m_btnDelete = new Button();
            m_btnLeft = new Button();
            m_btnRight = new Button();
            m_btnUpdate = new Button();

            // Fixed start position; ResizeCtrl re-centres the button as (tile width − 120) / 2
            // across and (height − 26) / 2 down while the tile is a placeholder.
            m_btnBrowse = new Button();
            m_btnBrowse.Name = "btnBrowse";
            m_btnBrowse.Top = 68;
            m_btnBrowse.Left = 75;
            m_btnBrowse.Width = 120;
            m_btnBrowse.Height = 26;
            m_btnBrowse.BackColor = SystemColors.Control;
            m_btnBrowse.ForeColor = SystemColors.ControlText;
            m_btnBrowse.Text = "Import video(s)";
            m_btnBrowse.Click += new EventHandler(BtnBrowse_Click);
            Controls.Add(m_btnBrowse);

        }

        /// <summary>
        /// Tile for a clip, called by frmMain for an imported clip or one from an opened project.
        /// </summary>
        public CComp(CFormat fmt, int nID, string strDirectoryTemp, frmMain frmParent, int nTotal, int nWidth, int nHeight)
        {
            // The tile starts with m_nEnded at -1, so the first 50 ms timer tick hides the video,
            // marks the tile STOPPED and sends MSG_VIDENDED to the parent.
            m_nPlayState = PLAY.UNKNOWN;
            m_bPlaceholder = false;
            m_nEnded = -1;
            m_bMaster = false;
            m_bRunning = true;
            m_nCurrentTime = 0;
            m_nDuration = fmt.nDuration;
            m_bMouseOver = false;
            m_nIndex = 0;
            m_bMuted = false;
            m_bPreviewAll = false;
            // Temp directory prefix; every still and converted file path is built as this string
            // plus a file name, so it must end in a separator.
            m_strDirectoryTemp = new string(strDirectoryTemp);
            m_nTotal = nTotal;
            m_bLongestDuration = false;
            m_bNewStill = false;
            m_dRate = 1.0f;
            m_bStop = false;
            m_bUpdateMute = false;
            m_bPreviewMute = false;
            m_bClose = false;
            m_bUpdateVid = false;
            m_tipName = new ToolTip();

            m_btnBrowse = new Button();
            m_FmtUpdate = new CFormat();
            m_nWidth = 250;
            m_nHeight = 180;

            Paint += new PaintEventHandler(CComp_Paint);

            m_nID = nID;
            //Playbar
            m_Playbar = new CPlaybar(this, m_nWidth);
            //frmMain
            m_pParent = frmParent;

            m_Fmt = new CFormat(fmt);

            m_nVolume = 100;

            Width = m_nWidth;
            Height = m_nHeight;

            BackColor = Color.FromArgb(235, 235, 235);

            // Trimmed length: start 2000 and end 8000 give 6000; with end 0, a duration of 10000
            // and start 2000 give 8000.
            if (m_Fmt.nEndTime > 0)
            {
                m_nDurationCalc = m_Fmt.nEndTime - m_Fmt.nStartTime;
            }
            else
            {
                m_nDurationCalc = m_nDuration - m_Fmt.nStartTime;
            }
            //background
            m_imgBack = new PictureBox();

            // The still is read only when the format is marked initialized and the file exists in
            // the temp directory; otherwise the placeholder resource is shown until SetReadyStill
            // or SetStill loads a still.
            if (m_Fmt.bInitialized && File.Exists(m_strDirectoryTemp + m_Fmt.strStill))
            {
                System.IO.FileStream fs = new System.IO.FileStream(m_strDirectoryTemp + m_Fmt.strStill, System.IO.FileMode.Open);
                m_imgBack.Image = Image.FromStream(fs);
                fs.Close();
                fs.Dispose();
            }
            else
            {
                m_imgBack.Image = Properties.Resources.placeholder;
            }

            m_imgBack.SizeMode = PictureBoxSizeMode.Zoom;
            m_imgBack.BackColor = Color.FromArgb(255, 48, 48, 48);
            m_imgBack.Left = 1;
            m_imgBack.Top = 1;
            m_imgBack.Width = m_nWidth - 2;
            // 16:9 height for the image: (250 − 2) / 1.7777 = 139.
            m_imgBack.Height = (int)((m_nWidth - 2) / 1.7777);
            /// <summary>
            /// libvlc stuff, initialize here before play
            /// </summary>
            m_libv = new LibVLC("--aout=directsound");
            m_mp = new LibVLCSharp.Shared.MediaPlayer(m_libv);

            // Player events run on LibVLC threads. The handlers set flags or post mailbox commands
            // rather than touching controls, and TimeChanged reaches the UI only through
            // BeginInvoke.
            m_mp.Stopped += M_mp_Stopped;
            m_mp.Playing += M_mp_Playing;
            m_mp.Paused += M_mp_Paused;
            m_mp.EncounteredError += M_mp_EncounteredError;
            m_mp.EndReached += M_mp_EndReached;
            m_mp.LengthChanged += M_mp_LengthChanged;
            // Mouse and key input stay with the WinForms view rather than the player, so clicks on
            // the video reach M_Video_Click.
            m_mp.EnableMouseInput = false;
            m_mp.EnableKeyInput = false;
            m_mp.EnableHardwareDecoding = true;

            m_mp.TimeChanged += M_mp_TimeChanged;

            m_Video = new LibVLCSharp.WinForms.VideoView();

            // Bottom rows for a width of 250: the button row sits at (int)(250 / 1.7777) + 2 =
            // 142, and the label row at 180 − 18 = 162.
            int nVideoH = (int)(m_nWidth / 1.7777) + 2;
            const int INFO_HT = 18;
            int nLblH = m_nHeight - INFO_HT;
            m_Video.Left = 1;
            m_Video.Top = 1;
            // Fixed size for the initial 250 wide tile; ResizeCtrl recomputes it from the width.
            m_Video.Width = 248;
            m_Video.Height = 140;
            m_Video.BackColor = Color.FromArgb(0, 0, 0);
            m_Video.MediaPlayer = m_mp;
            m_mp.Volume = m_nVolume;
            m_Video.Click += M_Video_Click;
            Controls.Add(m_Video);
            
            m_btnPreview = new Button();
            m_btnPreview.BackgroundImage = Properties.Resources.play_16_black;
            m_btnPreview.BackgroundImageLayout = ImageLayout.Center;
            m_btnPreview.FlatAppearance.BorderSize = 0;
            m_btnPreview.FlatStyle = FlatStyle.Flat;
            m_btnPreview.Left = 2;
            m_btnPreview.Top = nVideoH;
            m_btnPreview.Width = 20;
            m_btnPreview.Height = 16;
            m_btnPreview.Padding = new Padding(0, 0, 0, 0);
            m_btnPreview.Click += new EventHandler(BtnPreview_Click);
            Controls.Add(m_btnPreview);

            m_btnUpdate = new Button();
            m_btnUpdate.BackgroundImage = Properties.Resources.update_16;
            m_btnUpdate.BackgroundImageLayout = ImageLayout.Center;
            m_btnUpdate.FlatAppearance.BorderSize = 0;
            m_btnUpdate.FlatStyle = FlatStyle.Flat;
            m_btnUpdate.Top = nVideoH;
            // The right-hand buttons step by 22 px from the right edge: at width 250 they sit at
            // 140, 162, 184, 206 and 228.
            m_btnUpdate.Left = Width - 110;
            m_btnUpdate.Width = 20;
            m_btnUpdate.Height = 16;
            m_btnUpdate.Click += new EventHandler(M_btnUpdate_Click);
            ToolTip tipBtnUpdate = new ToolTip();
            tipBtnUpdate.SetToolTip(m_btnUpdate, "Update video");
            Controls.Add(m_btnUpdate);

            m_btnLeft = new Button();
            m_btnLeft.BackgroundImage = Properties.Resources.arrow_left_16;
            m_btnLeft.BackgroundImageLayout = ImageLayout.Center;
            m_btnLeft.FlatAppearance.BorderSize = 0;
            m_btnLeft.FlatStyle = FlatStyle.Flat;
            m_btnLeft.Top = nVideoH;
            m_btnLeft.Left = Width - 88;
            m_btnLeft.Width = 20;
            m_btnLeft.Height = 16;
            m_btnLeft.Click += new EventHandler(BtnLeft_Click);
            ToolTip tipBtnLeft = new ToolTip();
            tipBtnLeft.SetToolTip(m_btnLeft, "Move video left");
            Controls.Add(m_btnLeft);

            m_btnRight = new Button();
            m_btnRight.BackgroundImage = Properties.Resources.arrow_right_16;
            m_btnRight.BackgroundImageLayout = ImageLayout.Center;
            m_btnRight.FlatAppearance.BorderSize = 0;
            m_btnRight.FlatStyle = FlatStyle.Flat;
            m_btnRight.Top = nVideoH;
            m_btnRight.Left = Width - 66;
            m_btnRight.Width = 20;
            m_btnRight.Height = 16;
            m_btnRight.Click += new EventHandler(BtnRight_Click);
            ToolTip tipBtnRight = new ToolTip();
            tipBtnRight.SetToolTip(m_btnRight, "Move video right");
            Controls.Add(m_btnRight);

            m_btnInfo = new Button();
            m_btnInfo.BackgroundImage = Properties.Resources.info_16;
            m_btnInfo.BackgroundImageLayout = ImageLayout.Center;
            m_btnInfo.FlatAppearance.BorderSize = 0;
            m_btnInfo.FlatStyle = FlatStyle.Flat;
            m_btnInfo.Top = nVideoH;
            m_btnInfo.Left = Width - 44;
            m_btnInfo.Width = 20;
            m_btnInfo.Height = 16;
            m_btnInfo.Click += new EventHandler(BtnInfo_Click);
            ToolTip tipBtnInfo = new ToolTip();
            tipBtnInfo.SetToolTip(m_btnInfo, "Video info");
            Controls.Add(m_btnInfo);

            m_btnDelete = new Button();
            m_btnDelete.BackgroundImage = Properties.Resources.x_mark_16_2;
            m_btnDelete.BackgroundImageLayout = ImageLayout.Center;
            m_btnDelete.Left = Width - 22;
            m_btnDelete.Top = nVideoH;
            m_btnDelete.Width = 20;
            m_btnDelete.Height = 16;
            m_btnDelete.Padding = new Padding(0, 0, 0, 0);
            ToolTip tipBtnDelete = new ToolTip();
            tipBtnDelete.SetToolTip(m_btnDelete, "Remove video"); 
            m_btnDelete.Click += new EventHandler(BtnDelete_Click);
            m_btnDelete.FlatAppearance.BorderSize = 0;
            m_btnDelete.FlatStyle = FlatStyle.Flat;
            Controls.Add(m_btnDelete);

            m_lblLabel = new Label();
            m_lblLabel.ForeColor = Color.Red;
            m_lblLabel.Left = 2;
            m_lblLabel.Top = nLblH;
            m_lblLabel.Width = 45; 
            m_lblLabel.Height = 16;
            ToolTip tipLabel = new ToolTip();
            tipLabel.SetToolTip(m_lblLabel, "Order");
            Controls.Add(m_lblLabel);

            m_lblName = new Label();
            m_lblName.Text = Path.GetFileName(fmt.strFile);
            m_lblName.ForeColor = Color.FromArgb(80,80,80);
            m_tipName.SetToolTip(m_lblName, Path.GetFileName(fmt.strFile));
            m_lblName.Left = 45;
            m_lblName.Top = nLblH;
            m_lblName.Width = 90;
            m_lblName.Height = 16;
            Controls.Add(m_lblName);


            // Hidden until SetMaster(true) marks this tile as the audio master.
            m_lblMaster = new Label();
            m_lblMaster.BackColor = Color.DarkRed;
            m_lblMaster.Left = Width - 106;
            m_lblMaster.Top = nLblH;
            m_lblMaster.Width = 105;
            m_lblMaster.Height = 16;
            m_lblMaster.BorderStyle = BorderStyle.FixedSingle;
            m_lblMaster.TextAlign = ContentAlignment.MiddleCenter;
            m_lblMaster.Padding = new Padding(0, 0, 0, 0);
            m_lblMaster.Text = " AUDIO MASTER";
            m_lblMaster.Visible = false;
            Controls.Add(m_lblMaster);
            m_lblMaster.BringToFront();
            //playbar
            m_Playbar.Left = 1;
            m_Playbar.Top = nVideoH;
            m_Playbar.Hide();
            Controls.Add(m_Playbar);
            m_Playbar.BringToFront();
            m_Playbar.SetMute(false);
            // The mailbox is emptied before the worker starts so its first pass finds no command.
            m_bThreadCall = false;
            m_nThreadCall = THREAD.NONE;
            m_nThreadParam = 0;

            // Background thread, so it does not keep the process alive. It runs ThreadFunctions
            // until m_bRunning is cleared or a CLOSE command breaks the loop.
            m_threadMsg = new Thread(ThreadFunctions);
            m_threadMsg.IsBackground = true;
            m_threadMsg.Start();
            
            m_imgBack.BringToFront();
            Controls.Add(m_imgBack);
            //  hover btn timer
            ParentChanged += CComp_ParentChanged;

            // The hover timer is local; the Disposed handler is the only place that releases it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer
            {
                Interval = HOVER_TIMER
            };
            timer.Tick += TimerHover_Tick;
            timer.Start();
            Disposed += (s, e) => timer.Dispose();

            // The right hover button is centred on the tile height and the left one on the video
            // height; both start hidden and TimerHover_Tick shows them.
            m_btnHoverRight = new CHoverBtns(this, false);
            m_btnHoverRight.Left = m_nWidth - 48;
            m_btnHoverRight.Top = (int)(m_nHeight / 2.0) - 25;
            m_btnHoverRight.Width = 42;
            m_btnHoverRight.Height = 50;
            m_btnHoverRight.Visible = false;
            Controls.Add(m_btnHoverRight);
            m_btnHoverRight.SetIndex(0);
            m_btnHoverRight.BringToFront();

            m_btnHoverLeft = new CHoverBtns(this, true);
            m_btnHoverLeft.Left = 1;
            m_btnHoverLeft.Top = (int)(m_Video.Height / 2.0) - 25;
            m_btnHoverLeft.Width = 40;
            m_btnHoverLeft.Height = 50;
            m_btnHoverLeft.Visible = false;
            Controls.Add(m_btnHoverLeft);
            m_btnHoverLeft.SetIndex(0);
            m_btnHoverLeft.BringToFront();

            // The loading bar always exists but is added only when the clip is not yet
            // initialized; SetReadyVid or ResetNewVid removes it and sets the field to null.
            m_pBarLoading = new ProgressBar();

            if (!m_Fmt.bInitialized)
            {
                m_pBarLoading.Left = 2;
                m_pBarLoading.Width = Width - 4;
                m_pBarLoading.Top = (int)(m_Video.Height / 2.0) - 8;
                m_pBarLoading.Height = 10;
                m_pBarLoading.Minimum = 0;
                m_pBarLoading.Maximum = 100;
                m_pBarLoading.Value = 0;
                m_pBarLoading.Visible = true;
                Controls.Add(m_pBarLoading);
                m_pBarLoading.BringToFront();
            }

            // The loading timer drives M_timer_Tick on the UI thread every 50 ms for the rest of
            // the tile's life; Remove stops it.
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Interval = LOADING_TIMER;
            m_timer.Tick += M_timer_Tick;
            m_timer.Start();

        }

        /// <summary>
        /// Re-lays out every child for a new tile size with the same 16:9 video area and bottom
        /// rows. For a width of 320, the video is (318 / 1.7777) = 178 high, the rows sit at 182,
        /// and the name label is 320 − 165 = 155 wide.
        /// </summary>
        public void ResizeCtrl(int nWd, int nHt)
        {
            m_nWidth = nWd;
            m_nHeight = nHt;
            Width = m_nWidth;
            Height = m_nHeight;

            m_imgBack.Width = m_nWidth - 2;
            m_imgBack.Height = (int)((m_nWidth - 2) / 1.7777);

            int nVideoH = (int)(m_nWidth / 1.7777) + 2;
            const int INFO_HT = 18;
            int nLblH = m_nHeight - INFO_HT;

            m_Video.Width = m_nWidth - 2;
            m_Video.Height = (int)((m_nWidth - 2) / 1.7777);

            m_btnUpdate.Top = nVideoH;
            m_btnUpdate.Left = m_nWidth - 110;

            m_btnLeft.Top = nVideoH;
            m_btnLeft.Left = m_nWidth - 88;

            m_btnRight.Top = nVideoH;
            m_btnRight.Left = m_nWidth - 66;

            m_btnInfo.Top = nVideoH;
            m_btnInfo.Left = m_nWidth - 44;

            m_btnDelete.Left = m_nWidth - 22;
            m_btnDelete.Top = nVideoH;
            m_btnPreview.Top = nVideoH;

            m_lblLabel.Top = nLblH;

            m_lblName.Left = 45;
            m_lblName.Top = nLblH;
            m_lblName.Width = m_nWidth - 165;

            m_lblMaster.Left = m_nWidth - 106;
            m_lblMaster.Top = nLblH;

            m_Playbar.Top = nVideoH;
            m_Playbar.ResizeCtrl(m_nWidth);

            m_btnHoverRight.Left = m_nWidth - 43;
            m_btnHoverRight.Top = (int)(m_Video.Height / 2.0) - 25;
            m_btnHoverLeft.Top = (int)(m_Video.Height / 2.0) - 25;

            CFormat fmt = m_Fmt;

            // The loading bar belongs to whichever format is active, the pending one while an
            // update is in progress.
            if (m_bUpdateVid)
            {
                fmt = m_FmtUpdate;
            }
            if (!fmt.bInitialized && m_pBarLoading != null)
            {
                m_pBarLoading.Width = Width - 4;
                m_pBarLoading.Top = (int)(m_Video.Height / 2.0) - 8;
                m_pBarLoading.Height = 10;
            }

            // Only the placeholder shows the browse button, so only it is re-centred.
            if (m_bPlaceholder)
            {
                m_btnBrowse.Left = (Width - m_btnBrowse.Width) / 2;
                m_btnBrowse.Top = (Height - m_btnBrowse.Height) / 2;
            }

        }

        /// <summary>
        /// Treated like an end: the next timer tick hides the video and reports MSG_VIDENDED.
        /// </summary>
        private void M_mp_EncounteredError(object sender, EventArgs e)
        {
            m_nEnded = -1;
        }

        /// <summary>
        /// Keeps the stored length at 1 or more when the player reports 0.
        /// </summary>
        private void M_mp_LengthChanged(object sender, MediaPlayerLengthChangedEventArgs e)
        {
            m_nDuration = e.Length;
            if (m_nDuration == 0)
            {
                m_nDuration = 1;
            }
        }

        /// <summary>
        /// Only posts PAUSED; the worker updates the state and the playbar.
        /// </summary>
        private void M_mp_Paused(object sender, EventArgs e)
        {
            IssueThreadCall(THREAD.PAUSED, 0);
        }

        /// <summary>
        /// Only sets the flag; the worker's next pass calls Stop from its own thread rather than
        /// from inside the player's event callback.
        /// </summary>
        private void M_mp_EndReached(object sender, EventArgs e)
        {
            m_bStop = true;
        }

        /// <summary>
        /// Converts the player time to a clip-relative time: with a trim start of 2000, e.Time 5000
        /// gives 3000, and the message carries 3200. Once the player passes a set trim end, it
        /// posts STOP and sends nothing.
        /// </summary>
        private void M_mp_TimeChanged(object sender, MediaPlayerTimeChangedEventArgs e)
        {
            
            try
            {
                CFormat fmt = m_Fmt;

                if (m_bUpdateVid)
                {
                    fmt = m_FmtUpdate;
                }
                m_nCurrentTime = e.Time - fmt.nStartTime;

                if (m_bRunning)
                {

                    if ((fmt.nEndTime > 0) && (m_mp.Time > fmt.nEndTime))
                    {
                        IssueThreadCall(THREAD.STOP, 0);
                        return;
                    }

                    // BeginInvoke does not block this libvlc thread, as a player Stop on the main
                    // window's thread waits for it. Exceptions, for example once the form is
                    // disposed, are swallowed below.
                    m_pParent.BeginInvoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime + 200);
                }
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Same handling as TimeChanged, but the position is read from the player and the time is
        /// sent without the 200 ms offset.
        /// </summary>
        private void M_mp_PositionChanged(object sender, MediaPlayerPositionChangedEventArgs e)
        {
            try
            {
                CFormat fmt = m_Fmt;

                if (m_bUpdateVid)
                {
                    fmt = m_FmtUpdate;
                }
                m_nCurrentTime = m_mp.Time - fmt.nStartTime;

                if (m_bRunning)
                {

                    if ((fmt.nEndTime > 0) && (m_mp.Time > fmt.nEndTime))
                    {
                        IssueThreadCall(THREAD.STOP, 0);
                        return;
                    }
                    m_pParent.BeginInvoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears m_bStop so that a later Stopped event is reported again. It also asks the timer
        /// to show the video and send MSG_VIDSTARTED.
        /// </summary>
        private void M_mp_Playing(object sender, EventArgs e)
        {
                        
            m_bStop = false;
            IssueThreadCall(THREAD.PLAYING, 0);
            m_nEnded = 1;

        }

        private void M_mp_Stopped(object sender, EventArgs e)
        {
            // When an end-reached stop is pending, the stop comes from the worker itself and
            // STOPPED is not posted.
            if(!m_bStop)
                IssueThreadCall(THREAD.STOPPED, 0);

        }

        /// <summary>
        /// Runs on the UI thread, so it can touch controls and call the parent with Invoke.
        /// </summary>
        private void M_timer_Tick(object sender, EventArgs e)
        {
            if(!m_bPreviewAll)
            { 
                // Playbar percentage: 3000 ms played of a 6000 ms trimmed clip gives 50.
                int percent = (int)((m_nCurrentTime / (double)m_nDurationCalc) * 100);
                m_Playbar.SetTime(percent);
            }

            // An end resets the tile to its stopped look; in group preview the video stays visible
            // so the tiles keep their last frame.
            if (m_nEnded == -1)
            {
                m_nEnded = 0;
                
                if(!m_bPreviewAll)
                    m_Video.Hide();
                m_Playbar.SetPlay(false);
                m_nPlayState = PLAY.STOPPED;
                m_Playbar.Hide();
                m_nCurrentTime = 0;
                m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDENDED, m_bPreviewAll?1:0, 0);
            }
            else if (m_nEnded == 1)
            {
                m_nEnded = 0;
                m_Video.Show();
                
                m_Playbar.SetPlay(true);
                m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDSTARTED, m_bPreviewAll?1:0, 0);
            }

        }


        /// <summary>
        /// Group seek: nTime is relative to the trim start. The worker seeks, resumes or stops, and
        /// bPaused decides whether it resumes. The tile enters group-preview mode and hides its own
        /// preview controls.
        /// </summary>
        public void SeekTo(Int64 nTime, bool bPaused)
        {
            IssueThreadCall(THREAD.SETTIME, nTime);

            m_bPreviewPaused = bPaused;
            m_Playbar.Hide();
            m_bPreviewAll = true;
            m_btnPreview.Visible = false;

        }

        /// <summary>
        /// Worker loop. Each pass first runs a pending end-reached stop, then reconciles mute, then
        /// either sleeps 16 ms or handles the one mailbox command. The command checks run in a
        /// fixed order, so a command posted earlier in the same pass can still run below.
        /// </summary>
        private void ThreadFunctions()
        {
            while (m_bRunning)
            {
                if (m_bStop)
                {
                    m_bStop = false;
                    Stop();
                }
                if(m_bUpdateMute)
                {
                    // In group preview the target is muted unless this tile is the master and
                    // preview mute is off. The flag is cleared only on a pass where the player
                    // already reports that state, so a mute change that does not take effect is
                    // tried again every 16 ms.
                    if (m_bPreviewAll)
                    {
                        if (m_mp.Mute != (!m_bMaster || m_bPreviewMute))
                            m_mp.Mute = (!m_bMaster || m_bPreviewMute);
                        else
                            m_bUpdateMute = false;
                    }
                    else
                    {
                        // Outside group preview the target is the tile's own mute from the
                        // playbar.
                        if (m_mp.Mute != m_bMuted)
                            m_mp.Mute = m_bMuted;
                        else
                            m_bUpdateMute = true;
                    }
                }
                
                if (!m_bThreadCall)
                {
                    Thread.Sleep(16);
                }
                else
                {
                    // Cleared before reading the command, so a command posted while this one runs
                    // is picked up on the next pass.
                    m_bThreadCall = false;

                    CFormat fmt = m_Fmt;

                    if (m_bUpdateVid)
                    {
                        fmt = m_FmtUpdate;
                    }

                    // The parameter is an offset from the trim start. With start 2000 and end 8000
                    // the trimmed length is 6000, so 3000 seeks to 5000 while 7000 posts STOP.
                    // Without media, the clip is started at the offset through StartAt if the
                    // offset is inside the stored duration.
                    if (m_nThreadCall == THREAD.SETTIME)
                    {
                        m_nThreadCall = THREAD.NONE;

                        if (m_mp.Media != null)
                        {
                            long nTmpDur = m_mp.Length - fmt.nStartTime;
                            if (fmt.nEndTime > 0)
                            {
                                nTmpDur = fmt.nEndTime - fmt.nStartTime;
                            }
                            if (nTmpDur > m_nThreadParam)
                            {
                                m_mp.Time = m_nThreadParam +fmt.nStartTime;
                                if (!m_bPreviewPaused)
                                {
                                    if (!m_mp.IsPlaying)
                                    {
                                        m_mp.Play();
                                        // Controls are touched only through the parent's
                                        // BeginInvoke. The MSG_UNPAUSED call uses Invoke and waits
                                        // for the UI thread.
                                        m_pParent.BeginInvoke(new Action(() => m_Playbar.SetPlay(true)));
                                        m_nPlayState = PLAY.PLAYING;

                                        m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_UNPAUSED, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                
                                // This rewrites the mailbox, and because the STOP check below
                                // reads the same field, the stop runs in this same pass.
                                IssueThreadCall(THREAD.STOP, 0);
                            }

                        }
                        else
                        {
                            if (fmt.nDuration - fmt.nStartTime > m_nThreadParam)
                            {
                                StartAt(m_nThreadParam);
                            }
                        }
                    }
                    // Stops and drops the media so the next start builds new media. Setting
                    // m_nEnded to -1 makes the timer report MSG_VIDENDED.
                    if (m_nThreadCall == THREAD.STOP)
                    {
                        m_nThreadCall = THREAD.NONE;
                        m_nEnded = -1;

                        m_mp.Stop();

                        if (m_mp.Media != null)
                        {
                            m_mp.Media.Dispose();
                        }

                        m_mp.Media = null;
                        m_pParent.BeginInvoke(new Action(() => m_Playbar.SetTime(0)));
                        m_nPlayState = PLAY.STOPPED;
                    }

                    // START does not reset m_nThreadCall. It stays START until another call
                    // overwrites it, but media is only created while m_mp.Media is null.
                    if (m_nThreadCall == THREAD.START)
                    {
                        m_pParent.BeginInvoke(new Action(m_Playbar.Hide));
                        m_bPreviewAll = true;
                        if (m_mp.Media == null)
                        {
                            // New media is opened from the converted file in the temp directory,
                            // and the position is set to the trim start right after Play.
                            Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                            m_mp.Play(media);
                            m_mp.Volume = m_nVolume;

                            m_bUpdateMute = true;
                            m_mp.Time = fmt.nStartTime;
                        }
                    }
                    // Releases the player and LibVLC on this thread, disposes the view on the UI
                    // thread, and leaves the loop.
                    if (m_nThreadCall == THREAD.CLOSE)
                    {
                        m_nThreadCall = THREAD.NONE;                        
                        m_mp.Stop();
                        m_mp.Dispose();
                        m_libv.Dispose();
                        m_pParent.BeginInvoke(new Action(m_Video.Dispose));
                        break;
                    }
                    if (m_nThreadCall == THREAD.VOLUME)
                    {
                        m_nThreadCall = THREAD.NONE;
                        // Without loaded media the volume is only stored; each start path writes
                        // m_nVolume to the player.
                        if (m_mp.Media != null)
                        {
                            m_mp.Volume = m_nVolume;
                        }

                    }
                    if (m_nThreadCall == THREAD.PAUSE)
                    {
                        m_nThreadCall = THREAD.NONE;
                        // A parameter of 1 pauses and any other value resumes.
                        m_mp.SetPause(m_nThreadParam == 1);
                    }

                    
                    if (m_nThreadCall == THREAD.RATE)
                    {
                        m_nThreadCall = THREAD.NONE;
                        // The parameter is a percent, so 150 gives a rate of 1.5. The rate is
                        // stored even without media so the next start uses it, and it is set only
                        // if it differs.
                        m_dRate = (float)(m_nThreadParam / 100.0);
                        if(m_mp.Media != null)
                        {
                            if (m_mp.Rate != m_dRate)
                                m_mp.SetRate(m_dRate);
                        }
                    }

                    // Posted by the Playing event: records the state, re-applies volume and asks
                    // for a mute update, since a new start may reset both.
                    if (m_nThreadCall == THREAD.PLAYING)
                    {
                        m_nEnded = 1;
                        m_nThreadCall = THREAD.NONE;
                        m_nPlayState = PLAY.PLAYING;
                        m_mp.Volume = m_nVolume;
                        m_bUpdateMute = true;
                    }
                    // Posted by the Stopped event unless an end-reached stop is pending; it marks
                    // the clip ended for the timer.
                    if (m_nThreadCall == THREAD.STOPPED)
                    {
                        m_nThreadCall = THREAD.NONE;
                        m_nEnded = -1;
                        m_nPlayState = PLAY.STOPPED;
                        m_nCurrentTime = fmt.nStartTime;
                    }
                    // PAUSED does not reset m_nThreadCall, so this block runs again on every
                    // later queued signal until another call overwrites the command.
                    if (m_nThreadCall == THREAD.PAUSED)
                    {
                        m_nPlayState = PLAY.PAUSED;
                        m_pParent.BeginInvoke(new Action(() => m_Playbar.SetPlay(false)));
                    }
                }
            }

            // Reached after Close clears m_bRunning; the player is stopped on this thread once the
            // loop has ended.
            if(m_bClose)
            {
                Stop();
            }        
        }
        /// <summary>
        /// Sets playback state to paused
        /// Call before trying to play by group behavior, to set pos correctly
        /// </summary>
        public void SetPause(bool bPause)
        {
            // A pause is recorded at once so later group starts see PAUSED. A resume waits for the
            // Playing event to restore the state.
            if (bPause)
            {
                m_nPlayState = PLAY.PAUSED;
            }
            IssueThreadCall(THREAD.PAUSE, bPause ? 1 : 0);
        }


        /// <summary>
        /// Starts the clip at an offset from the trim start; it is called by the worker when a seek
        /// finds no media loaded. An offset past the trimmed length only shows the video. All three
        /// branches open new media, seek and set the rate; the STOPPED and playing branches also
        /// dispose any old media and re-pause when a paused preview was asked for.
        /// </summary>
        void StartAt(Int64 nTime)
        {

            if (nTime > GetDuration()) //No need to play
            {
                m_pParent.BeginInvoke(new Action(m_Video.Show));
                return;
            }

            CFormat fmt = m_Fmt;

            if (m_bUpdateVid)
            {
                fmt = m_FmtUpdate;
            }

            if (m_nPlayState == PLAY.UNKNOWN)
            {
                Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                m_mp.Play(media);
                m_mp.Volume = m_nVolume;
                m_mp.Time = fmt.nStartTime + nTime;
                m_mp.SetRate(m_dRate);
            }
            else if (m_nPlayState == PLAY.STOPPED)
            {
                if (m_mp.Media != null)
                {
                    m_mp.Media.Dispose();
                }

                Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                m_mp.Play(media);
                m_mp.Volume = m_nVolume;
                m_mp.Time = fmt.nStartTime + nTime;
                m_mp.SetRate(m_dRate);

                if(m_bPreviewPaused)
                {
                    m_mp.SetPause(true);
                }
            }
            else
            {
                if (m_mp.Media != null)
                {
                    m_mp.Media.Dispose();
                }

                Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                m_mp.Play(media);
                m_mp.Volume = m_nVolume;
                m_mp.Time = fmt.nStartTime + nTime;
                m_mp.SetRate(m_dRate);

                if(m_bPreviewPaused)
                {
                    m_mp.SetPause(true);
                }
            }
            
            // Waits on the UI thread to report the start, passing whether this tile holds the
            // longest clip.
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_UNPAUSED, m_bLongestDuration ? 1 : 0, 0);

        }

        /// <summary>
        /// True-start play, false-stop everything
        /// </summary>
        public void Start(bool bStart, bool bNew = false)
        {
            
            // Group start or stop from the parent. It does nothing until the active format is
            // initialized, that is, until its conversion has finished.
            CFormat fmt = m_Fmt;

            if (m_bUpdateVid)
            {
                fmt = m_FmtUpdate;
            }

            if (!fmt.bInitialized)
                return;

            m_Playbar.Hide();
            if (bStart)
            {
                m_bPreviewAll = true;
                m_btnPreview.Visible = false;

                // From a fresh or stopped tile, new media is opened at the trim start and muted
                // unless this tile is the master. From PLAYING or PAUSED the existing media is
                // only paused or resumed.
                if (m_nPlayState == PLAY.UNKNOWN)
                {
                    Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                    m_mp.Play(media);
                    m_mp.Volume = m_nVolume;
                    m_mp.Time = fmt.nStartTime;
                    m_mp.Mute = !m_bMaster;
                    m_mp.SetRate(m_dRate);
                }
                else if (m_nPlayState == PLAY.STOPPED)
                {
                    if (m_mp.Media != null)
                    {
                        m_mp.Media.Dispose();
                    }

                    Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                    m_mp.Play(media);
                    m_mp.Volume = m_nVolume;
                    m_mp.Mute = !m_bMaster;
                    m_mp.Time = fmt.nStartTime;
                    m_mp.SetRate(m_dRate);
                    if (m_bPreviewPaused)
                    {
                        m_mp.SetPause(true);
                    }
                }
                else if ((m_nPlayState == PLAY.PLAYING)||(m_nPlayState == PLAY.PAUSED))
                {
                    if (m_bPreviewPaused)
                    {
                        m_mp.SetPause(true);
                    }
                    else
                    {
                        m_mp.SetPause(false);
                        // With bNew, a running clip is also sent back to the trim start through a
                        // SETTIME of 0.
                        if(bNew)
                            IssueThreadCall(THREAD.SETTIME, 0);
                        m_bUpdateMute = true;
                    }
                }
            }
            else
            {
                // Leaving group preview: the worker stops and drops the media, and the tile's own
                // preview button comes back.
                m_bPreviewAll = false;
                IssueThreadCall(THREAD.STOP, 0);
                m_btnPreview.Visible = true;
            }
        }

        /// <summary>
        /// Returns true if preview is playing or paused
        /// </summary>
        public bool IsPlaying()
        {
            // Counts only single-tile preview; a clip playing under group preview returns false.
            if ((!m_bPreviewAll) && ((m_nPlayState == PLAY.PLAYING) || (m_nPlayState == PLAY.PAUSED)))
                return true;
            return false;
        }

        /// <summary>
        /// Single-slot mailbox for the worker loop. A second call before the loop picks up the
        /// first overwrites it, so only the latest command runs. m_nThreadCall and
        /// m_nThreadParam are set before m_bThreadCall, so the loop never runs stale values.
        /// </summary>
        private void IssueThreadCall(int nCall, long nParam)
        {
            m_nThreadCall = nCall;
            m_nThreadParam = nParam;
            m_bThreadCall = true;
        }

        /// <summary>
        /// Only clears the flags; the worker sees them within one 16 ms pass and stops the player
        /// after its loop.
        /// </summary>
        public void Close()
        {
            m_bClose = true;
            m_bRunning = false;
        }

        public void SetVolume(int nVolume)
        {
            // Clamps to 0–100: -5 becomes 0 and 150 becomes 100. The worker applies the value only
            // if media is loaded.
            if (nVolume < 1)
                nVolume = 0;

            if (nVolume > 100)
                nVolume = 100;

            m_nVolume = nVolume;

            IssueThreadCall(THREAD.VOLUME, 0);
        }

        public void PreviewMute(bool bMute)
        {
            // Only used in group preview; the worker applies it on its next pass.
            m_bPreviewMute = bMute;

            m_bUpdateMute = true;

        }

        public void SetTempDirectory(string strTemp)
        {
            m_strDirectoryTemp = new string(strTemp);
        }

        /// <summary>
        /// Writes the length into the active format only; m_nDurationCalc is left as it is until
        /// UpdateDuration recomputes it.
        /// </summary>
        public void SetDuration(long nDuration)
        {
            m_nDuration = nDuration;
            if (m_bUpdateVid)
            { 
                m_FmtUpdate.nDuration = nDuration;
            }
            else
            {
                m_Fmt.nDuration = nDuration;
            }

        }

        /// <summary>
        /// Starts a single-tile preview from 0; it is ignored while group preview runs.
        /// </summary>
        private void BtnPreview_Click(object sender, EventArgs e)
        {
            if (m_bPreviewAll)
            {
                return;
            }

            m_Playbar.Show();
            m_Playbar.SetTime(0);
            PlaybarMsg(MSGS.PBAR_PLAY, 0);
        }

        /// <summary>
        /// Single-tile playbar commands, run directly on the player from the caller's thread rather
        /// than through the worker.
        /// </summary>
        public void PlaybarMsg(int nMsg, int nData)
        {
            //m_bPreviewAll must be false
            if (m_bPreviewAll)
                return;

            CFormat fmt = m_Fmt;

            if (m_bUpdateVid)
            {
                fmt = m_FmtUpdate;
            }

            // PLAY acts as a toggle: it opens media at the trim start when the tile is fresh or
            // stopped, and otherwise pauses or resumes by state.
            if (nMsg == MSGS.PBAR_PLAY)
            {
                if (m_nPlayState == PLAY.UNKNOWN)
                {
                    Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                    m_mp.Play(media);
                    m_mp.Volume = m_nVolume;
                    m_mp.Time = fmt.nStartTime;
                    m_mp.SetRate(m_dRate);
                    m_bUpdateMute = true;
                }
                else if (m_nPlayState == PLAY.STOPPED)
                {
                    Media media = new Media(m_libv, m_strDirectoryTemp + fmt.strConvertedFile, FromType.FromPath);
                    m_mp.Play(media);
                    m_mp.Volume = m_nVolume;
                    m_mp.Time = fmt.nStartTime;
                    m_mp.SetRate(m_dRate);
                    m_bUpdateMute = true;
                }
                else if (m_nPlayState == PLAY.PLAYING)
                {
                    m_mp.SetPause(true);
                }
                else if (m_nPlayState == PLAY.PAUSED)
                {
                    m_mp.SetPause(false);
                }
            }

            // Slider percent to player time: a trimmed length of 6000, nData 25 and a start of
            // 2000 give 1500 + 2000 = 3500, and the current time becomes 1500.
            if (nMsg == MSGS.PBAR_SLIDER)
            {
                Int64 nTime = (long)(GetDuration() * nData / 100.0) + fmt.nStartTime;
                m_mp.Time = nTime;
                m_nCurrentTime = m_mp.Time - fmt.nStartTime;

            }

            // Stops, drops the media and resets the playbar, leaving the tile STOPPED.
            if (nMsg == MSGS.PBAR_STOP)
            {
                m_mp.Stop();

                if (m_mp.Media != null)
                {
                    m_mp.Media.Dispose();
                }

                m_mp.Media = null;
                m_Playbar.SetTime(0);
                m_Playbar.Hide();
                m_bPreviewAll = false;
                m_Playbar.SetTime(0);
                m_nPlayState = PLAY.STOPPED;
            }

            // nData 1 mutes and any other value unmutes; the worker applies the change.
            if (nMsg == MSGS.PBAR_MUTE)
            {
                if (nData == 1)
                    m_bMuted = true;
                else
                    m_bMuted = false;
                m_bUpdateMute = true;
            }
        }

        /// <summary>
        /// Stops the player and drops its media so the next start opens it again; the worker calls
        /// it after an end-reached event and after its loop.
        /// </summary>
        private void Stop()
        {
            m_mp.Stop();

            if (m_mp.Media != null)
            {
                m_mp.Media.Dispose();
            }

            m_mp.Media = null;
        }

        private void CComp_Paint(object sender, PaintEventArgs e)
        {
            // Red frame while the cursor is over the tile; TimerHover_Tick invalidates on each
            // change.
            if (m_bMouseOver)
            {
                e.Graphics.DrawRectangle(Pens.Red, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// Steps one frame forward while media is playing or paused: at 25 fps the step is 1000 /
        /// 25 = 40 ms. The bound is the full media length, not the trim end, and the new time is
        /// reported to the parent.
        /// </summary>
        public void GoFwd()
        {
            if (m_bUpdateVid)
            {
                if ((m_nPlayState != PLAY.UNKNOWN) && (m_nPlayState != PLAY.STOPPED))
                {

                    Int64 nTimeCheck = m_mp.Time;
                    nTimeCheck += (Int64)(1000.0 / m_FmtUpdate.dFrameRate);
                    if (nTimeCheck < m_mp.Length)
                    {
                        m_mp.Time = nTimeCheck;
                        m_nCurrentTime = m_mp.Time - m_FmtUpdate.nStartTime;

                        m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime);
                    }
                }
            }
            else
            {
                if ((m_nPlayState != PLAY.UNKNOWN) && (m_nPlayState != PLAY.STOPPED))
                {
                    Int64 nTimeCheck = m_mp.Time;
                    nTimeCheck += (Int64)(1000.0 / m_Fmt.dFrameRate);
                    if (nTimeCheck < m_mp.Length)
                    {
                        m_mp.Time = nTimeCheck;
                        m_nCurrentTime = m_mp.Time - m_Fmt.nStartTime;
                        m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime);

                    }
                }
            }
        }

        /// <summary>
        /// Steps one frame back. The bound is absolute time 0, not the trim start, so with a start
        /// of 2000 a step to 1500 reports −500.
        /// </summary>
        public void GoBack()
        {
            if (m_bUpdateVid)
            {
                if ((m_nPlayState != PLAY.UNKNOWN) && (m_nPlayState != PLAY.STOPPED))
                {

                    Int64 nTimeCheck = m_mp.Time;
                    nTimeCheck -= (Int64)(1000.0 / m_FmtUpdate.dFrameRate);
                    if (nTimeCheck >= 0)
                    {
                        m_mp.Time = nTimeCheck;
                        m_nCurrentTime = m_mp.Time - m_FmtUpdate.nStartTime;

                        m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime);
                    }
                }
            }
            else
            {
                if ((m_nPlayState != PLAY.UNKNOWN) && (m_nPlayState != PLAY.STOPPED))
                {
                    Int64 nTimeCheck = m_mp.Time;
                    nTimeCheck -= (Int64)(1000.0 / m_Fmt.dFrameRate);
                    if (nTimeCheck >= 0)
                    {
                        m_mp.Time = nTimeCheck;
                        m_nCurrentTime = m_mp.Time - m_Fmt.nStartTime;

                        m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDTIME, m_bMaster ? 1 : 0, m_nCurrentTime);

                    }
                }
            }
        }

        /// <summary>
        /// Clip-relative time, or 0 when no media is loaded.
        /// </summary>
        public Int64 GetTime()
        {
            if ((m_mp != null) && (m_mp.Media != null))
            {
                CFormat fmt = m_Fmt;

                if (m_bUpdateVid)
                {
                    fmt = m_FmtUpdate;
                }
                return m_mp.Time - fmt.nStartTime;
            }
            return 0;
        }

        /// <summary>
        /// Trimmed length of the active format: start 2000 and end 8000 give 6000; with end 0 it
        /// runs to the stored duration.
        /// </summary>
        public Int64 GetDuration()
        {
            if (m_bUpdateVid)
            {
                if (m_FmtUpdate.nEndTime > 0)
                {
                    return m_FmtUpdate.nEndTime - m_FmtUpdate.nStartTime;
                }
                return m_FmtUpdate.nDuration - m_FmtUpdate.nStartTime;
            }

            if (m_Fmt.nEndTime > 0)
            {
                return m_Fmt.nEndTime - m_Fmt.nStartTime;
            }
            return m_Fmt.nDuration - m_Fmt.nStartTime;
        }

        /// <summary>
        /// Frame count of the trimmed length; a negative dFramerate uses the format's own rate. For
        /// 6000 ms at 30 fps the count is 180.
        /// </summary>
        public Int64 GetFrames(double dFramerate = -1)
        {
            if (m_bUpdateVid)
            {
                if (m_FmtUpdate.nEndTime > 0)
                {
                    return (long)((m_FmtUpdate.nEndTime - m_FmtUpdate.nStartTime) / 1000.0 * (dFramerate < 0 ? m_FmtUpdate.dFrameRate : dFramerate));
                }

                return (long)((m_FmtUpdate.nDuration - m_FmtUpdate.nStartTime) / 1000.0 * (dFramerate < 0 ? m_FmtUpdate.dFrameRate : dFramerate));
            }

            if (m_Fmt.nEndTime > 0)
            {
                return (long)((m_Fmt.nEndTime - m_Fmt.nStartTime) / 1000.0 * (dFramerate < 0 ? m_Fmt.dFrameRate : dFramerate));
            }

            return (long)((m_Fmt.nDuration - m_Fmt.nStartTime) / 1000.0 * (dFramerate < 0 ? m_Fmt.dFrameRate : dFramerate));
        }

        /// <summary>
        /// nRate is a percent; the worker turns it into a player rate.
        /// </summary>
        public void SetSpeed(int nRate)
        {
            IssueThreadCall(THREAD.RATE, nRate);
        }

        public int GetID()
        {
            return m_nID;
        }

        /// <summary>
        /// The worker re-applies mute for the new role on its next pass.
        /// </summary>
        public void SetMaster(bool bMaster)
        {
            m_bMaster = bMaster;
            m_bUpdateMute = true;

            if (m_bMaster)
            {
                m_lblMaster.Visible = true;
            }
            else
            {
                m_lblMaster.Visible = false;
            }

        }

        public bool IsMaster()
        {
            return m_bMaster;
        }

        public string GetName()
        {

            if (m_bUpdateVid)
            {
                return m_FmtUpdate.strName;
            }

            return m_Fmt.strName;

        }

        public string GetFilename()
        {
            if (m_bUpdateVid)
            {
                return Path.GetFileName(m_FmtUpdate.strFile);
            }
            return Path.GetFileName(m_Fmt.strFile);
        }

        public CFormat GetFormat()
        {
            // The pending format is handed out through the CFormat copy constructor, and the
            // original one as it is.
            if (m_bUpdateVid)
            {
                return new CFormat(m_FmtUpdate);
            }
            return m_Fmt;
        }

        public CFormat GetFormatOriginal()
        {
            return m_Fmt;
        }

        public CFormat GetFormatUpdated()
        {
            return m_FmtUpdate;
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {

            // A tile is not removed while its single-tile preview is playing.
            if (m_nPlayState == PLAY.PLAYING)
                return;

            if (MiscFunctions.ShowMessage(this, "Remove video", "Removing this video will also remove corresponding switch points in the Director options. Proceed?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Remove releases the player and informs the parent before the control itself is
                // disposed.
                Remove();
                Dispose();

            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Stops the timer and worker and releases the player before telling the parent. The worker
        /// loop, which polls every 16 ms, is let end first, as it uses the player.
        /// </summary>
        public void Remove()
        {
            // The timer is stopped first so no tick reaches the player while it is being released.
            m_timer.Stop();
            m_bRunning = false;
            m_threadMsg.Join(1000);
            m_mp.Stop();
            m_mp.Dispose();
            m_libv.Dispose(); 
            m_Video.Dispose();
            Controls.Remove(m_imgBack);//because of image
            m_imgBack.Dispose();
            // Waits 100 ms before the delete message, which carries whether this tile was the
            // audio master.
            Thread.Sleep(100);
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_DELETE, IsMaster() ? 1 : 0, 0);
        }

        /// <summary>
        /// Selected tiles turn blue; others go back to the normal light grey.
        /// </summary>
        public void Select(bool bSelect)
        {
            if (bSelect)
            {
                BackColor = Color.CornflowerBlue;
                return;
            }

            BackColor = Color.FromArgb(235, 235, 235);
        }

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_BROWSE, 0, 0);
        }

        public bool IsPlaceholder()
        {
            return m_bPlaceholder;
        }

        /// <summary>
        /// Numbers the tile by its 1-based position among the parent's controls and points the
        /// hover buttons at its wrapped neighbours. With four tiles, tile 1 points left to 4 and
        /// right to 2, and tile 4 points left to 3 and right to 1. Every child of the parent is
        /// taken as a CComp.
        /// </summary>
        private void CComp_ParentChanged(object sender, EventArgs e)
        {
            ParentChanged -= CComp_ParentChanged;
            int nIndex = 0;
            foreach (CComp ctrl in Parent.Controls)
            {
                nIndex++;
                if (ctrl == this)
                {
                    break;
                }
            }
            m_lblLabel.Text = string.Format("Cam-{0}", nIndex);
            m_nIndex = nIndex;
            if (m_nIndex == 1)
            {
                m_btnHoverLeft.SetIndex(m_nTotal);
            }
            else
            {
                m_btnHoverLeft.SetIndex(m_nIndex - 1);
            }
            if (m_nIndex == m_nTotal)
            {
                m_btnHoverRight.SetIndex(1);
            }
            else
            {
                m_btnHoverRight.SetIndex(m_nIndex + 1);
            }

            m_btnHoverRight.Invalidate();
            m_btnHoverLeft.Invalidate();
        }

        /// <summary>
        /// Renumbers after a reorder, counting only non-placeholder tiles. The count stops once
        /// this tile is found, but the total runs over all of them. With three real tiles and a
        /// placeholder, the middle tile becomes Cam-2 with neighbours 1 and 3. A placeholder tile
        /// counts nothing.
        /// </summary>
        public void OrderChanged()
        {
            int nIndex = 0;
            int nTotal = 0;
            bool bFound = false;//because of others that migth be recently removed
            foreach (CComp ctrl in Parent.Controls)
            {
                if(!IsPlaceholder() && !ctrl.IsPlaceholder())
                { 
                    if (!bFound)
                        nIndex++;
                    if (ctrl == this)
                    {
                        bFound = true;
                        m_lblLabel.Text = string.Format("Cam-{0}", nIndex);
                        m_nIndex = nIndex;
                    }
                    nTotal++;
                }

            }
            if (m_nIndex == 1)
            {
                m_btnHoverLeft.SetIndex(nTotal);
            }
            else
            {
                m_btnHoverLeft.SetIndex(m_nIndex - 1);
            }
            if (m_nIndex == nTotal)
            {
                m_btnHoverRight.SetIndex(1);
            }
            else
            {
                m_btnHoverRight.SetIndex(m_nIndex + 1);
            }


            m_btnHoverRight.Invalidate();
            m_btnHoverLeft.Invalidate();
        }

        private void M_btnUpdate_Click(object sender, EventArgs e)
        {
            // Asks the parent to start replacing this clip.
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_UPDATE, 0, 0);
        }
        private void BtnRight_Click(object sender, EventArgs e)
        {
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDMOVE, 1, 0); //1-R, 0-L
        }
        private void BtnLeft_Click(object sender, EventArgs e)
        {
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDMOVE, 0, 0);//1-R, 0-L
        }

        private void BtnInfo_Click(object sender, EventArgs e)
        {
            // Opens a modal info dialog for the active format.
            if (m_bUpdateVid)
            {
                var dlg = new frmVidInfo(m_FmtUpdate);
                dlg.ShowDialog(this);
            }
            else
            {
                var dlg = new frmVidInfo(m_Fmt);
                dlg.ShowDialog(this);
            }
        }

        private void M_Video_Click(object sender, EventArgs e)
        {
            // The click on the video is forwarded to the parent.
            m_pParent.Invoke(m_pParent.vidMessage, m_nID, MSGS.MSG_VIDCLICKED, 0, 0);
        }

        /// <summary>
        /// Loads the still of the active format; the file must exist, as there is no existence
        /// check here.
        /// </summary>
        public void SetReadyStill()
        {
            if (m_bUpdateVid)
            {
                System.IO.FileStream fs = new System.IO.FileStream(m_strDirectoryTemp + m_FmtUpdate.strStill, System.IO.FileMode.Open);
                m_imgBack.Image = Image.FromStream(fs);
                fs.Close();
                fs.Dispose();
            }
            else
            {
                System.IO.FileStream fs = new System.IO.FileStream(m_strDirectoryTemp + m_Fmt.strStill, System.IO.FileMode.Open);
                m_imgBack.Image = Image.FromStream(fs);
                fs.Close();
                fs.Dispose();
            }
        }

        public bool NewStill()
        {
            return m_bNewStill;
        }

        public void ResetNewStill()
        {
            m_bNewStill = false;
        }

        /// <summary>
        /// Shows a still by file name from the temp directory and flags it for the parent through
        /// NewStill.
        /// </summary>
        public void SetStill(string strStill)
        {

            System.IO.FileStream fs = new System.IO.FileStream(m_strDirectoryTemp + strStill , System.IO.FileMode.Open);
            m_imgBack.Image = Image.FromStream(fs);
            fs.Close();
            fs.Dispose();
            
            m_bNewStill = true;
        }

        /// <summary>
        /// Runs once per load: it removes the loading bar and marks the active format initialized,
        /// which lets Start play it.
        /// </summary>
        public void SetReadyVid()
        {
            if (m_bUpdateVid)
            { 
                if (!m_FmtUpdate.bInitialized && m_pBarLoading != null)
                {
                    Controls.Remove(m_pBarLoading);
                    m_pBarLoading.Dispose();
                    m_pBarLoading = null;
                    m_FmtUpdate.bInitialized = true;
                }
            }
            else
            { 
                if (!m_Fmt.bInitialized && m_pBarLoading != null)
                {
                    Controls.Remove(m_pBarLoading);
                    m_pBarLoading.Dispose();
                    m_pBarLoading = null;
                    m_Fmt.bInitialized = true;
                }
            }
        }

        public void SetStillDefault()
        {
           m_imgBack.Image = Properties.Resources.placeholder;
        }

        /// <summary>
        /// Only switches to the pending format; the other overload also loads a new one.
        /// </summary>
        public void SetNewVid()
        {
            m_bUpdateVid = true;
        }

        /// <summary>
        /// Drops a pending replacement: it goes back to the original format, its still or the
        /// placeholder, and its name, and removes any loading bar.
        /// </summary>
        public void ResetNewVid()
        {
            m_bUpdateVid = false;
            m_Fmt.bInitialized = true;
            if (File.Exists(m_strDirectoryTemp + m_Fmt.strStill))
            { 
                System.IO.FileStream fs = new System.IO.FileStream(m_strDirectoryTemp + m_Fmt.strStill, System.IO.FileMode.Open);
                m_imgBack.Image = Image.FromStream(fs);
                fs.Close();
                fs.Dispose();
            }
            else
            {
                m_imgBack.Image = Properties.Resources.placeholder;
            }
            m_lblName.Text = Path.GetFileName(m_Fmt.strFile);
            m_tipName.RemoveAll();
            m_tipName.SetToolTip(m_lblName, Path.GetFileName(m_Fmt.strFile));
            if (m_pBarLoading != null)
            {
                Controls.Remove(m_pBarLoading);
                m_pBarLoading.Dispose();
                m_pBarLoading = null;
            }
        }

        /// <summary>
        /// Starts a replacement: it copies the new format as not yet initialized, shows the
        /// placeholder and a fresh loading bar, and renames the tile. SetReadyVid finishes the load
        /// and SetNewVidSaved makes it permanent.
        /// </summary>
        public void SetNewVid(CFormat fmt)
        {
            
            m_bUpdateVid = true;
            m_FmtUpdate = new CFormat(fmt);

            m_pBarLoading = new ProgressBar();

            m_FmtUpdate.bInitialized = false;
            m_imgBack.Image = Properties.Resources.placeholder;

            m_pBarLoading.Left = 2;
            m_pBarLoading.Width = Width - 4;
            m_pBarLoading.Top = (int)(m_Video.Height / 2.0) - 8;
            m_pBarLoading.Height = 10;
            m_pBarLoading.Minimum = 0;
            m_pBarLoading.Maximum = 100;
            m_pBarLoading.Value = 0;
            m_pBarLoading.Visible = true;
            Controls.Add(m_pBarLoading);
            m_lblName.Text = Path.GetFileName(fmt.strFile);
            m_tipName.RemoveAll();
            m_tipName.SetToolTip(m_lblName, Path.GetFileName(fmt.strFile));
            m_pBarLoading.BringToFront();

        }

        public void SetNewVidSaved()
        {
            // Promotes the pending format to the tile's own format, marked initialized; it does
            // nothing when no update is pending.
            if (m_bUpdateVid)
            { 
                m_bUpdateVid = false;
                m_Fmt = new CFormat(m_FmtUpdate);
                m_Fmt.bInitialized = true;
            }
        }

        public bool IsNewVid()
        {
            return m_bUpdateVid;
        }

        public void UpdateDuration(long nStart, long nEnd)
        {
            // Sets trim times on the active format and recomputes the playbar divisor: start 1000
            // and end 0 with a length of 9000 give 8000.
            if (m_bUpdateVid)
            {
                m_FmtUpdate.nStartTime = nStart;
                m_FmtUpdate.nEndTime = nEnd;

                if (m_FmtUpdate.nEndTime > 0)
                {
                    m_nDurationCalc = m_FmtUpdate.nEndTime - m_FmtUpdate.nStartTime;
                }
                else
                {
                    m_nDurationCalc = m_nDuration - m_FmtUpdate.nStartTime;
                }
            }
            else
            {
                m_Fmt.nStartTime = nStart;
                m_Fmt.nEndTime = nEnd;

                if (m_Fmt.nEndTime > 0)
                {
                    m_nDurationCalc = m_Fmt.nEndTime - m_Fmt.nStartTime;
                }
                else
                {
                    m_nDurationCalc = m_nDuration - m_Fmt.nStartTime;
                }
            }

        }

        public void SetLongest(bool bLongest)
        {
            m_bLongestDuration = bLongest;
        }

        public bool IsLongest()
        {
            return m_bLongestDuration;
        }

        public void SetConvProgress(int nProgress)
        {
            // Values over 100 are capped; nothing happens once the bar has been removed.
            if (m_pBarLoading != null)
            {
                if (nProgress > 100)
                {
                    nProgress = 100;
                }
                m_pBarLoading.Value = nProgress;
            }
        }

        /// <summary>
        /// Runs every 100 ms and acts only when the cursor enters or leaves the tile. Leaving hides
        /// the hover buttons; entering repaints the frame and shows them unless the clip is
        /// playing.
        /// </summary>
        private void TimerHover_Tick(object sender, EventArgs e)
        {
            if (!m_bRunning)
                return;

            Point p = this.PointToClient(Cursor.Position);
            bool bMouseOver = ClientRectangle.Contains(p);

            if(bMouseOver != m_bMouseOver)
            {
                m_bMouseOver = bMouseOver;
                if (!bMouseOver)
                {
                    m_btnHoverLeft.Hide();
                    m_btnHoverRight.Hide();
                    Invalidate();
                    return;
                }

                Invalidate();

                if (m_nPlayState != PLAY.PLAYING)
                {
                    m_btnHoverLeft.Show();
                    m_btnHoverRight.Show();

                }
            }
        }


    }
}
