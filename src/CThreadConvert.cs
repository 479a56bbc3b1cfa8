/*
 * Runs one ffmpeg conversion of a source file on a background thread and reports its progress to
 * the main form. The constructor captures the source format, the output directory and the file
 * names. Start launches ConvertInputFile on a background thread and then, on the caller's thread,
 * extracts an optional still image with a separate ffmpeg run. Start, still, progress, finish,
 * cancel and error events all reach the form through m_Parent.Invoke, tagged with the format ID.
 * Close only clears m_bRunning, which the ffmpeg output handlers and the post-exit check read to
 * kill the process and discard its output.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace MViewWin
{
    //////////////////////////////////////////////////////////
    /// <summary>CThreadConvert</summary>
    //
    public class CThreadConvert 
    {
        /// <summary>
        /// Cancellation flag shared by the worker thread, the ffmpeg output callbacks and Close.
        /// The worker sets it true when it starts; Close, an exception or the end of the worker
        /// sets it false.
        /// </summary>
        bool m_bRunning;
        frmMain m_Parent;
        int m_nFmtID;
        /// <summary>
        /// Expected total frame count from the source format, used as the denominator when ffmpeg's
        /// frame counter is turned into a percentage.
        /// </summary>
        int m_nFrames;
        string m_strFile;
        /// <summary>
        /// Output directory prefix. File names are appended by plain string concatenation, so it
        /// must already end in a path separator.
        /// </summary>
        string m_strDir;
        string m_strFileOut;
        string m_strStill;
        private Thread m_Thread;
        /// <summary>
        /// Offset in milliseconds at which the still is taken, passed to ffmpeg as -ss.
        /// </summary>
        long m_nStillTime;

        private CFormat m_fmt;




        /// <summary>
        /// The format's duration and frame count captured here are used later for the still-time
        /// check, progress percentages and the fallback in GetDuration.
        /// </summary>
        public CThreadConvert(frmMain frm, CFormat fmt, string strFile, string strDir, string strFileOut, string strStill, long nStillTime = 0)
        {
            m_fmt = fmt;
            m_Parent = frm;
            m_bRunning = false;
            m_nFmtID = fmt.nID;
            m_nFrames = (int)fmt.nFrames;
            m_strDir = strDir;
            m_strFileOut = strFileOut;
            m_strFile = strFile;
            m_strStill = strStill;
            // With a 5000 ms duration, a still time of 4950 gives 5050 >= 5000 and is reset to 0
            // below, while 4800 is kept.
            m_nStillTime = nStillTime;

            // Take the still at the start when the time is too close to the end
            if (m_nStillTime + 100 >= m_fmt.nDuration) m_nStillTime = 0;
        }


        //////////////////////////////////////////////////////////
        /// <summary>GetFmtID</summary>
        /// Returbn format ID
        public int GetFmtID()
        {
            return m_nFmtID;
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetDuration</summary>
        /// Return movie duration
        public long GetDuration()
        {
            // Reads the duration of the produced output file with MediaInfo; if that throws, the
            // source format's duration is returned instead.
            try
            {
                CFormat fmt = new CFormat();
                MediaInfo.MediaInfo info = new MediaInfo.MediaInfo();
                info.Open(m_strDir + m_strFileOut);
                MiscFunctions.PopulateFormat(ref fmt, info);
                info.Close();
                return fmt.nDuration;
            }
            catch (Exception)
            {
            }
            return m_fmt.nDuration;
        }

        //////////////////////////////////////////////////////////
        /// <summary>Close</summary>
        /// Encoding is finished
        public void Close()
        {
            m_bRunning = false;
        }

        //////////////////////////////////////////////////////////
        /// <summary> Start </summary>
        /// Create a thread to run encode in
        public void Start()
        {
            // The worker is a background thread so it does not keep the process alive when the
            // application exits.
            m_Thread = new Thread(ConvertInputFile);
            m_Thread.IsBackground = true;
            m_Thread.Start();
            // The still is extracted synchronously on the calling thread, so Start returns only
            // after that ffmpeg run has finished, while the conversion runs in parallel.
            if (!string.IsNullOrWhiteSpace(m_strStill)) CreateStill();
        }

        //////////////////////////////////////////////////////////
        /// <summary>CreateStill</summary>
        /// Fuction to create a still
        private void CreateStill()
        {
            Process process = new Process();
            // -ss before -i seeks the input to the still time in milliseconds, and -vframes 1
            // writes a single frame to the directory plus the still name.
            string args = String.Format("-ss {0}ms -i \"{1}\" -vframes 1 \"{2}{3}\"", m_nStillTime, m_strFile, m_strDir, m_strStill);
            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg.exe", args);
            psi.RedirectStandardError = false;
            psi.RedirectStandardOutput = false;
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            process.StartInfo = psi;
            process.Start();
            process.WaitForExit();
            process.Dispose();

            // The form is notified only when ffmpeg actually produced the image file; a failed
            // extraction sends no message.
            if (System.IO.File.Exists(m_strDir + m_strStill))
            {
                m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.STILL, 0);
            }
        }
        //////////////////////////////////////////////////////////
        /// <summary>ConvertInputFile</summary>
        //
        private void ConvertInputFile()
        {
            Process proc = null;
            m_bRunning = true;
            // START is sent before ffmpeg is launched; Invoke blocks this thread until the form
            // has handled the message.
            m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.START, 0);
            Thread.Sleep(1000); // 1 second
            try
            {
                proc = new Process();
                // Video sources are re-encoded to H.264 with AAC audio at a 350k average and 500k
                // peak bitrate. They are scaled to 270 pixels high, with the width chosen to keep
                // the aspect ratio.
                string args = String.Format("-hwaccel auto -i \"{0}\" -c:v libx264 -c:a aac -b:v 350k -maxrate 500k -bufsize 5M -vf scale=-1:270 \"{1}{2}\"", m_strFile, m_strDir, m_strFileOut);
                if(!m_fmt.bVideo) // Use audio options
                {
                    // Audio-only sources drop any video stream with -vn and encode the audio to
                    // AAC.
                    args = String.Format("-i \"{0}\" -c:a aac -vn \"{1}{2}\"", m_strFile, m_strDir, m_strFileOut);
                }
                ProcessStartInfo psi = new ProcessStartInfo("ffmpeg.exe", args);
                // Both streams are redirected and read asynchronously below. ffmpeg writes its
                // frame= progress lines to standard error, and draining both pipes keeps it from
                // blocking on a full buffer.
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                proc.StartInfo = psi;

                proc.OutputDataReceived += (sender, e) =>
                {
                    // Cancellation takes effect here: once Close has cleared m_bRunning, the next
                    // line ffmpeg prints kills the process, which lets WaitForExit below return.
                    if (!m_bRunning && !proc.HasExited) proc.Kill();
                    if (e.Data != null) ProcessMsg(e.Data);
                };

                proc.ErrorDataReceived += (sender, e) =>
                {
                    if (!m_bRunning && !proc.HasExited) proc.Kill();
                    if (e.Data != null) ProcessMsg(e.Data);
                };



                Thread.Sleep(500);
                proc.Start();

                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();

                proc.WaitForExit();

                // m_bRunning is still true only when Close was not called. Otherwise the partial
                // output file and the still are removed, and CANCELED is reported instead of
                // FINISHED.
                if (!m_bRunning)
                {
                    if (!proc.HasExited) proc.Kill();
                    Thread.Sleep(1000);
                    // Delete the file
                    MiscFunctions.ThreadDelete(m_strDir + m_strFileOut);
                    // ThreadDelete retries each deletion on the thread pool. The returned tasks
                    // are not awaited, so CANCELED can be sent before the files are gone.
                    MiscFunctions.ThreadDelete(m_strDir + m_strStill);
                    m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.CANCELED, 0);
                }
                else
                {
                    // Wait before finish, to mekae sure the file is write complete.
                    Thread.Sleep(1000);
                    m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.FINISHED, 0);
                }
                if (proc != null) proc.Dispose();
            }
            catch (Exception)
            {
                // Any exception, including a failure to start ffmpeg, reports ERROR after
                // disposing the process and clearing the running flag.
                if (proc != null) proc.Dispose();
                m_bRunning = false;
                m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.ERROR, 0);
            }
            m_bRunning = false;
        }

        /// <summary>
        /// Only lines containing frame= are treated as progress. The number after it, past any
        /// padding spaces and up to the next space, is read as the frame count and divided by
        /// m_nFrames. For "frame=  250 fps=30" with m_nFrames at 1000, this gives 250 and a
        /// PROGRESS value of 25.
        /// </summary>
        private void ProcessMsg(string str)
        {
            if (str.Contains("frame="))
            {
                int nLength = str.Length;
                int nPos = str.IndexOf("frame=");
                nPos += 6;
                while (nPos < nLength && str[nPos] == ' ') ++nPos;
                string strCount = "";
                while (nPos < nLength && str[nPos] != ' ') strCount += str[nPos++];
                // Lines whose counter is not a whole number are ignored.
                if (!long.TryParse(strCount, out long nCount)) return;
                nCount = (int)(((float)nCount / m_nFrames) * 100.0);
                m_Parent.Invoke(m_Parent.convMessage, m_nFmtID, MSGCONVERT.PROGRESS, (int)nCount);
            }
        }
    }
}
