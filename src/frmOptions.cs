/*
 * A modal options dialog that keeps default encoding settings in public properties. The caller
 * sets the properties before showing it, the Load handler copies them into the controls, and Save
 * copies the controls back so the caller can read them after an OK result. Most integer properties
 * are positions in the string lists returned by CVideoBitrate, CAudioBitrate, CAudioSamplerate and
 * CVideoSizes, or in the fixed encoder and preprocess lists. NumVideos and StillSeconds are plain
 * numbers. Reset defaults writes the constructor's values into both the properties and the
 * controls.
 */
using System;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Holds the count itself, not a list position; Load looks it up among the items 2 to 16.
        /// </summary>
        public int NumVideos { get; set; }
        public int VideoBitrate { get; set; }
        public int AudioBitrate { get; set; }
        public int AudioSamplerate { get; set; }
        public int StillSeconds { get; set; }
        public int VideoSize { get; set; }
        public bool RandomDir { get; set; }
        public bool MedQResize { get; set; }
        public int PreprocessSpeed { get; set; }
        public bool AdvancedVidOptions { get; set; }
        public int EncoderVideo { get; set; }
        public bool OutputDuration { get; set; }


        public frmOptions()
        {
            InitializeComponent();
            // These defaults are repeated in btnResetDefaults_Click, so a change here must be made
            // there too.
            this.NumVideos = 9;
            this.VideoBitrate = 4;
            this.AudioBitrate = 2;
            this.AudioSamplerate = 1;
            this.StillSeconds = 1;
            this.VideoSize = 5;
            this.RandomDir = false;
            this.MedQResize = false;
            this.PreprocessSpeed = 0;
            this.AdvancedVidOptions = false;
            this.EncoderVideo = 0;
            this.OutputDuration = false;
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            // Adds the boxed integers 2 through 16. IndexOf then matches by value, so 9 gives
            // index 7, and a count outside the range gives -1, which leaves nothing selected.
            for (int i = 2; i < 17; i++)
            {
                this.comboVideos.Items.Add(i);
            }
            this.comboVideos.SelectedIndex = this.comboVideos.Items.IndexOf(this.NumVideos);
            
            foreach (string s in CVideoBitrate.GetBitrates())
                {
                    this.comboBitrateVid.Items.Add(s);
                }
            
            foreach (string s in CAudioBitrate.GetBitrates())
            {
                this.comboBitrateAudio.Items.Add(s);
            }

            foreach (string s in CAudioSamplerate.GetSamplerates())
            {
                this.comboAudioSamplerate.Items.Add(s);
            }

            foreach (string s in CVideoSizes.GetSizes())
            {
                this.comboOutSize.Items.Add(s);
            }

            // ADV
            this.comboEncoder.Items.Add("h264");
            this.comboEncoder.Items.Add("h265");

            this.comboPreprocess.Items.Add("Regular");
            this.comboPreprocess.Items.Add("Fast");

            // These assignments must follow the Add calls above, because setting an index before a
            // list is filled throws ArgumentOutOfRangeException.
            this.comboBitrateVid.SelectedIndex = this.VideoBitrate;
            this.comboBitrateAudio.SelectedIndex = this.AudioBitrate;
            this.comboAudioSamplerate.SelectedIndex = this.AudioSamplerate;
            this.txtStillTime.Text = this.StillSeconds.ToString();
            this.comboOutSize.SelectedIndex = this.VideoSize;
            this.chkRndDir.Checked = this.RandomDir;
            this.chkMedQResize.Checked = this.MedQResize;
            this.comboPreprocess.SelectedIndex = this.PreprocessSpeed;
            this.chkAdvVideoOpt.Checked = this.AdvancedVidOptions;
            this.comboEncoder.SelectedIndex = this.EncoderVideo;
            this.chkOutDuration.Checked = this.OutputDuration;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // comboVideos is editable (MaxLength 2), so its text is parsed rather than its index
            // read. NumVideos changes only on a successful parse.
            if (int.TryParse(this.comboVideos.Text, out int num))
            {
               this.NumVideos = num;
            }

            // A list position is stored as it stands, so it only keeps its meaning while the list
            // order stays the same.
            this.VideoBitrate = this.comboBitrateVid.SelectedIndex;
            this.AudioBitrate = this.comboBitrateAudio.SelectedIndex;
            this.AudioSamplerate = this.comboAudioSamplerate.SelectedIndex;

            // If the text is not a whole number, StillSeconds keeps its previous value.
            if (int.TryParse(this.txtStillTime.Text, out int time))
            {
                this.StillSeconds = time;
            }
            this.VideoSize = this.comboOutSize.SelectedIndex;
            this.RandomDir = this.chkRndDir.Checked;
            this.MedQResize = this.chkMedQResize.Checked;
            this.PreprocessSpeed = this.comboPreprocess.SelectedIndex;
            this.AdvancedVidOptions = this.chkAdvVideoOpt.Checked;
            this.EncoderVideo = this.comboEncoder.SelectedIndex;
            this.OutputDuration = this.chkOutDuration.Checked;

            // Ends the modal dialog with OK so the caller knows the properties hold the edited
            // values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Changes the properties at once, so they stay reset even if the dialog is then cancelled.
        /// </summary>
        private void btnResetDefaults_Click(object sender, EventArgs e)
        {
            this.NumVideos = 9;
            this.VideoBitrate = 4;
            this.AudioBitrate = 2;
            this.AudioSamplerate = 1;
            this.StillSeconds = 1;
            this.VideoSize = 5;
            this.RandomDir = false;
            this.MedQResize = false;
            this.PreprocessSpeed = 0;
            this.AdvancedVidOptions = false;
            this.EncoderVideo = 0;
            this.OutputDuration = false;

            // With the default of 9 this selects index 7, the item 9.
            this.comboVideos.SelectedIndex = this.comboVideos.Items.IndexOf(this.NumVideos);
            this.comboBitrateVid.SelectedIndex = this.VideoBitrate;
            this.comboBitrateAudio.SelectedIndex = this.AudioBitrate;
            this.comboAudioSamplerate.SelectedIndex = this.AudioSamplerate;
            this.txtStillTime.Text = this.StillSeconds.ToString();
            this.comboOutSize.SelectedIndex = this.VideoSize;
            // Literal values are used here, but they equal the defaults just assigned to the
            // properties.
            this.chkRndDir.Checked = false;
            this.chkMedQResize.Checked = false;
            this.comboPreprocess.SelectedIndex = 0;
            this.chkAdvVideoOpt.Checked = false;
            this.comboEncoder.SelectedIndex = 0;
            this.chkOutDuration.Checked = false;

        }

    }
}
