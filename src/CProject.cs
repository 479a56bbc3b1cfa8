/*
 * Holds one project's settings (name, image files, banner text, two sets of encoding settings, a
 * list of input videos and a list of long/int pairs), writes them to a text file of "TAG:value"
 * lines plus bracketed sections, and reads them back. Load checks the file, calls Clear, reads the
 * text, opens fsLock on the file and hands the text to Read, which fills the fields. Save turns
 * the fields into text with ConvertToString, writes the file and reopens fsLock. The folder
 * helpers all work from the directory of strFilename and fall back to the desktop or an empty
 * string when there is none.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace MViewWin
{
    public class CProject
    {
        /// <summary>
        /// Written as the first line of every saved file; Read never reads it back.
        /// </summary>
        const int VER = 1;

        public int nID;
        public string strName;
        public string strLogoFilename;
        public string strPageBack;
        public string strBanner;
        public string strStill;
        public string strBannerText;
        /// <summary>
        /// Default 1 here and in Clear; Read has no fallback, so a file without STARTVID fails to
        /// load.
        /// </summary>
        public int nStartVideo;
        public int nMaster;
        public long nDuration;

        /// <summary>
        /// Written with the tags BITRATEVIDEO, BITRATEAUDIO, SAMPLERATEAUDIO, OUTSIZE and
        /// FRAMERATE; missing tags fall back to the same defaults the constructor sets.
        /// </summary>
        public int nBitrateVideo;
        public int nBitrateAudio;
        public int nAudioSamplerate;
        public int nOutSize;
        public string strFramerate;

        /// <summary>
        /// The same five settings again under tags ending in DEV, with the same defaults and
        /// fallbacks.
        /// </summary>
        public int nBitrateVideoDev;
        public int nBitrateAudioDev;
        public int nAudioSamplerateDev;
        public int nOutSizeDev;
        public string strFramerateDev;

        /// <summary>
        /// Defaults to 1 here and in Clear, but Read sets it to 0 when the ENABLEDEV tag is missing
        /// or blank.
        /// </summary>
        public int nEnableDev;


        /// <summary>
        /// Each entry is saved as one pipe-separated line in the [VIDEOS] section, so a file name
        /// containing '|' shifts the columns when read back.
        /// </summary>
        public List<CFormat> listInputs;
        /// <summary>
        /// Saved as "key|value" lines in the [DIRECTOR] section, sorted by key; keys must be unique
        /// or the whole load fails.
        /// </summary>
        public List<KeyValuePair<long, int>> listDirector;

        /// <summary>
        /// Only SetDirty raises it, and only when a filename is set; Save, Read and Clear lower it.
        /// </summary>
        private bool bDirty;

        public string strFilename;
        /// <summary>
        /// True after construction, Clear, or Load of a blank file; set false by Save, by the copy
        /// constructor, and by Load once the text is non-blank.
        /// </summary>
        public bool bNew;

        /// <summary>
        /// Opened with read access and FileShare.Write while a project file is loaded or saved;
        /// Unlock, Clear and Save close it.
        /// </summary>
        public FileStream fsLock;

        public CProject()
        {
            DateTime time = DateTime.Now;
            // The date parts are not zero-padded, so different moments can give the same name,
            // e.g. month 1 day 11 and month 11 day 1 both contribute "111".
            strName = string.Format("SView{0}{1}{2}{3}{4}", time.Year, time.Month, time.Day, time.Hour, time.Minute);
            nID = 0;
            strLogoFilename = string.Empty;
            this.listDirector = new List<KeyValuePair<long, int>>();
            nStartVideo = 1;
            nMaster = 1;
            listInputs = new List<CFormat>();
            bDirty = false;
            strFilename = string.Empty;
            nDuration = 0;
            bNew = true;
            strPageBack = string.Empty;
            strBanner = string.Empty;
            strBannerText = string.Empty;
            strStill = string.Empty;
            if (fsLock != null) fsLock.Close();
            fsLock = null;

            nBitrateVideo = 0;
            // These defaults must match the fallbacks in Read, which uses 0, 2, 1, 0 and "Auto"
            // when a tag is absent.
            nBitrateAudio = 2;
            nAudioSamplerate = 1;
            nOutSize = 0;
            strFramerate = "Auto";

            nBitrateVideoDev = 0;
            nBitrateAudioDev = 2;
            nAudioSamplerateDev = 1;
            nOutSizeDev = 0;
            strFramerateDev = "Auto";

            nEnableDev = 1;
        }

        /// <summary>
        /// Restores the constructor's defaults but empties the existing lists instead of replacing
        /// them, and releases any file lock; Load calls it before Read so parsed entries are
        /// appended to empty lists.
        /// </summary>
        public void Clear()
        {
            DateTime time = DateTime.Now;
            strName = string.Format("SView{0}{1}{2}{3}{4}", time.Year, time.Month, time.Day, time.Hour, time.Minute);
            nID = 0;
            strLogoFilename = string.Empty;
            this.listDirector.Clear();
            nStartVideo = 1;
            nMaster = 1;
            listInputs.Clear();
            bDirty = false;
            strFilename = string.Empty;
            nDuration = 0;
            bNew = true;
            strPageBack = string.Empty;
            strBanner = string.Empty;
            strBannerText = string.Empty;
            strStill = string.Empty;
            if (fsLock != null) fsLock.Close();
            fsLock = null;

            nBitrateVideo = 0;
            nBitrateAudio = 2;
            nAudioSamplerate = 1;
            nOutSize = 0;
            strFramerate = "Auto";

            nBitrateVideoDev = 0;
            nBitrateAudioDev = 2;
            nAudioSamplerateDev = 1;
            nOutSizeDev = 0;
            strFramerateDev = "Auto";

            nEnableDev = 1;
        }

        /// <summary>
        /// Copies the lists into new List objects so adding or removing entries does not affect the
        /// source, and opens its own lock on the same file; FileStream throws when the source has
        /// no filename or the file does not exist.
        /// </summary>
        public CProject(CProject proj)
        {
            strName = new string(proj.strName);
            nID = proj.nID;
            strLogoFilename = new string(proj.strLogoFilename);
            listDirector = proj.listDirector.ToList<KeyValuePair<long, int>>();
            nStartVideo = proj.nStartVideo;
            nMaster = proj.nMaster;
            listInputs = proj.listInputs.ToList<CFormat>();
            bDirty = proj.bDirty;
            strFilename = new string(proj.strFilename);
            fsLock = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Write);
            nDuration = proj.nDuration;
            bNew = false;
            strPageBack = new string(proj.strPageBack);
            strBanner = new string(proj.strBanner);
            strBannerText = new string(proj.strBannerText);
            strStill = new string(proj.strStill);

            nBitrateVideo = proj.nBitrateVideo;
            nBitrateAudio = proj.nBitrateAudio;
            nAudioSamplerate = proj.nAudioSamplerate;
            nOutSize = proj.nOutSize;
            strFramerate = new string(proj.strFramerate);

            nBitrateVideoDev = proj.nBitrateVideoDev;
            nBitrateAudioDev = proj.nBitrateAudioDev;
            nAudioSamplerateDev = proj.nAudioSamplerateDev;
            nOutSizeDev = proj.nOutSizeDev;
            strFramerateDev = new string(proj.strFramerateDev);

            nEnableDev = proj.nEnableDev;
        }

        /// <summary>
        /// With no filename the desktop plus a backslash is returned; otherwise
        /// "&lt;dir&gt;\temp_&lt;name&gt;\" if that folder exists, else "&lt;dir&gt;\temp\" without
        /// checking it. Example: strFilename D:\work\a.prj and strName X give D:\work\temp_X\ when
        /// present, otherwise D:\work\temp\.
        /// </summary>
        public string GetTempFolder()
        {
            string strDir = string.IsNullOrEmpty(strFilename) ? null : Path.GetDirectoryName(strFilename);
            if (string.IsNullOrEmpty(strDir))
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\";
            }
            else
            {
                string temp = string.Format("{0}{2}temp_{1}{2}", strDir, strName, Path.DirectorySeparatorChar);
                if (!Directory.Exists(temp))
                {
                    temp = string.Format("{0}{1}temp{1}", strDir, Path.DirectorySeparatorChar);
                }
                return temp;
            }
        }

        /// <summary>
        /// Return values differ by case: the desktop path with no trailing separator when there is
        /// no filename, "&lt;dir&gt;\player\" when that subfolder exists, and an empty string when
        /// it does not.
        /// </summary>
        public string GetOutFolder()
        {
            string strDir = string.IsNullOrEmpty(strFilename) ? null : Path.GetDirectoryName(strFilename);
            if (string.IsNullOrEmpty(strDir))
            {
                strDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            else
            {
                // Adds a separator only when the directory lacks one, so "player" is joined as a
                // subfolder rather than glued onto the last folder name.
                if (!strDir.EndsWith(Path.DirectorySeparatorChar) && !strDir.EndsWith(Path.AltDirectorySeparatorChar)) strDir += Path.DirectorySeparatorChar.ToString();

                if (Directory.Exists(strDir + @"player"))
                {
                    strDir += @"player" + Path.DirectorySeparatorChar.ToString();
                }
                else
                {
                    strDir = string.Empty;
                }
            }
            return strDir;
        }

        /// <summary>
        /// Returns the project file's directory with a literal backslash appended, or an empty
        /// string when no filename is set.
        /// </summary>
        public string GetProjectFolder()
        {
            string strDir = string.IsNullOrEmpty(strFilename) ? null : Path.GetDirectoryName(strFilename);
            if (!string.IsNullOrEmpty(strDir))
            {
                return strDir + @"\";
            }
            return "";
        }

        /// <summary>
        /// Applies the same "player" subfolder test as GetOutFolder, so it is true exactly when
        /// GetOutFolder would return that subfolder.
        /// </summary>
        public bool OutFolderExists()
        {
            string strDir = string.IsNullOrEmpty(strFilename) ? null : Path.GetDirectoryName(strFilename);
            if (string.IsNullOrEmpty(strDir))
            {
                return false;
            }
            else
            {
                if (!strDir.EndsWith(Path.DirectorySeparatorChar) && !strDir.EndsWith(Path.AltDirectorySeparatorChar)) strDir += Path.DirectorySeparatorChar.ToString();

                if (!Directory.Exists(strDir + @"player"))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsDirty()
        {
            return this.bDirty;
        }

        /// <summary>
        /// A project without a filename never becomes dirty, so IsDirty stays false for unsaved new
        /// projects.
        /// </summary>
        public void SetDirty()
        {
            if (!string.IsNullOrWhiteSpace(strFilename)) bDirty = true;
        }

        //Return the string for the file
        private string ConvertToString()
        {
            // Newlines become [LF] and [CR] so the banner text stays on one line, since ReadVal
            // ends each value at the first CRLF; Read swaps them back.
            string strTmpBannerText = new string(strBannerText);
            if (!string.IsNullOrWhiteSpace(strBannerText))
            {
                strTmpBannerText = strBannerText.Replace("\n", "[LF]");
                strTmpBannerText = strTmpBannerText.Replace("\r", "[CR]");
            }

            // Any framerate that does not parse as a number, including "Auto" itself, is stored
            // back as "Auto", so saving also changes the fields; "25" is kept and "abc" becomes
            // "Auto".
            if(!double.TryParse(strFramerate, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                strFramerate = "Auto";
            if (!double.TryParse(strFramerateDev, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                strFramerateDev = "Auto";

            StringBuilder sb = new StringBuilder();
            // Every later entry starts with CRLF, so each tag line ends exactly where the next
            // begins and ReadVal can cut at that CRLF.
            sb.AppendFormat("VER:{0}", VER);
            sb.AppendFormat("\r\nID:{0}", nID);
            sb.AppendFormat("\r\nNAME:{0}", this.strName);
            sb.AppendFormat("\r\nLOGO:{0}", this.strLogoFilename);
            sb.AppendFormat("\r\nPAGEBG:{0}", this.strPageBack);
            sb.AppendFormat("\r\nSTILL:{0}", this.strStill);
            sb.AppendFormat("\r\nBANNERIMG:{0}", this.strBanner);
            sb.AppendFormat("\r\nSTARTVID:{0}", nStartVideo);
            sb.AppendFormat("\r\nMASTER:{0}", nMaster);
            sb.AppendFormat("\r\nDURATION:{0}", nDuration);
            sb.AppendFormat("\r\nBANNERTEXT:{0}", strTmpBannerText);

            sb.AppendFormat("\r\nBITRATEVIDEO:{0}", nBitrateVideo);
            sb.AppendFormat("\r\nBITRATEAUDIO:{0}", nBitrateAudio);
            sb.AppendFormat("\r\nSAMPLERATEAUDIO:{0}", nAudioSamplerate);
            sb.AppendFormat("\r\nOUTSIZE:{0}", nOutSize);
            sb.AppendFormat("\r\nFRAMERATE:{0}", strFramerate);

            sb.AppendFormat("\r\nBITRATEVIDEODEV:{0}", nBitrateVideoDev);
            sb.AppendFormat("\r\nBITRATEAUDIODEV:{0}", nBitrateAudioDev);
            sb.AppendFormat("\r\nSAMPLERATEAUDIODEV:{0}", nAudioSamplerateDev);
            sb.AppendFormat("\r\nOUTSIZEDEV:{0}", nOutSizeDev);
            sb.AppendFormat("\r\nFRAMERATEDEV:{0}", strFramerateDev);
            sb.AppendFormat("\r\nENABLEDEV:{0}", nEnableDev);

            sb.Append("\r\n[VIDEOS]");
            foreach (CFormat format in listInputs)
            {
                // Column order file|converted|still|start|end must match the indexes 0 to 4 that
                // Read passes to ReadFilenames.
                sb.AppendFormat("\r\n{0}|{1}|{2}|{3}|{4}", format.strFile, format.strConvertedFile, format.strStill, format.nStartTime, format.nEndTime);
            }
            sb.Append("\r\n[END]");

            sb.Append("\r\n[DIRECTOR]");
            List<KeyValuePair<long, int>> tmp = new List<KeyValuePair<long, int>>();
            foreach (var elem in listDirector) tmp.Add(elem);
            // Sorts a copy so listDirector itself keeps its order; OrderBy is stable, so entries
            // with equal keys keep their relative order.
            tmp = tmp.OrderBy(a => (a.Key)).ToList();
            foreach (KeyValuePair<long, int> timeAndVid in tmp)
            {
                sb.AppendFormat("\r\n{0}|{1}", timeAndVid.Key, timeAndVid.Value);
            }
            sb.Append("\r\n[END]");

            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Takes the text after the first "TAG:" found anywhere in the file up to the next CRLF, or
        /// "" when either is missing. The first match wins: "ID:" also occurs inside "STARTVID:",
        /// so reading ID depends on the ID line coming earlier, as ConvertToString writes it.
        /// </summary>
        private string ReadVal(string str, string strTag)
        {
            string strVal = "";
            strTag += ":";
            int nValPos = str.IndexOf(strTag);
            if (nValPos != -1)
            {
                nValPos += strTag.Length;
                int nEndPos = str.IndexOf("\r\n", nValPos);
                if (nEndPos != -1)
                {
                    strVal = str.Substring(nValPos, (nEndPos - nValPos));
                }
            }
            return strVal;
        }

        /// <summary>
        /// Skips the start tag and the two CRLF characters after it, then stops at the first end
        /// tag after that point, so [DIRECTOR] finds its own [END] rather than the one closing
        /// [VIDEOS]. An empty section "[VIDEOS]\r\n[END]" gives "", and a filled one ends with a
        /// CRLF that splits into a blank line.
        /// </summary>
        private string ReadVal(string str, string strTagStart, string strTagEnd)
        {
            string strVal = "";
            int nValPos = str.IndexOf(strTagStart);
            if (nValPos != -1)
            {
                nValPos += strTagStart.Length + 2;
                int nEndPos = str.IndexOf(strTagEnd, nValPos);
                if (nEndPos != -1)
                {
                    strVal = str.Substring(nValPos, (nEndPos - nValPos));
                }
            }
            return strVal;
        }

        private Dictionary<string, string> ReadLines(string str)
        {
            Dictionary<string, string> tmp = new Dictionary<string, string>();
            // Lines are trimmed and blank ones skipped, which removes the trailing empty entry
            // left by ReadVal.
            string[] lines = str.Split("\r\n").Select(l => l.Trim()).ToArray();
            string key;
            string val;
            foreach (string line in lines)
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    key = line.Split('|')[0];
                    val = line.Split('|')[1];
                    // A line without '|' throws IndexOutOfRangeException and a repeated key makes
                    // Add throw; Read catches either and the load fails.
                    tmp.Add(key, val);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Returns column nIndex (0 to 4) of every non-blank line, and an empty list for any other
        /// index. Columns 3 and 4 are skipped when a line is too short, but a line with fewer than
        /// three fields throws for index 1 or 2, which Read catches.
        /// </summary>
        private List<string> ReadFilenames(string str, int nIndex)
        {
            List<string> tmp = new List<string>();
            string[] lines = str.Split("\r\n").Select(l => l.Trim()).ToArray();
            foreach (string line in lines)
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    string[] info = line.Split('|');
                    if (info.Length >= 1)
                    {
                        if (nIndex == 0)
                        {
                            tmp.Add(info[0]);
                        }
                        else if (nIndex == 1)
                        {
                            tmp.Add(info[1]);
                        }
                        else if (nIndex == 2)
                        {
                            tmp.Add(info[2]);
                        }
                        else if (nIndex == 3)
                        {
                            if(info.Length > 3)
                                tmp.Add(info[3]);
                        }
                        else if (nIndex == 4)
                        {
                            if(info.Length > 4)
                                tmp.Add(info[4]);
                        }
                    }
                }
            }
            return tmp;
        }

        //Load a Director Project from string
        private bool Read(string str)
        {
            try
            {
                //-------------------------------------------
                string strID = ReadVal(str, "ID");
                string strName = ReadVal(str, "NAME");
                string strLogoFilename = ReadVal(str, "LOGO");
                string strPageBackground = ReadVal(str, "PAGEBG");
                string strBanner = ReadVal(str, "BANNERIMG");
                string strStill = ReadVal(str, "STILL");
                string strStartVid = ReadVal(str, "STARTVID");
                string strMaster = ReadVal(str, "MASTER");
                string strDuration = ReadVal(str, "DURATION");
                string strBannerText = ReadVal(str, "BANNERTEXT");

                string strBitrateVideo = ReadVal(str, "BITRATEVIDEO");
                string strBitrateAudio = ReadVal(str, "BITRATEAUDIO");
                string strSampleRateAudio = ReadVal(str, "SAMPLERATEAUDIO");
                string strOutSize = ReadVal(str, "OUTSIZE");
                string strFramerate = ReadVal(str, "FRAMERATE");

                string strBitrateVideoDev = ReadVal(str, "BITRATEVIDEODEV");
                string strBitrateAudioDev = ReadVal(str, "BITRATEAUDIODEV");
                string strSampleRateAudioDev = ReadVal(str, "SAMPLERATEAUDIODEV");
                string strOutSizeDev = ReadVal(str, "OUTSIZEDEV");
                string strFramerateDev = ReadVal(str, "FRAMERATEDEV");
                string strEnableDev = ReadVal(str, "ENABLEDEV");

                string strInputs = ReadVal(str, "[VIDEOS]", "[END]");
                List<string> tmpInputs = ReadFilenames(strInputs, 0);
                List<string> tmpConvertedInputs = ReadFilenames(strInputs, 1);
                List<string> stillInputs = ReadFilenames(strInputs, 2);
                List<string> strStartTime = ReadFilenames(strInputs, 3);
                List<string> strEndTime = ReadFilenames(strInputs, 4);
                string strDirector = ReadVal(str, "[DIRECTOR]", "[END]");
                
                Dictionary<string, string> directorStrs = ReadLines(strDirector);

                this.strName = new string(strName);
                this.nID = int.Parse(strID);
                this.strLogoFilename = new string(strLogoFilename);
                this.strPageBack = new string(strPageBackground);
                this.strStill = new string(strStill);
                this.strBanner = new string(strBanner);
                this.nStartVideo = int.Parse(strStartVid);
                this.nMaster = int.Parse(strMaster);
                this.nDuration = long.Parse(strDuration);
                if (!string.IsNullOrWhiteSpace(strBannerText))
                {
                    // Reverses the encoding in ConvertToString; text that literally contained
                    // "[CR]" or "[LF]" before saving also comes back as a control character.
                    strBannerText = strBannerText.Replace("[CR]", "\r");
                    strBannerText = strBannerText.Replace("[LF]", "\n");
                }
                this.strBannerText = new string(strBannerText);

                this.nBitrateVideo = string.IsNullOrWhiteSpace(strBitrateVideo) ? 0 : int.Parse(strBitrateVideo);
                this.nBitrateAudio = string.IsNullOrWhiteSpace(strBitrateAudio) ? 2 : int.Parse(strBitrateAudio);
                this.nAudioSamplerate = string.IsNullOrWhiteSpace(strSampleRateAudio) ? 1 : int.Parse(strSampleRateAudio);
                this.nOutSize = string.IsNullOrWhiteSpace(strOutSize) ? 0 : int.Parse(strOutSize);
                this.strFramerate = string.IsNullOrWhiteSpace(strFramerate) ? "Auto" : new string(strFramerate);


                this.nBitrateVideoDev = string.IsNullOrWhiteSpace(strBitrateVideoDev) ? 0 : int.Parse(strBitrateVideoDev);
                this.nBitrateAudioDev = string.IsNullOrWhiteSpace(strBitrateAudioDev) ? 2 : int.Parse(strBitrateAudioDev);
                this.nAudioSamplerateDev = string.IsNullOrWhiteSpace(strSampleRateAudioDev) ? 1 : int.Parse(strSampleRateAudioDev);
                this.nOutSizeDev = string.IsNullOrWhiteSpace(strOutSizeDev) ? 0 : int.Parse(strOutSizeDev);
                this.strFramerateDev = string.IsNullOrWhiteSpace(strFramerateDev) ? "Auto" : new string(strFramerateDev);

                // Applies the same rule as ConvertToString, so a non-numeric framerate read from
                // the file becomes "Auto".
                if (!double.TryParse(this.strFramerate, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                    this.strFramerate = "Auto";
                if (!double.TryParse(this.strFramerateDev, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                    this.strFramerateDev = "Auto";

                this.nEnableDev = string.IsNullOrWhiteSpace(strEnableDev) ? 0 : int.Parse(strEnableDev);


                // The five column lists are matched by position: entry numVideos of each belongs
                // to the same video line, and start and end times are only set when those lists
                // are long enough.
                int numVideos = 0;
                foreach (string strInputFile in tmpInputs)
                {
                    CFormat format = new CFormat();
                    format.strFile = new string(strInputFile);
                    format.strConvertedFile = new string(tmpConvertedInputs[numVideos]);
                    format.strStill = new string(stillInputs[numVideos]);

                    if (strStartTime.Count > numVideos)
                        format.nStartTime = MiscFunctions.GetLong(strStartTime[numVideos]);
                    if (strEndTime.Count > numVideos)
                        format.nEndTime = MiscFunctions.GetLong(strEndTime[numVideos]);

                    numVideos++;
                    this.listInputs.Add(format);
                }

                // Appends to listDirector, so duplicates from an earlier load are avoided only
                // because Load calls Clear first.
                foreach (var directorPair in directorStrs)
                {
                    this.listDirector.Add(
                        new KeyValuePair<long, int>(
                            long.Parse(directorPair.Key), int.Parse(directorPair.Value)
                        )
                    );
                }
                
                bDirty = false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void Unlock()
        {
            if (this.fsLock != null)
                this.fsLock.Close();
            this.fsLock = null;
        }

        /// <summary>
        /// Does nothing when a lock is already held; otherwise FileStream throws when strFilename
        /// is empty or the file does not exist.
        /// </summary>
        public void Lock()
        {
            if (this.fsLock != null)
                return;
            this.fsLock = new FileStream(this.strFilename, FileMode.Open, FileAccess.Read, FileShare.Write);
        }

        //save this Director project to a file
        public bool Save()
        {
            try
            {
                if (fsLock != null) fsLock.Close();
                fsLock = null;
                File.WriteAllText(strFilename, ConvertToString());

                fsLock = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Write);

                bDirty = false;
                bNew = false;
                return File.Exists(strFilename);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns -2 when the file cannot be opened for reading, -1 when it is blank or fails to
        /// parse, and 0 on success. The -2 check runs before Clear, so the current project stays
        /// intact; on -1 the project is already cleared, strFilename is set and the file is locked.
        /// </summary>
        public int Load(string strFile)
        {
            try
            {
                File.OpenRead(strFile).Close();
            }
            catch (Exception)
            {
                return -2;
            }

            this.Clear();
            strFilename = new string(strFile);
            string str = File.ReadAllText(strFilename);
            if (fsLock == null) fsLock = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Write);
            // A blank file returns before bNew changes, so the project still counts as new.
            if (string.IsNullOrWhiteSpace(str))
                return -1;
            bNew = false;
            if (!Read(str))
                return -1;
            return 0;
        }
    }
}
