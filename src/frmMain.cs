/*
 * Builds the main window of a video project tool. It loads the native LibVLC core first, then
 * creates the designer controls and sets the form's state fields, worker threads, callback
 * delegates, playbar, owner-drawn combo boxes, help buttons and custom painting. Two parallel sets
 * of output settings, one for desktop and one for device, are filled from the same size, bitrate,
 * sample-rate and frame-rate lists, and their default indices are applied only after the items
 * exist. The constructor ends by scanning the command line for a project file name, which it
 * records but does not open.
 */
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;

namespace MViewWin
{

    public partial class frmMain : Form
    {
        #region Declarations

        /// <summary>
        /// Current project. The constructor creates an empty one and replaces it with a fresh
        /// instance if the command-line scan throws.
        /// </summary>
        private CProject m_Project;
        private CPlaybarMain m_objPlaybar;
        /// <summary>
        /// Number of video slots. It is set to 9, which matches the nine sync rows (lblSync1 to
        /// lblSync9 and btnEditSyncStart1 to btnEditSyncStart9) wired in the constructor.
        /// </summary>
        private int m_nVideos;
        private int m_nID;
        /// <summary>
        /// Conversion workers. The list starts empty in the constructor.
        /// </summary>
        private List<CThreadConvert> m_ListConvert;
        /// <summary>
        /// General worker. Like m_ThreadDevices, it is constructed with this form as its argument.
        /// </summary>
        private CThreadWorker m_Thread;
        private CThreadWorker m_ThreadDevices;
        private bool m_bPreviewRunning;
        private bool m_bPaused;
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread. The constructor creates it with a 5
        /// second interval and hooks OnTimerSync, but never starts it.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private long m_nCurrentTime;
        private long m_nDuration;
        private bool m_bInitialized;
        private bool m_bDirector;
        private bool m_bVidOptions;
        private bool m_bPlrPageOptions;
        private bool m_bSyncOptions;
        /// <summary>
        /// Director entries, each with a long key and an int value. Because this is a dictionary, a
        /// key can hold only one entry, and adding a duplicate key with Add throws.
        /// </summary>
        private Dictionary<long, int> m_listDirector;
        /// <summary>
        /// Starts at -1 in the constructor, not at 0.
        /// </summary>
        private long m_nSelectedDir;
        private long m_nPreviewTime;
        /// <summary>
        /// The eight fields from here to m_nOutSizeDev hold combo-box indices, not bitrates or
        /// sizes. Their defaults are applied to the matching combos at the end of the constructor.
        /// </summary>
        private int m_nBitrateVideo;
        private int m_nBitrateAudio;
        private int m_nSampleAudio;
        private int m_nOutSize;
        private int m_nBitrateVideoDev;
        private int m_nBitrateAudioDev;
        private int m_nSampleAudioDev;
        private int m_nOutSizeDev;
        private string m_strPageBackgr;
        private string m_strBanner;
        private string m_strStill;
        private bool m_bResizeToFit;
        /// <summary>
        /// Width of one video cell, worked out from pMain in the constructor. m_nHeightCtrl does
        /// the same for height.
        /// </summary>
        private int m_nWidthCtrl;
        private int m_nHeightCtrl;
        /// <summary>
        /// Grey, RGB 128,128,128, kept for drawing disabled elements.
        /// </summary>
        private Color m_clrDisabled;
        private int m_nLicense;
        private string m_strLog;
        /// <summary>
        /// Balloon-style tooltip, separate from the designer's toolTipMain.
        /// </summary>
        ToolTip m_tipDirector;
        /// <summary>
        /// Path of the first command-line argument that contains ".svp". m_bOpenProjectFile is set
        /// to true when such an argument was found.
        /// </summary>
        private string m_strOpenProjectFile;
        private bool m_bOpenProjectFile;
        private string m_strPlayerFolder;
        private bool m_bCanceling;

        /// <summary>
        /// Callback handed to CPlaybarMain. It must be assigned before the playbar is constructed,
        /// because the constructor passes its current value to the playbar.
        /// </summary>
        public PBarMsg PlaybarMessage;
        /// <summary>
        /// These public delegate types and fields let code that holds this form, such as the
        /// CThreadWorker instances built with it, reach the form's handlers for progress, worker
        /// exit, video control messages and conversion messages.
        /// </summary>
        public delegate void UpdateProcessing(long nFrame, long nTotalFrames, string strFile);
        public UpdateProcessing statusProcessing;
        public delegate void WorkerFinished(bool bFinished, int nThread);
        public WorkerFinished workerFinished;
        public delegate void VidCtrlMessage(int nCtrlID, int nMsgType, int nData1, long nData2);
        public VidCtrlMessage vidMessage;
        public delegate void ConvertMessage(int nFmtID, int nMsgType, int nData1);
        public ConvertMessage convMessage;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel pMain;
        private Label lblTime;
        private ToolTip toolTipMain;
        private Button btnCreate;
        private Button btnExit;
        private ProgressBar progTask;
        private Label lblUpdate;
        private ComboBox comboPreviewSpeed;
        private Label lblPreviewSpeed;
        private Label lblMaster;
        private ComboBox comboMaster;
        private ToolStripStatusLabel toolStripStatus;
        private ToolStripProgressBar toolStripProg;
        private StatusStrip statBar;
        private Button btnDirectorShow;
        private Button btnDirectorEdit;
        private Button btnDirectorClear;
        private Button btnDirectorDelete;
        private ListView listDir;
        private ColumnHeader colName;
        private ColumnHeader colTime;
        private ColumnHeader lblLabel;
        private FlowLayoutPanel pnlDirector;
        private Button btnDirectorInsert;
        private GroupBox grpSep;
        private LinkLabel linkOpenOutFolder;
        private Button btnVidOptShow;
        private Panel pnlVidOpt;
        private FlowLayoutPanel pnlOpts;
        private Panel pnlPlrPageOpt;
        private Label lblStartVideo;
        private ComboBox comboPlrStartVid;
        private Button btnPlrOptShow;
        private Button btnBrowsePageImg;
        private CheckBox chkPageImg;
        private Button btnStartDirInfo;
        private Panel pnlDirBtns;
        private Panel panelCtrls;
        private Panel panelCreate;
        private Panel panelSync;
        private Button btnSyncShow;
        private CheckBox chkBanner;
        private Button btnBrowserBannerImg;
        private Button btnBannerText;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openprojectToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem openProjectFolderToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem menuViewLog;
        private ToolStripMenuItem helpToolStripMenuItem;
        private MenuStrip menuMain;
        private ToolStripMenuItem viewToolstripitem;
        private ToolStripMenuItem toolstripViewResize;
        private ToolStripMenuItem registerMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem fAQToolStripMenuItem;
        private ToolStripMenuItem contactUsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private Button btnEditSyncStart9;
        private Label lblSyncStart9;
        private Label lblSync9;
        private Button btnEditSyncStart8;
        private Label lblSyncStart8;
        private Label lblSync8;
        private Button btnEditSyncStart7;
        private Label lblSyncStart7;
        private Label lblSync7;
        private Button btnEditSyncStart6;
        private Label lblSyncStart6;
        private Label lblSync6;
        private Button btnEditSyncStart5;
        private Label lblSyncStart5;
        private Label lblSync5;
        private Button btnEditSyncStart4;
        private Label lblSyncStart4;
        private Label lblSync4;
        private Button btnEditSyncStart3;
        private Label lblSyncStart3;
        private Label lblSync3;
        private Button btnEditSyncStart2;
        private Label lblSyncStart2;
        private Label lblSync2;
        private Button btnEditSyncStart1;
        private Label lblSyncStart1;
        private Label lblSync1;
        private Label lblSyncEnd1;
        private Label lblSyncEnd9;
        private Label lblSyncEnd8;
        private Label lblSyncEnd7;
        private Label lblSyncEnd6;
        private Label lblSyncEnd5;
        private Label lblSyncEnd4;
        private Label lblSyncEnd3;
        private Label lblSyncEnd2;
        private CheckBox chkStill;
        private Button btnBrowseStill;
        private Label lblSyncDur9;
        private Label lblSyncDur8;
        private Label lblSyncDur7;
        private Label lblSyncDur6;
        private Label lblSyncDur5;
        private Label lblSyncDur4;
        private Label lblSyncDur3;
        private Label lblSyncDur2;
        private Label lblSyncDur1;
        private Label lblBackgr;
        private Label lblHeading;
        private Label lblBannerImg;
        private Label lblStillImage;
        private CheckBox chkOutputDev;
        private GroupBox grpOutputDev;
        private Button btnInfoBitrateVidDev;
        private Button btnInfoOutSizeDev;
        private ComboBox comboOutSizeDev;
        private Label lblOutSizeDev;
        private ComboBox comboBitrateVidDev;
        private Label lblBitrateVidDev;
        private ComboBox comboAudioSamplerateDev;
        private Label lblSampleAudioDev;
        private ComboBox comboBitrateAudioDev;
        private Label lblBitrateAudioDev;
        private GroupBox grpOutputDesktop;
        private Button btnInfoBitrateVid;
        private Button btnInfoOutSize;
        private ComboBox comboOutSize;
        private Label lblOutSize;
        private ComboBox comboBitrateVid;
        private Label lblBitrateVid;
        private ComboBox comboAudioSamplerate;
        private Label lblSampleAudio;
        private ComboBox comboBitrateAudio;
        private Label lblBitrateAudio;
        private Button btnInfoStill;
        private Button btnInfoBannerImg;
        private Button btnInfoBgImg;
        private Button btnInfoBannerText;
        private ComboBox comboFramerateDev;
        private Label lblFramerateDev;
        private ComboBox comboFramerate;
        private Label lblFramerate;
        private Button btnInfoFramerateVid;
        private Button btnInfoFramerateDev;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        #endregion

        #region Control funcs

        /// <summary>
        /// The order of steps matters: native init comes before the controls, callbacks before the
        /// playbar that takes one, and combo items before their SelectedIndex.
        /// </summary>
        public frmMain()
        {
            if(!DesignMode)
            {
                // LibVLCSharp needs Core.Initialize to load the native libvlc libraries before any
                // LibVLC object is created. Calling it ahead of InitializeComponent means the core
                // is ready before any control exists, and the call is skipped when DesignMode is
                // true.
                Core.Initialize();
            }
            InitializeComponent();
            // The window title comes from the string resources, not from the designer.
            Text = Properties.Resources.strTitle;
            m_bInitialized = false;
            m_nVideos = 9;
            m_nID = 1;
            m_nLicense = 0;
            m_bPreviewRunning = false;
            // Selects the third entry supplied by the designer. Assigning SelectedIndex throws
            // ArgumentOutOfRangeException if the combo has fewer than three items.
            comboPreviewSpeed.SelectedIndex = 2;
            m_bPaused = false;
            m_bDirector = false;
            btnExit.Enabled = false;       // disable cancel button
            toolStripProg.Visible = false;
            m_strPageBackgr = string.Empty;
            m_strBanner = string.Empty;
            m_strStill = string.Empty;
            m_nDuration = 1;
            m_nCurrentTime = 0;
            m_nSelectedDir = -1;
            linkOpenOutFolder.Visible = false;
            m_bVidOptions = false;
            m_bPlrPageOptions = false;
            m_bSyncOptions = false;
            m_strLog = string.Empty;
            // init position UI controls
            pnlOpts.Top = 30;
            lblUpdate.Left = 4;
            // Starts at -1 here, like m_nSelectedDir.
            m_nPreviewTime = -1;
            // start with disable some UI elemtns
            chkPageImg.Enabled = false;
            chkBanner.Enabled = false;
            chkStill.Enabled = false;
            m_tipDirector = new ToolTip();
            m_tipDirector.IsBalloon = true;
            m_strOpenProjectFile = string.Empty;
            m_bOpenProjectFile = false;
            m_strPlayerFolder = string.Empty;
            m_bCanceling = false;
            // init threads
            m_Thread = new CThreadWorker(this);
            statusProcessing = new UpdateProcessing(onUpdate);
            workerFinished = new WorkerFinished(OnThreadExit);
            vidMessage = new VidCtrlMessage(OnVidMessage);
            convMessage = new ConvertMessage(OnConvertMessage);
            // playbar
            PlaybarMessage = new PBarMsg(PlaybarMsg);

            // installed devices
            m_ThreadDevices = new CThreadWorker(this);
            m_listDirector = new Dictionary<long, int>();

            m_Timer = new System.Windows.Forms.Timer();
            // The interval is in milliseconds, so 5 * 1000 gives a tick every 5 seconds once the
            // timer is started.
            m_Timer.Interval = 5 * 1000;
            m_Timer.Tick += OnTimerSync;

            // context menu on director list
            ContextMenuStrip cmenu = new ContextMenuStrip();
            cmenu.Opened += ContDir_Opened;
            ToolStripItem itemPreview = cmenu.Items.Add("Preview here");
            itemPreview.Click += OnDirContextPreview;
            listDir.ContextMenuStrip = cmenu;

            // The playbar spans the full width of pMain and is 25 pixels tall. It is added to
            // panelCtrls at top 30, with time 0, volume 100 and mute off.
            m_objPlaybar = new CPlaybarMain(PlaybarMessage, pMain.Width, 25);
            m_objPlaybar.Left = 0;
            m_objPlaybar.Top = 30;
            m_objPlaybar.SetTime(0);
            m_objPlaybar.SetVolume(100);
            m_objPlaybar.SetMute(false);
            panelCtrls.Controls.Add(m_objPlaybar);
            m_ListConvert = new List<CThreadConvert>();

            // options
            m_nVideos = 9;
            m_nBitrateVideo = 0;
            // Audio bitrate and sample rate default to indices 2 and 1. This needs at least three
            // audio bitrate entries and two sample-rate entries when the defaults are applied
            // below.
            m_nBitrateAudio = 2;
            m_nSampleAudio = 1;
            m_nOutSize = 0;
            m_nBitrateVideoDev = 0;
            m_nBitrateAudioDev = 2;
            m_nSampleAudioDev = 1;
            m_nOutSizeDev = 0;
            // Loaded from the user settings, and the View menu's resize item is checked to match.
            m_bResizeToFit = MViewWin.Properties.MViewSett.Default.ResizeToFit;
            toolstripViewResize.Checked = m_bResizeToFit;
            // fill in comboboxes
            m_Project = new CProject();

            // combo and drawing
            ReloadMasterCombo();
            // OwnerDrawFixed gives every item the same height and hands all item painting to
            // DrawCombo. Every combo below uses this same pair of settings.
            comboMaster.DrawMode = DrawMode.OwnerDrawFixed;
            comboMaster.DrawItem += this.DrawCombo;

            comboPlrStartVid.DrawMode = DrawMode.OwnerDrawFixed;
            comboPlrStartVid.DrawItem += this.DrawCombo;
            
            comboPreviewSpeed.DrawMode = DrawMode.OwnerDrawFixed;
            comboPreviewSpeed.DrawItem += this.DrawCombo;

            comboOutSize.DrawMode = DrawMode.OwnerDrawFixed;
            comboOutSize.DrawItem += this.DrawCombo;
            comboBitrateVid.DrawMode = DrawMode.OwnerDrawFixed;
            comboBitrateVid.DrawItem += this.DrawCombo;
            comboFramerate.DrawMode = DrawMode.OwnerDrawFixed;
            comboFramerate.DrawItem += this.DrawCombo;
            comboBitrateAudio.DrawMode = DrawMode.OwnerDrawFixed;
            comboBitrateAudio.DrawItem += this.DrawCombo;
            comboAudioSamplerate.DrawMode = DrawMode.OwnerDrawFixed;
            comboAudioSamplerate.DrawItem += this.DrawCombo;

            comboOutSizeDev.DrawMode = DrawMode.OwnerDrawFixed;
            comboOutSizeDev.DrawItem += this.DrawCombo;
            comboBitrateVidDev.DrawMode = DrawMode.OwnerDrawFixed;
            comboBitrateVidDev.DrawItem += this.DrawCombo;
            comboFramerateDev.DrawMode = DrawMode.OwnerDrawFixed;
            comboFramerateDev.DrawItem += this.DrawCombo;
            comboBitrateAudioDev.DrawMode = DrawMode.OwnerDrawFixed;
            comboBitrateAudioDev.DrawItem += this.DrawCombo;
            comboAudioSamplerateDev.DrawMode = DrawMode.OwnerDrawFixed;
            comboAudioSamplerateDev.DrawItem += this.DrawCombo;

            // All ten output combos share one handler, so that handler must use the sender to tell
            // desktop settings from device settings.
            comboOutSize.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboBitrateVid.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboBitrateAudio.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboAudioSamplerate.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            // TextUpdate fires on each keystroke in the editable frame-rate combo, so typed values
            // reach the shared handler as well as picked ones. LostFocus gets its own handler,
            // ComboFramerate_LostFocus.
            comboFramerate.TextUpdate += this.comboOutSelectionChangeCommited;
            comboFramerate.LostFocus += this.ComboFramerate_LostFocus;
            comboFramerate.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;

            comboOutSizeDev.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboBitrateVidDev.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboBitrateAudioDev.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboAudioSamplerateDev.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;
            comboFramerateDev.TextUpdate += this.comboOutSelectionChangeCommited;
            comboFramerateDev.LostFocus += this.ComboFramerate_LostFocus;
            comboFramerateDev.SelectionChangeCommitted += this.comboOutSelectionChangeCommited;

            // hands on question buttons
            btnInfoOutSize.Text = "";
            btnInfoOutSize.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoOutSize.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoOutSize.Click += this.BtnInfoOutSize_Click;
            btnInfoBitrateVid.Text = "";
            btnInfoBitrateVid.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoBitrateVid.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoBitrateVid.Click += this.BtnInfoBitrateVid_Click;
            btnInfoFramerateVid.Text = "";
            btnInfoFramerateVid.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoFramerateVid.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoFramerateVid.Click += this.BtnInfoFramerateVid_Click;
            btnInfoOutSizeDev.Text = "";
            btnInfoOutSizeDev.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoOutSizeDev.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoOutSizeDev.Click += this.BtnInfoOutSizeDev_Click;
            btnInfoBitrateVidDev.Text = "";
            btnInfoBitrateVidDev.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoBitrateVidDev.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoBitrateVidDev.Click += this.BtnInfoBitrateVidDev_Click;
            btnInfoFramerateDev.Text = "";
            btnInfoFramerateDev.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoFramerateDev.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoFramerateDev.Click += this.BtnInfoFramerateDev_Click;
            btnInfoStill.Text = "";
            btnInfoStill.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoStill.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoStill.Click += this.BtnInfoStillImg_Click;
            btnInfoBgImg.Text = "";
            btnInfoBgImg.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoBgImg.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoBgImg.Click += this.BtnInfoBgImg_Click;
            btnInfoBannerImg.Text = "";
            btnInfoBannerImg.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoBannerImg.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoBannerImg.Click += this.BtnInfoBannerImg_Click;
            btnInfoBannerText.Text = "";
            btnInfoBannerText.BackgroundImage = MViewWin.Properties.Resources.quest_16;
            btnInfoBannerText.BackgroundImageLayout = ImageLayout.Zoom;
            btnInfoBannerText.Click += this.BtnInfoBannerText_Click;

            // drawing
            btnExit.Paint += new PaintEventHandler(this.PaintBtn);
            btnBannerText.Paint += new PaintEventHandler(this.PaintBtn);
            btnBrowserBannerImg.Paint += new PaintEventHandler(this.PaintBtn);
            btnBrowsePageImg.Paint += new PaintEventHandler(this.PaintBtn);
            btnBrowseStill.Paint += new PaintEventHandler(this.PaintBtn);
            // The director buttons and btnStartDirInfo get only the border painting, not PaintBtn.
            btnDirectorEdit.Paint += this.PaintBorder;
            btnDirectorDelete.Paint += this.PaintBorder;
            btnDirectorInsert.Paint += this.PaintBorder;
            btnDirectorClear.Paint += this.PaintBorder;
            btnStartDirInfo.Paint += this.PaintBorder;
            btnBrowsePageImg.Paint += this.PaintBorder;
            btnBannerText.Paint += this.PaintBorder;
            btnBrowserBannerImg.Paint += this.PaintBorder;
            btnBrowseStill.Paint += this.PaintBorder;

            

            // sync start edit
            btnEditSyncStart1.Click += OnBtnEditSync;
            btnEditSyncStart2.Click += OnBtnEditSync;
            btnEditSyncStart3.Click += OnBtnEditSync;
            btnEditSyncStart4.Click += OnBtnEditSync;
            btnEditSyncStart5.Click += OnBtnEditSync;
            btnEditSyncStart6.Click += OnBtnEditSync;
            btnEditSyncStart7.Click += OnBtnEditSync;
            btnEditSyncStart8.Click += OnBtnEditSync;
            btnEditSyncStart9.Click += OnBtnEditSync;
            

            // Both controls get handlers for enable and disable changes, in addition to the
            // EnabledChanged behaviour built into Windows Forms.
            listDir.EnabledChanged += this.ListDir_EnabledChanged;
            progTask.EnabledChanged += this.ProgTask_EnabledChanged;

            // UI settings
            m_nWidthCtrl = (pMain.Width) / 3 - (9);
            m_nHeightCtrl = (pMain.Height) / 3 - (9);
            m_clrDisabled = Color.FromArgb(128, 128, 128);
            // Called before the combos are filled and the defaults applied.
            EnableControls(false);
            // filling combo
            foreach (string strKey in CVideoSizes.GetSizes())
            {
                comboOutSize.Items.Add(strKey);
            }
            foreach (string strKey in CVideoBitrate.GetBitrates())
            {
                comboBitrateVid.Items.Add(strKey);
            }
            foreach (string strKey in CAudioBitrate.GetBitrates())
            {
                comboBitrateAudio.Items.Add(strKey);
            }
            foreach (string strKey in CAudioSamplerate.GetSamplerates())
            {
                comboAudioSamplerate.Items.Add(strKey);
            }
            foreach (string strKey in CFrameRates.GetFramerates())
            {
                comboFramerate.Items.Add(strKey);
            }

            // Caps the device size list. The counter goes up after each add, and the loop stops
            // once i reaches 9, so at most the first nine sizes are added.
            int i = 0;
            foreach (string strKey in CVideoSizes.GetSizes())
            {
                comboOutSizeDev.Items.Add(strKey);
                i++;
                if(8 < i)
                    break;
            }
            // Except for sizes, the device combos receive the full lists, just like the desktop
            // combos.
            foreach (string strKey in CVideoBitrate.GetBitrates())
            {
                comboBitrateVidDev.Items.Add(strKey);
            }
            foreach (string strKey in CAudioBitrate.GetBitrates())
            {
                comboBitrateAudioDev.Items.Add(strKey);
            }
            foreach (string strKey in CAudioSamplerate.GetSamplerates())
            {
                comboAudioSamplerateDev.Items.Add(strKey);
            }
            foreach (string strKey in CFrameRates.GetFramerates())
            {
                comboFramerateDev.Items.Add(strKey);
            }

            // default settings
            comboOutSize.SelectedIndex = m_nOutSize;
            comboBitrateVid.SelectedIndex = m_nBitrateVideo;
            comboBitrateAudio.SelectedIndex = m_nBitrateAudio;
            comboAudioSamplerate.SelectedIndex = m_nSampleAudio;
            comboOutSizeDev.SelectedIndex = m_nOutSizeDev;
            comboBitrateVidDev.SelectedIndex = m_nBitrateVideoDev;
            comboBitrateAudioDev.SelectedIndex = m_nBitrateAudioDev;
            comboAudioSamplerateDev.SelectedIndex = m_nSampleAudioDev;
            // Device output starts switched on.
            chkOutputDev.Checked = true;

            // group border color
            grpOutputDesktop.ForeColor = Color.FromArgb(220, 220, 220);
            grpOutputDev.ForeColor = Color.FromArgb(220, 220, 220);

            try
            {
                // check for project file on start 
                string[] commandLineArgs = Environment.GetCommandLineArgs();
                foreach (var strProjectFile in commandLineArgs)
                {
                    // Matches ".svp" anywhere in the argument with a case-sensitive search, then
                    // stops at the first match. The file is only recorded here and not opened.
                    if (strProjectFile.IndexOf(".svp") > -1)
                    {
                        m_strOpenProjectFile = strProjectFile;
                        m_bOpenProjectFile = true;
                        break;
                    }
                }
            }
            catch (Exception)
            { 
                // If the scan throws, the project is cleared and replaced with a new empty one, so
                // the form still opens with a usable project.
                m_Project.Clear();
                m_Project = new CProject();
            }
        }

        #endregion

    }
}
