using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace MViewWin
{
    //////////////////////////////////////////////////////////
    /// <summary>CThreadWorker</summary>
    /// Encodes all inputs into one grid video (the player's composite video) with ffmpeg, in a
    /// background thread; type 0 is for computers and tablets, type 1 for smartphones.
    public class CThreadWorker
    {
        frmMain m_Parent;
        List<CFormat> m_listInputs;
        string m_strOutputDir;
        string m_strOutputFile;
        int m_nMaster;
        long m_nFrames;
        int m_nBitrateVideo;
        int m_nBitrateAudio;
        int m_nSamplerate;
        int m_nSize;
        string m_strFramerate;
        int m_nType;
        long m_nStart;
        long m_nEnd;
        bool m_bRunning;
        bool m_bFinished;
        bool m_bCancel;
        bool m_bExit;
        private Thread m_Thread;
        private Process m_proc;

        public CThreadWorker(frmMain frm)
        {
            m_Parent = frm;
            m_listInputs = new List<CFormat>();
            m_strOutputDir = string.Empty;
            m_strOutputFile = string.Empty;
            m_strFramerate = "Auto";
            Clear();
        }

        //////////////////////////////////////////////////////////
        /// <summary>Clear</summary>
        /// Forget the inputs and the state of the last run
        public void Clear()
        {
            m_listInputs.Clear();
            m_nMaster = -1;
            m_nStart = 0;
            m_nEnd = 0;
            m_bFinished = false;
        }

        public void Add(CFormat input, bool bMaster)
        {
            if (bMaster) m_nMaster = m_listInputs.Count;
            m_listInputs.Add(new CFormat(input));
        }

        public void SetOutputDir(string strDir) { m_strOutputDir = strDir; }

        public void SetOutputFile(string strFile) { m_strOutputFile = strFile; }

        public string GetOutFile() { return m_strOutputDir + m_strOutputFile; }

        public void SetMaster(int nMaster) { m_nMaster = nMaster; }

        public void SetFrames(long nFrames) { m_nFrames = nFrames; }

        //////////////////////////////////////////////////////////
        /// <summary>SetRates</summary>
        /// Combo indexes of video bitrate, audio bitrate, sample rate and size; frame rate as text
        public void SetRates(int nBitrateVideo, int nBitrateAudio, int nSamplerate, int nSize, string strFramerate)
        {
            m_nBitrateVideo = nBitrateVideo;
            m_nBitrateAudio = nBitrateAudio;
            m_nSamplerate = nSamplerate;
            m_nSize = nSize;
            m_strFramerate = strFramerate;
        }

        public void SetType(int nType) { m_nType = nType; }

        public void SetStartEnd(long nStart, long nEnd)
        {
            m_nStart = nStart;
            m_nEnd = nEnd;
        }

        public void SetFinished(bool bFinished) { m_bFinished = bFinished; }

        public bool IsRunning() { return m_bRunning; }

        public bool IsFinished() { return m_bFinished; }

        //////////////////////////////////////////////////////////
        /// <summary> Start </summary>
        /// Create a thread to run the encode in
        public void Start()
        {
            m_bFinished = false;
            m_bCancel = false;
            m_bExit = false;
            m_bRunning = true;
            m_Thread = new Thread(Encode);
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        public void Close()
        {
            Close(false);
        }

        //////////////////////////////////////////////////////////
        /// <summary>Close</summary>
        /// Stop the encode; bExit: the window is closing, tell it nothing
        public void Close(bool bExit)
        {
            if (!m_bRunning) return;
            m_bExit = bExit;
            m_bCancel = true;
            try
            {
                if (m_proc != null && !m_proc.HasExited) m_proc.Kill();
            }
            catch (Exception)
            {
            }
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetArgs</summary>
        /// ffmpeg arguments: every input cut to its own start and end, scaled into a cell of a
        /// square grid (2x2 up to four inputs, 3x3 above), the master's audio only
        private string GetArgs()
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            int nInputs = m_listInputs.Count;
            int nSide = nInputs > 4 ? 3 : 2;
            int nWidth = m_nType == 0 ? CVideoSizes.GetSize(m_nSize) : CVideoSizes.GetSizeDev(m_nSize);
            int nHeight = m_nType == 0 ? CVideoSizes.GetSizeHeight(m_nSize) : nWidth * 9 / 16;

            double dFramerate;
            if (!double.TryParse(m_strFramerate, NumberStyles.Float, ci, out dFramerate))
                dFramerate = m_listInputs[0].dFrameRate;
            if (dFramerate <= 0) dFramerate = 30;

            string strBitrate = CVideoBitrate.GetBitrate(m_nBitrateVideo);
            if (strBitrate == "Auto")
                strBitrate = CVideoBitrate.GetBitrateAuto(nWidth * nHeight, nInputs, dFramerate, 0.1, m_nType == 0 ? 15000 : 10000);

            StringBuilder sbArgs = new StringBuilder("-y");
            StringBuilder sbFilter = new StringBuilder();
            sbFilter.AppendFormat(ci, "color=c=black:s={0}x{1}:r={2}[g0];", nWidth * nSide, nHeight * nSide, dFramerate);
            long nLongest = 0;
            for (int k = 0; k < nInputs; k++)
            {
                CFormat fmt = m_listInputs[k];
                long nDuration = (fmt.nEndTime > 0 ? fmt.nEndTime : fmt.nDuration) - fmt.nStartTime;
                nLongest = Math.Max(nLongest, nDuration);
                sbArgs.AppendFormat(ci, " -ss {0} -t {1} -i \"{2}\"", fmt.nStartTime / 1000.0, nDuration / 1000.0, fmt.strFile);
                string strCell = fmt.bVideo ? string.Format("[{0}:v]", k) : string.Format(ci, "color=c=black:d={0},", nDuration / 1000.0);
                sbFilter.AppendFormat(ci, "{0}scale={1}:{2}:force_original_aspect_ratio=decrease,pad={1}:{2}:(ow-iw)/2:(oh-ih)/2,setsar=1,fps={3}[v{4}];",
                    strCell, nWidth, nHeight, dFramerate, k);
                sbFilter.AppendFormat("[g{0}][v{0}]overlay={1}:{2}:eof_action=pass[g{3}];", k, (k % nSide) * nWidth, (k / nSide) * nHeight, k + 1);
            }
            sbFilter.AppendFormat("[g{0}]format=yuv420p[out]", nInputs);

            sbArgs.AppendFormat(" -filter_complex \"{0}\" -map \"[out]\"", sbFilter);
            if (m_nMaster >= 0 && m_nMaster < nInputs)
                sbArgs.AppendFormat(" -map {0}:a? -c:a aac -b:a {1} -ar {2}", m_nMaster, CAudioBitrate.GetBitrateAudio(m_nBitrateAudio), CAudioSamplerate.GetSampleAudio(m_nSamplerate));
            if (m_nStart > 0) sbArgs.AppendFormat(ci, " -ss {0}", m_nStart / 1000.0);
            if (m_nEnd > m_nStart) nLongest = Math.Min(nLongest, m_nEnd);
            sbArgs.AppendFormat(ci, " -t {0} -c:v libx264 -b:v {1} -movflags +faststart \"{2}\"", nLongest / 1000.0, strBitrate, GetOutFile());
            return sbArgs.ToString();
        }

        //////////////////////////////////////////////////////////
        /// <summary>Encode</summary>
        /// Thread function: run ffmpeg, report progress, tell the form how it ended
        private void Encode()
        {
            bool bDone = false;
            try
            {
                m_proc = new Process();
                ProcessStartInfo psi = new ProcessStartInfo("ffmpeg.exe", GetArgs());
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                m_proc.StartInfo = psi;
                m_proc.OutputDataReceived += (sender, e) => ProcessMsg(e.Data);
                m_proc.ErrorDataReceived += (sender, e) => ProcessMsg(e.Data);
                m_proc.Start();
                m_proc.BeginOutputReadLine();
                m_proc.BeginErrorReadLine();
                if (m_bCancel) m_proc.Kill();
                m_proc.WaitForExit();
                bDone = !m_bCancel;
                // A failed encode leaves no file, so the form reports the failure
                if (m_bCancel || m_proc.ExitCode != 0)
                    MiscFunctions.DeleteFile(GetOutFile());
                m_proc.Dispose();
            }
            catch (Exception)
            {
                bDone = !m_bCancel;
            }
            m_proc = null;

            // CancelProcessing waits on a cancelled encoder, so it is finished before the form is
            // told; a done one is marked on the form's thread, so only the last of the two to end
            // finds both finished and shows the result once.
            m_bRunning = false;
            if (m_bCancel) m_bFinished = true;
            if (m_bExit) return;
            try
            {
                m_Parent.Invoke(new Action(() => { m_bFinished = true; m_Parent.workerFinished(bDone, m_nType); }));
            }
            catch (Exception)
            {
            }
        }

        private void ProcessMsg(string str)
        {
            if (str == null || m_bCancel) return;
            Match m = Regex.Match(str, @"frame=\s*(\d+)");
            if (!m.Success) return;
            // BeginInvoke: the output readers must not wait on a form that waits on this worker
            try
            {
                m_Parent.BeginInvoke(m_Parent.statusProcessing, long.Parse(m.Groups[1].Value), m_nFrames, m_strOutputFile);
            }
            catch (Exception)
            {
            }
        }
    }
}
