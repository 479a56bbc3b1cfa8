/*
 * Static helpers shared across the program. They run ffmpeg for still images and to check that it
 * starts, keep license and trial data in the current user's registry, and read MediaInfo data into
 * a CFormat. Others format times, sizes and bitrates, and do file and directory operations that
 * return failure as a value instead of throwing. The registry helpers all use one subkey under
 * HKCU\SOFTWARE that holds FirstRun, a yyMMdd date, and Key, a ';'-separated list of key:yyMMdd
 * entries. Trial or SetLicense writes FirstRun, LicenseValid and LicenseLeft return 0 until it
 * exists, and GetDateTime decodes every stored date.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using MediaInfo;


///////////////////////////////////////////////////////////////////////////////
///  CLASS MiscFunctions                                                    ///
///////////////////////////////////////////////////////////////////////////////
namespace MViewWin
{
    public class MiscFunctions
    {
        #region CreateStill
        //////////////////////////////////////////////////////////
        /// <summary>CreateStill</summary>
        /// Function to create a still image
        public static bool CreateStill(string strFile, string strDir, string strStill, long nTime)
        {
            // Returns false without running ffmpeg when the target already exists, so an existing
            // still is never overwritten. Otherwise it returns true only if ffmpeg left the file
            // behind. nTime is a millisecond offset passed to -ss before -i.
            if (File.Exists(strDir + strStill)) return false;

            Process process = new Process();
            string args = String.Format("-ss {0}ms -i \"{1}\" -vframes 1 \"{2}{3}\"", nTime, strFile, strDir, strStill);
            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg.exe", args);
            psi.RedirectStandardError = false;
            psi.RedirectStandardOutput = false;
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            process.StartInfo = psi;
            // Process.Start throws if ffmpeg.exe cannot be started, and nothing in this method
            // catches that.
            process.Start();
            process.WaitForExit();
            process.Dispose();

            if (File.Exists(strDir + strStill)) return true;
            return false;
        }
        #endregion




        #region License
        //////////////////////////////////////////////////////////
        /// <summary>LicenseKeyCheck</summary>
        /// Check if a license key is valid
        public static int LicenseKeyCheck(string strKey)
        {
            try
            {
                // Returns 1 when the key passes a digit checksum and 0 otherwise. Only characters
                // at the indexes listed in nCheck are examined. The decimal digits among them are
                // concatenated in order, and the resulting number must be divisible by 23.
                int []nCheck = { 1, 3, 4, 6, 8, 9, 10, 12, 13, 14 };

                char[] cArr = strKey.ToArray();
                String strNum = String.Empty;

                bool bDigit = false;
                for (int i = 0; i < cArr.Length; i++)
                {
                    bDigit = false;
                    for (int j = 0; j < 10; j++)
                    {
                        if (nCheck[j] == i) bDigit = true;
                    }
                    // '/' and ':' are the characters on either side of '0' to '9', so only digits
                    // are kept. A letter at a checked position is skipped, not rejected.
                    if (bDigit && strKey[i] > '/' && strKey[i] < ':')
                    {
                        strNum += strKey[i];
                    }
                }
                // At most ten digits are collected, which fits in a long. If no checked position
                // holds a digit, the string stays empty, Convert.ToInt64 throws and the catch
                // returns 0. A null key also ends in the catch.
                if (Convert.ToInt64(strNum) % 23 == 0) return 1;
            }
            catch(Exception)
            {
            }
            return 0;
        }
        #endregion






        #region Trial
        //////////////////////////////////////////////////////////
        /// <summary>TrialLeft</summary>
        /// Return number of days used of the trial licence
        public static int TrialLeft()
        {
            // Returns the whole number of days since FirstRun, truncated, so 10.6 days gives 10.
            // It returns 0 when SOFTWARE cannot be opened or when the subkey or FirstRun is
            // missing.
            var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree,
                System.Security.AccessControl.RegistryRights.CreateSubKey);

            if (Key == null)
            {
                return 0;
            }

            DateTime dtToday = DateTime.Now;

            Microsoft.Win32.RegistryKey SubKey = Key.OpenSubKey("SwitchViewVideo", true);
            if (SubKey == null)
            {
                // A missing subkey is created empty here without FirstRun; Trial or SetLicense
                // writes that value later.
                SubKey = Key.CreateSubKey("SwitchViewVideo", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                SubKey.Close();
                Key.Close();
                return 0;
            }

            string strFirst = Convert.ToString(SubKey.GetValue("FirstRun", ""));
            if(String.IsNullOrWhiteSpace(strFirst))
            {
                SubKey.Close();
                Key.Close();
                return 0;
            }
            SubKey.Close();
            Key.Close();

            // Check when expired
            DateTime dtFirstRun;
            if(GetDateTime(strFirst, out dtFirstRun))
            {
                TimeSpan ts = dtToday.Subtract(dtFirstRun);
                return (int)ts.TotalDays;
            }
            return 0;
        }
        /// <summary>Trial</summary>
        /// Check if this computer is in trial mode, we use a 30 days trial period
        public static bool Trial()
        {
            // Returns true while the first-run date is less than 30 days old. It starts the trial
            // by writing today's yyMMdd as FirstRun when the subkey or the value is missing. A
            // FirstRun 29.9 days back still gives true; 30.0 or more gives false.
            var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, 
                System.Security.AccessControl.RegistryRights.CreateSubKey);
            if (Key == null)
            {
                return false;
            }

            DateTime dtToday = DateTime.Now;
            string strToday = dtToday.ToString("yyMMdd");

            Microsoft.Win32.RegistryKey SubKey = Key.OpenSubKey("SwitchViewVideo", true);
            bool retVal = false;

            if (SubKey == null)
            {
                SubKey = Key.CreateSubKey("SwitchViewVideo", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                SubKey.SetValue("FirstRun", strToday);
                SubKey.Close();
                Key.Close();
                retVal = true;
            }
            else
            {
                string strFirst = Convert.ToString(SubKey.GetValue("FirstRun", ""));
                if(String.IsNullOrWhiteSpace(strFirst))
                {
                    // New SubKey .. Set FirstRun and Trial
                    SubKey.SetValue("FirstRun", strToday);
                    retVal = true;
                }
                else
                {
                    // Check when expired
                    DateTime dtFirstRun;
                    if(GetDateTime(strFirst, out dtFirstRun))
                    {
                        TimeSpan ts = dtToday.Subtract(dtFirstRun);
                        if(ts.TotalDays < 30)
                        {
                            retVal = true;
                        }
                    }
                }
                SubKey.Close();
                Key.Close();
            }

            return retVal;
        }
        #endregion




        #region License
        //////////////////////////////////////////////////////////
        /// <summary>LicenseLeft</summary>
        /// Check the number of days left on the license
        public static int LicenseLeft()
        {
            // Returns the days remaining on a one-year license counted from a Key entry's
            // registration date. The last entry that parses wins, because each later entry
            // overwrites nRes. Both FirstRun and Key must be present, otherwise the result is 0.
            int nRes = 0;

            var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, 
                System.Security.AccessControl.RegistryRights.CreateSubKey);
            if (Key == null)
            {
                return nRes;
            }

            DateTime dtToday = DateTime.Now;

            Microsoft.Win32.RegistryKey SubKey = Key.OpenSubKey("SwitchViewVideo", false);
            if (SubKey == null)
            {
                Key.Close();
                return nRes;
            }

            // No license without init
            DateTime dtFirst;
            if(GetDateTime(Convert.ToString(SubKey.GetValue("FirstRun", "")), out dtFirst) == false)
            {
                SubKey.Close();
                Key.Close();
                return 0;
            }

            // Check if expired (1 year)
            string strKey = Convert.ToString(SubKey.GetValue("Key", ""));
            if(String.IsNullOrWhiteSpace(strKey))
            {
                SubKey.Close();
                Key.Close();
                return 0;
            }

            nRes = 0;
            string []strKeys = strKey.Split(";");
            foreach (string input in strKeys)
            {
                // An entry must split into exactly two parts on ':'. An entry without a date, or
                // with extra colons, is ignored.
                string[] strParts = (input).Split(":");

                DateTime dtReg;
                if (strParts.Length == 2 && GetDateTime(strParts[1], out dtReg))
                {
                    // The fractional day count is truncated before 365 is added. An entry
                    // registered 100.4 days ago gives -100, so 265 days are left; more than a year
                    // gives 0 or below.
                    nRes = (int)dtReg.Subtract(dtToday).TotalDays + 365;
                }
            }

            SubKey.Close();
            Key.Close();

            return nRes;
        }

        //////////////////////////////////////////////////////////
        /// <summary>LicenseValid</summary>
        /// Check if the program is licensed
        public static int LicenseValid()
        {
            // Returns 0 when no license is stored, meaning no subkey, no FirstRun or no Key. It
            // returns 1 when any Key entry's registration date is in the future or less than 366
            // days in the past. It returns 2 when keys exist but none is within that window.
            int nRes = 0;

            var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, 
                System.Security.AccessControl.RegistryRights.CreateSubKey);
            if (Key == null)
            {
                return nRes;
            }

            DateTime dtToday = DateTime.Now;

            Microsoft.Win32.RegistryKey SubKey = Key.OpenSubKey("SwitchViewVideo", false);
            if (SubKey == null)
            {
                Key.Close();
                return nRes;
            }

            // No license without init
            DateTime dtFirst;
            if(GetDateTime(Convert.ToString(SubKey.GetValue("FirstRun", "")), out dtFirst) == false)
            {
                SubKey.Close();
                Key.Close();
                return 0;
            }

            string strKey = Convert.ToString(SubKey.GetValue("Key", ""));
            if(String.IsNullOrWhiteSpace(strKey))
            {
                SubKey.Close();
                Key.Close();
                return 0;
            }

            nRes = 2;

            var keys = strKey.Split(";");
            foreach (string input in keys)
            {
                string[] keyParts = (input).Split(":");

                DateTime dtReg;
                if (keyParts.Length == 2 && GetDateTime(keyParts[1], out dtReg))
                {
                    // A registration date later than the current time counts as valid at once.
                    if(dtToday.CompareTo(dtReg) < 0)
                    {
                        nRes = 1;
                        break;
                    }

                    // Check if expired (1 year)
                    TimeSpan tsReg = dtToday.Subtract(dtReg);
                    // An entry registered 365.5 days ago gives 1, and one registered 366.2 days
                    // ago does not. Stored dates are at midnight and now includes the time of day,
                    // so an entry registered today has a positive elapsed span.
                    if (tsReg.TotalDays > 0 && tsReg.TotalDays < 366)
                    {
                        nRes = 1;
                        break;
                    }
                }
            }            
            SubKey.Close();
            Key.Close();

            return nRes;
        }
        #endregion






        #region Utils
        //////////////////////////////////////////////////////////
        /// <summary>SetLicense</summary>
        /// Add a license key
        public static bool SetLicense(string strKey)
        {
            // Stores a license key with today's date and returns true only when something was
            // written. Blank keys are refused at once.
            if (string.IsNullOrWhiteSpace(strKey)) return false;
            // A key is accepted when it appears anywhere in the txtKey resource text or passes
            // LicenseKeyCheck. A key found in the resource text is accepted even if its digits
            // fail the checksum.
            if (Properties.Resources.txtKey.IndexOf(strKey) == -1 && LicenseKeyCheck(strKey) == 0)
            {
                return false;
            }

            var Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, 
                System.Security.AccessControl.RegistryRights.CreateSubKey);
            if (Key == null)
            {
                return false;
            }

            DateTime dtNow = DateTime.Now;
            string strDate = dtNow.ToString("yyMMdd");

            Microsoft.Win32.RegistryKey SubKey = Key.OpenSubKey("SwitchViewVideo", true);
            bool retVal = false;

            if (SubKey == null)
            {
                // With no subkey yet, FirstRun and the first Key entry are both set to today's
                // date.
                SubKey = Key.CreateSubKey("SwitchViewVideo", true);
                SubKey.SetValue("FirstRun", strDate);
                SubKey.SetValue("Key", String.Format("{0}:{1}", strKey, strDate));
                SubKey.Close();
                Key.Close();
                retVal = true;
            }
            else
            {
                // Set Initial date
                string strFirst = Convert.ToString(SubKey.GetValue("FirstRun", ""));
                if(String.IsNullOrWhiteSpace(strFirst))
                {
                    SubKey.SetValue("FirstRun", strDate);
                }

                // Add new key
                string strKeys = Convert.ToString(SubKey.GetValue("Key", ""));
                if(String.IsNullOrWhiteSpace(strKeys))
                {
                    SubKey.SetValue("Key", String.Format("{0}:{1}", strKey, strDate));
                    retVal = true;
                }
                else
                {
                    // The duplicate test is a substring search over the whole stored list, so a
                    // key already contained in any entry is refused with false.
                    if (strKeys.IndexOf(strKey) != -1)
                    {
                        // Key already registered
                        retVal = false;
                    }
                    else
                    // Not registered, check and date and update
                    {
                        string[] keys = strKeys.Split(";");
                        // The new ;key:date entry is appended once, at the first non-blank entry
                        // that splits into a key and a decodable date, whether that date is past
                        // or not. If no entry qualifies, the list is left unchanged and false is
                        // returned.
                        foreach (string input in keys)
                        {
                            if (!String.IsNullOrWhiteSpace(input) )
                            {
                                string[] strParts = (input).Split(":");

                                DateTime dtReg;
                                if (strParts.Length == 2 && GetDateTime(strParts[1], out dtReg))
                                {
                                    TimeSpan tsReg = dtNow.Subtract(dtReg);

                                    double dDays = tsReg.TotalDays;
                                    if (dDays > 0)
                                    {
                                        strKeys += String.Format(";{0}:{1}", strKey, strDate);
                                        SubKey.SetValue("Key", strKeys);
                                        retVal = true;
                                        break;
                                    }
                                    else
                                    {
                                        // New Key
                                        strKeys += String.Format(";{0}:{1}", strKey, strDate);
                                        SubKey.SetValue("Key", strKeys);
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }                
                SubKey.Close();
                Key.Close();
            }
            return retVal;
        }
        #endregion






        #region Utils
        //////////////////////////////////////////////////////////
        /// <summary>GetDateTime</summary>
        /// COnvert a string date to DateTime
        public static bool GetDateTime(string strDate,out DateTime dt)
        {
            // dt is MinValue whenever false is returned.
            dt = DateTime.MinValue;
            if (String.IsNullOrWhiteSpace(strDate)) return false;
                
            // Decodes yyMMdd by character arithmetic: each pair of characters becomes a two-digit
            // number, and the year is 2000 plus the first pair. Only blank input returns false.
            // The string needs at least six characters, and a month or day outside the calendar
            // makes the DateTime constructor throw.
            int year = 2000 + (strDate[0]-'0') * 10 + (strDate[1]-'0');
            int month = (strDate[2]-'0') * 10 + (strDate[3]-'0');
            int day = (strDate[4]-'0') * 10 + (strDate[5]-'0');
            dt = new DateTime(year, month, day);
            return true;
        }

        public static long GetLong(string str)
        {
            // Blank or non-numeric text gives 0. Otherwise the value is parsed as a double in the
            // current culture and truncated toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
            if(String.IsNullOrWhiteSpace(str)) return 0;
            double d = 0;
            if(double.TryParse(str, out d) == false) return 0;
            return (long)d;
        }
        #endregion



        #region Utilites
        //////////////////////////////////////////////////////////
        /// <summary> GetDesktopPath </summary>
        /// Get Desktop path
        public static string GetDesktopPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        //////////////////////////////////////////////////////////
        /// <summary> GetExecutablePath </summary>
        /// Get Executable path
        public static string GetExecutablePath()
        {
            string strPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The executable's directory is returned with a trailing backslash so file names can
            // be appended directly. The Desktop fallback, used when the assembly location yields
            // no directory, has no trailing separator.
            if (String.IsNullOrEmpty(strPath))
            {
                strPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            else
            {
                strPath += "\\";
            }
            return strPath;
        }

        //////////////////////////////////////////////////////////
        /// <summary>ShowMessage</summary>
        /// Show message on form
        public static DialogResult ShowMessage(IWin32Window wnd, string strTitle, string strMsg, MessageBoxButtons nBtns = MessageBoxButtons.OK, string strLink = null, bool bLink = false, int nLinkLength = 0)
        {
            // Shows a modal frmMessage with the given title, text, buttons and optional link, then
            // reads its result before disposing the form. A null link is passed on as an empty
            // string.
            frmMessage frmMsg = new frmMessage();
            frmMsg.strTitle = strTitle;
            frmMsg.strMessage = strMsg;
            frmMsg.nButtons = nBtns;
            frmMsg.strLink = (strLink == null) ? "" : strLink;
            frmMsg.bHasLink = bLink;
            frmMsg.nLinkLength = nLinkLength;
            frmMsg.ShowDialog(wnd);
            DialogResult res = frmMsg.GetRes();
            frmMsg.Dispose();
            return res;
        }

        //////////////////////////////////////////////////////////
        /// <summary>CheckInstalled</summary>
        /// Check if ffmpeg is installed
        public static bool CheckInstalled()
        {
            // Returns true only when ffmpeg.exe -version runs and its standard output contains
            // "ffmpeg version", in any letter case. If the executable cannot be started, the
            // exception is caught and false is returned.
            bool bRetVal = false;
            try
            {
                // Check if FFMpeg exists
                Process process = new Process();
                string args = "-version";
                ProcessStartInfo psi = new ProcessStartInfo("ffmpeg.exe", args);
                psi.RedirectStandardError = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                process.StartInfo = psi;
                process.Start();
                process.WaitForExit();

                // The redirected output is read after the process has exited; ReadToEnd still
                // returns what ffmpeg printed.
                string strRes = process.StandardOutput.ReadToEnd();
                if (strRes.ToLower().Contains("ffmpeg version"))
                {
                    // Installed
                    bRetVal = true;
                }
                process.Dispose();
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            return bRetVal;
        }
        #endregion






        #region Convert
        //////////////////////////////////////////////////////////
        /// <summary>GenerateConvertedFilename</summary>
        /// Generate a unique converted filename
        public static string GenerateConvertedFilename()
        {
            // A fresh GUID makes each name unique in practice, and the extension is always .mp4.
            return Guid.NewGuid().ToString() + ".mp4";
        }
        #endregion




        #region Utils
        //////////////////////////////////////////////////////////
        /// <summary>GetTitle</summary>
        /// Return project window title
        public static string GetTitle(CProject prj)
        {
            // Builds the title from the resource title and the project name cut to 20 characters,
            // with a trailing '*' while prj.IsDirty() is true. A blank name falls back to
            // "project" plus the ID, so a dirty project with ID 3 gives "<title> - project3*".
            string strCh = (prj.IsDirty()) ? "*" : "";
            string strName = prj.strName;
            if (String.IsNullOrWhiteSpace(strName))
            {
                return $"{Properties.Resources.strTitle} - project{prj.nID}{strCh}";
            }
            
            if (strName.Length > 20)
            {
                strName = strName.Substring(0, 20);
            }
            return $"{Properties.Resources.strTitle} - {strName}{strCh}";
        }
        //////////////////////////////////////////////////////////
        /// <summary>GetTimesSeconds</summary>
        /// Convert time in seconds to H:M:S
        public static void GetTimesSeconds(long nTime, ref int nHr, ref int nMin, ref int nSec)
        {
            // Splits seconds into hours, minutes and seconds by successive subtraction, so 3725
            // gives 1 h, 2 min and 5 s.
            double fTime = nTime;
            nHr = (int)(fTime / (60 * 60));
            fTime -= nHr * (60 * 60);
            nMin = (int)(fTime / (60));
            fTime -= nMin * (60);
            nSec = (int)(fTime);
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetTimes</summary>
        /// Convert time in ms to H:M:S:MS
        public static void GetTimes(long nTime, ref int nHr, ref int nMin, ref int nSec, ref int nMS)
        {
            // Does the same split after converting milliseconds to seconds, and keeps the
            // remainder under 1000 as milliseconds, so 3725500 gives 1, 2, 5 and 500.
            double fTime = nTime / 1000.0;
            nHr = (int)(fTime / (60*60));
            fTime -= nHr * (60 * 60);
            nMin = (int)(fTime / (60));
            fTime -= nMin * (60);
            nSec = (int)(fTime);
            nMS = (int)(nTime % 1000);
        }


        //////////////////////////////////////////////////////////
        /// <summary>GetTimesStr</summary>
        /// Convert time in ms to string (H:M:S.MS)
        public static string GetTimesStr(long nTime)
        {
            // Negative times are shown as zero.
            if(nTime < 0) nTime = 0;

            int nHr = 0;
            int nMin = 0;
            int nSec = 0;
            int nMS = 0;
            GetTimes(nTime, ref nHr, ref nMin, ref nSec, ref nMS);

            // H:M:S
            var strTime = String.Format("{0:D2}:{1:D2}.{2:D3}",
                                nMin, nSec, nMS);

            // Hours appear only when nonzero: 65250 ms gives "01:05.250" and 3725500 gives
            // "01:02:05.500".
            if (nHr > 0)
            {
                strTime = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}",
                                nHr, nMin, nSec, nMS);
            }
            return strTime;
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetTimesStrHMS</summary>
        /// Convert time in seconds to string (H:M:S)
        public static string GetTimesStrHMS(int nTime)
        {
            // Fields are not zero-padded, so 3725 seconds gives "1:2:5".
            int nHr = 0;
            int nMin = 0;
            int nSec = 0;
            GetTimesSeconds(nTime, ref nHr, ref nMin, ref nSec);
            return String.Format("{0}:{1}:{2}", nHr, nMin, nSec);
        }

        //////////////////////////////////////////////////////////
        /// <summary>SizeToStr</summary>
        /// Convert size to KB, MB and GB
        public static string SizeToStr(long nSize)
        {
            // Each step divides by 1024 only when the value is strictly above 1024, up to GB. So
            // 1024 stays "1024.00 B" and 1536 becomes "1.50 KB"; the decimal separator follows the
            // current culture.
            string strName = "B";
            double dBytes = nSize;
            if(dBytes > 1024)
            {
                dBytes /= 1024.0;
                strName = "KB";
            }
            if(dBytes > 1024)
            {
                dBytes /= 1024.0;
                strName = "MB";
            }
            if(dBytes > 1024)
            {
                dBytes /= 1024.0;
                strName = "GB";
            }
            return String.Format("{0:0.00} {1}", dBytes, strName);
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetBitrateStr</summary>
        /// Convert bitrate to string kb/s
        public static string GetBitrateStr(int nRate)
        {
            // Converts bits per second to rounded kilobits, so 128000 gives "128 kb/s". Math.Round
            // rounds halves to even by default, so 2500 gives 2 and 3500 gives 4.
            return String.Format("{0} kb/s", Math.Round(nRate/1000.0));
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetVideoSize</summary>
        /// Describ the video size in text
        public static string GetVideoSize(int nWidth, int nHeight)
        {
            string strSz = "";
            // Labels the aspect ratio when it falls within one of the tolerance bands, so
            // 1920x1080, a ratio of 1.777..., gives "1920x1080; 16:9". Outside every band the
            // label is empty, as in "1000x500; ". A zero height yields an infinite or NaN ratio
            // that matches no band.
            double dAspect = (double)nWidth/nHeight;
            if(dAspect >= 0.99 && dAspect <= 1.01) strSz = "1:1";
            if(dAspect >= 1.3 && dAspect <= 1.34) strSz = "4:3";
            if(dAspect >= 1.71 && dAspect <= 1.78) strSz = "16:9";
            if(dAspect >= 2.32 && dAspect <= 2.34) strSz = "21:9";
            return String.Format("{0}x{1}; {2}", nWidth, nHeight, strSz);
        }

        //////////////////////////////////////////////////////////
        /// <summary>PopulateFormat</summary>
        /// Set format from MediaInfo
        public static void PopulateFormat(ref CFormat fmt, MediaInfo.MediaInfo info)
        {
            // Copies details of the first video and audio streams from an opened MediaInfo into
            // fmt. Width, height, video bitrate and frame rate keep their old values when
            // MediaInfo's text does not parse. Audio bitrate and duration are always overwritten,
            // with 0 on failure.
            int nRes = 0;
            if(Int32.TryParse(info.Get(StreamKind.Video, 0, "Width"), out nRes)) fmt.nWidth = nRes;
            nRes = 0;
            if(Int32.TryParse(info.Get(StreamKind.Video, 0, "Height"), out nRes)) fmt.nHeight = nRes;
            if(Int32.TryParse(info.Get(StreamKind.Video, 0, "BitRate"), out nRes)) fmt.nBitrateVideo = nRes;
            nRes = 0;
            Int32.TryParse(info.Get(StreamKind.Audio, 0, "BitRate"), out nRes);
            fmt.nBitrateAudio = nRes;
            nRes = 0;
            Int32.TryParse(info.Get(StreamKind.Video, 0, "Duration"), out nRes);
            // Duration, in milliseconds, comes from the video stream and falls back to the general
            // section, so audio-only files still get a duration.
            if(nRes == 0) Int32.TryParse(info.Get(StreamKind.General, 0, "Duration"), out nRes);
            fmt.nDuration = nRes;
            fmt.strCodecVideo = info.Get(StreamKind.Video, 0, "Format");
            fmt.strCodecAudio = info.Get(StreamKind.Audio, 0, "Format");
            // A stream counts as present when MediaInfo reports a format name for it;
            // CThreadConvert uses bVideo to choose its audio-only ffmpeg arguments.
            fmt.bVideo = (String.IsNullOrEmpty(fmt.strCodecVideo) == false);
            fmt.bAudio = (String.IsNullOrEmpty(fmt.strCodecAudio) == false);
            double dRate = 0;
            // The frame rate is parsed with the invariant culture so a '.' decimal point works
            // under any system locale.
            if(Double.TryParse(info.Get(StreamKind.Video, 0, "FrameRate"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dRate)) fmt.dFrameRate = dRate;
        
            // Expected frame count used for conversion progress: 25 fps over 10000 ms gives 250
            // frames.
            fmt.nFrames = (long)(fmt.dFrameRate * fmt.nDuration / 1000);
        }

        //////////////////////////////////////////////////////////
        /// <summary>GetDuration</summary>
        /// Open file with MediaInfo and return the duration
        public static long GetDuration(string strFile)
        {
            // Returns the duration of strFile in milliseconds, or 0 if opening or reading it
            // throws.
            try
            {
                CFormat fmt = new CFormat();
                MediaInfo.MediaInfo info = new MediaInfo.MediaInfo();
                info.Open(strFile);
                PopulateFormat(ref fmt, info);
                info.Close();
                return fmt.nDuration;
            }
            catch(Exception)
            {
            }
            return 0;
        }
        #endregion






        #region File functions
        //////////////////////////////////////////////////////////
        /// <summary> GetRandomNum </summary>
        /// Get a random number    
        public static int GetRandomNum()
        {
            // Creates a new generator seeded from the low bits of the current ticks on each call,
            // and returns a value from 0 to 999999.
            var rnd = new Random((int)DateTime.Now.Ticks);
            return rnd.Next(1000000);
        }

        //////////////////////////////////////////////////////////
        /// <summary> CreateDir </summary>
        /// Create Directory
        public static bool CreateDir(string strDir)
        {
            // Returns true when the directory already exists or was created, and false if creation
            // throws.
            try
            {
                if ( !Directory.Exists(strDir) )
                {
                    DirectoryInfo di = Directory.CreateDirectory(strDir);
                    return di.Exists;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        //////////////////////////////////////////////////////////
        /// <summary>DeleteDir</summary>
        ///  Delete Directory
        public static bool DeleteDir(string strDir)
        {
            // Deletes depth first: files, then each subdirectory by recursion, then the now-empty
            // directory itself. A subdirectory that fails is not reported directly, but it stays
            // in place, so the final Directory.Delete throws and false is returned.
            try
            {
                string[] files = Directory.GetFiles(strDir);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                string[] dirs = Directory.GetDirectories(strDir);
                foreach (string dir in dirs)
                {
                    DeleteDir(dir);
                }
                Directory.Delete(strDir);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        //////////////////////////////////////////////////////////
        /// <summary>DeleteFile</summary>
        /// Delete file
        public static bool DeleteFile(string strFile)
        {
            // A file that does not exist counts as success; false is returned only when
            // File.Delete throws.
            try
            {
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        //////////////////////////////////////////////////////////
        /// <summary>MoveFile</summary>
        /// Move or Rename file
        public static bool MoveFile(string strFileSrc, string strFileDest)
        {
            // A missing source also returns true without moving anything; false is returned only
            // when File.Move throws.
            try
            {
                if (File.Exists(strFileSrc))
                {
                    File.Move(strFileSrc, strFileDest);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        //////////////////////////////////////////////////////////
        /// <summary> ThreadDelete </summary>
        /// Delete file in thread
        public static async Task ThreadDelete(string strFile)
        {
            // Retries DeleteFile on the thread pool until the file is gone or 500 attempts have
            // been made, 10 ms apart, so it gives up after about five seconds.
            await Task.Run(async () =>
            {
                int nCount = 0;
                while (nCount < 500 && File.Exists(strFile))
                {
                    ++nCount;
                    MiscFunctions.DeleteFile(strFile);
                    await Task.Delay(10);
                }
                return 1;
            });
        }
        //////////////////////////////////////////////////////////
        /// <summary>CopyFile</summary>
        /// Copy file
        public static bool CopyFile(string strSource, string strDest)
        {
            // File.Copy is called without overwrite, so an existing destination makes it throw and
            // the method returns false.
            try
            {
                File.Copy(strSource, strDest);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
