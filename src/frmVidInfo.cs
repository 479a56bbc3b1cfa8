/*
 * Read-only dialog showing a video's file details: the constructor stores a CFormat built from the
 * passed one, and the Load handler fills each text box from it, using MiscFunctions helpers to
 * format size, dimensions, duration and bitrates.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmVidInfo : Form
    {
        public CFormat m_Format;

        public frmVidInfo(CFormat fmt)
        {
            InitializeComponent();
            m_Format = new CFormat(fmt);
        }

        private void frmVidInfo_Load(object sender, EventArgs e)
        {
            // Shows only the file name here; the full path goes into the path box below.
            txtName.Text = Path.GetFileName(m_Format.strFile);
            txtFileSize.Text = MiscFunctions.SizeToStr(m_Format.nSize);
            txtVidSize.Text = MiscFunctions.GetVideoSize(m_Format.nWidth, m_Format.nHeight);
            txtLength.Text = MiscFunctions.GetTimesStr(m_Format.nDuration);
            txtVidCodec.Text = m_Format.strCodecVideo;
            txtAudioCodec.Text = m_Format.strCodecAudio;
            txtFrameRate.Text = m_Format.dFrameRate.ToString();
            txtVidBitrate.Text = MiscFunctions.GetBitrateStr(m_Format.nBitrateVideo);
            txtAudioBitrate.Text = MiscFunctions.GetBitrateStr(m_Format.nBitrateAudio);
            txtFilePath.Text = m_Format.strFile;
        }
    }
}
