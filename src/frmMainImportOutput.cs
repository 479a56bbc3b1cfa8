/*
 * Handles two stages of a multi-camera player project: importing video files as preview controls,
 * and building the HTML player folder and starting the encoding threads. BrowseFiles reads each
 * chosen file through AddFile, makes a CComp control for it in pMain and starts a CThreadConvert
 * per file, then refreshes the master, start-video and duration settings. GenerateOutput validates
 * the project, copies template assets from the PF folder, fills placeholders in the script, style
 * and page templates, and hands the inputs to the main and device encoding threads. The remaining
 * helpers walk pMain.Controls, skipping the placeholder tile, to count, find, select and renumber
 * controls. Every loop casts each child of pMain to CComp, so the panel is expected to hold only
 * CComp controls.
 */
using MediaInfo;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace MViewWin
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts a new project when needed, lets the user choose files, and adds one preview
        /// control and one background conversion per usable file, up to m_nVideos.
        /// </summary>
        private void BrowseFiles()
        {
            // A new project is replaced by a fresh CProject and given a name and folder through
            // frmProject before any file is imported; cancelling that dialog ends the import.
            if (m_Project.bNew)
            {
                m_Project = new CProject();

                frmProject objProject = new frmProject();
                if (objProject.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                try
                {
                    // The project folder and its temp subfolder must exist before saving, because
                    // the project file is written inside that folder.
                    Directory.CreateDirectory(objProject.m_strDirectory);

                    if (!Directory.Exists(objProject.m_strDirectory + "\\temp"))
                    {
                        Directory.CreateDirectory(objProject.m_strDirectory + "\\temp");
                    }

                    m_Project.strName = objProject.m_strName;
                    // The project file is named after the project, e.g. name "demo" in folder D:\p
                    // gives D:\p\demo.svp.
                    m_Project.strFilename = Path.Join(objProject.m_strDirectory, objProject.m_strName + ".svp");

                    if (!m_Project.Save())
                    {
                        AddLog("Project save failed.", true);
                        MiscFunctions.ShowMessage(this, "Error", "Error saving project.", MessageBoxButtons.OK);
                        return;
                    }

                    Text = MiscFunctions.GetTitle(m_Project);
                }
                catch (Exception)
                {
                    // After this error the method does not return; the folder check below stops
                    // the import if the folders were not created.
                    MiscFunctions.ShowMessage(this, "Error", "An error occurred while creating project files. Please check input.", MessageBoxButtons.OK);
                }
            }

            // Imported media is converted into the temp folder, so both the project folder and the
            // temp folder must exist.
            if (!Directory.Exists(GetProjectPath()) || !Directory.Exists(m_Project.GetTempFolder()))
            {
                MiscFunctions.ShowMessage(this, "Error", "Project folder \"" + GetProjectPath() + "\" or \"" + m_Project.GetTempFolder() + "\" missing.", MessageBoxButtons.OK);
                return;
            }

            var exePath = MiscFunctions.GetExecutablePath();

            var mediaPath = exePath + "Sample Input Videos";
            var dialog = new OpenFileDialog
            {
                CheckFileExists = true,
                InitialDirectory = mediaPath,
                Multiselect = true,
                Title = "Import video file(s)",
                Filter = "Video files (*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob)|*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob|All files (*.*)|*.*",

            };

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The placeholder tile is taken out first so that nCurrCount below counts only real
            // video controls.
            RemovePlaceholder();

            int n = 0;
            int nCurrCount = pMain.Controls.Count;

            foreach (string strFilename in dialog.FileNames)
            {
                try
                {
                    // AddFile reads the media information with bNew set to true, so it also
                    // generates the converted and still filenames used below.
                    CFormat objFormat = AddFile(strFilename, true);

                    // Files with neither an audio nor a video track are skipped and do not count
                    // toward the limit.
                    if (!objFormat.bExists)
                    {
                        continue;
                    }

                    // The first usable file seeds the project duration; it is overwritten after
                    // the loop by the longest duration.
                    if (m_Project.nDuration == 0)
                    {
                        m_Project.nDuration = objFormat.nDuration;
                    }

                    n++;

                    // The limit is checked after counting the current file, e.g. with m_nVideos 9
                    // and 7 controls already loaded, the third chosen file gives 7 + 3 = 10 > 9,
                    // so the message shows and that file gets no control.
                    if ((nCurrCount + n) > m_nVideos)
                    {
                        MiscFunctions.ShowMessage(this, "Information", "A maximum of 9 videos can be imported into the project.", MessageBoxButtons.OK);
                        break;
                    }

                    string strConvertedFilename = new string(objFormat.strConvertedFile);
                    string strStill = new string(objFormat.strStill);

                    // Each control receives the next m_nID, which the other helpers use to find
                    // it, and the current playbar volume is applied so new previews match the
                    // others.
                    CComp objComp = new CComp(objFormat, m_nID, m_Project.GetTempFolder(), this, m_nVideos, m_nWidthCtrl, m_nHeightCtrl);
                    m_nID++;

                    objComp.TabStop = true;
                    objComp.SetVolume(m_objPlaybar.GetVolume());
                    // Tab order follows pMain's own TabIndex, offset by the position of the file
                    // in this import.
                    objComp.TabIndex = n + pMain.TabIndex;
                    pMain.Controls.Add(objComp);

                    m_Project.SetDirty();
                    Text = MiscFunctions.GetTitle(m_Project);

                    toolStripStatus.Text = "Loading file...";

                    // The conversion writes into the project temp folder using the filenames
                    // generated by AddFile; each converter is kept in m_ListConvert after it is
                    // started.
                    CThreadConvert objConvert = new CThreadConvert(this, objFormat, strFilename, m_Project.GetTempFolder(), strConvertedFilename, strStill);
                    m_ListConvert.Add(objConvert);

                    objConvert.Start();

                    toolStripStatus.Text = "Ready";
                }
                catch (Exception)
                {
                    // An exception for one file is reported and logged, and the loop continues
                    // with the next file.
                    MiscFunctions.ShowMessage(this, "Error", "Error opening file \"" + strFilename + "\"", MessageBoxButtons.OK);
                    AddLog("Error in input file.", true, strFilename);
                }
            }

            EnableControls(true);

            // After all files are added, master, ordering, start and end settings are refreshed
            // once for the whole batch.
            CtrlOrderChanged();
            ReloadMasterCombo();
            ResetMasterCtrl();
            UpdateStartEnd();

            // The project and the playbar both use the longest input duration, so playback covers
            // every clip.
            m_nDuration = GetUpdateLongestDuration();

            m_Project.nDuration = m_nDuration;

            m_objPlaybar.SetDuration(m_nDuration);

            // If nothing is selected yet, the first video becomes the default master and the
            // default start video.
            if (comboMaster.SelectedIndex == -1 && comboMaster.Items.Count > 0)
            {
                comboMaster.SelectedIndex = 0;
            }

            if (comboPlrStartVid.SelectedIndex == -1 && comboPlrStartVid.Items.Count > 0)
            {
                comboPlrStartVid.SelectedIndex = 0;
            }

            nCurrCount = pMain.Controls.Count;
            // A placeholder tile is shown again only while there is still room for another video.
            if (nCurrCount < m_nVideos)
            {
                AddPlaceholder();
            }

            ResizeControls();
        }

        /// <summary>
        /// Builds a CFormat for one file from its MediaInfo data, file size and name; bNew decides
        /// whether new converted and still filenames are generated or the format is marked as
        /// already initialized.
        /// </summary>
        private CFormat AddFile(string strPathFilename, bool bNew)
        {
            CFormat objFormat = new CFormat();

            MediaInfo.MediaInfo objInfo = new MediaInfo.MediaInfo();
            objInfo.Open(strPathFilename);

            // The MediaInfo handle is opened before PopulateFormat reads it and closed right
            // after, so no handle stays open on the file.
            MiscFunctions.PopulateFormat(ref objFormat, objInfo);

            objInfo.Close();
            objFormat.bExists = true;

            // bExists is cleared when neither an audio nor a video stream is found, which makes
            // BrowseFiles skip the file.
            if (!objFormat.bAudio && !objFormat.bVideo)
            {
                objFormat.bExists = false;
            }
            
            objFormat.strFile = new string(strPathFilename);

            FileInfo objFileInfo = new FileInfo(strPathFilename);
            // FileInfo.Length throws when the file cannot be found; BrowseFiles catches that and
            // reports the file.
            objFormat.nSize = objFileInfo.Length;

            objFormat.strName = Path.GetFileNameWithoutExtension(strPathFilename);

            objFormat.bInitialized = !bNew;

            if (bNew)
            {
                objFormat.strConvertedFile = MiscFunctions.GenerateConvertedFilename();
                // The still image shares the generated converted name with the .mp4 part replaced
                // by .jpg.
                objFormat.strStill = objFormat.strConvertedFile.Replace(".mp4", ".jpg");
            }

            return objFormat;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            GenerateOutput();
        }

        /// <summary>
        /// Validates the project, writes the player folder (playme.html, embed\iframed.html,
        /// images, js, vid) from the PF templates, and starts encoding the main output and, if
        /// chosen, the device output.
        /// </summary>
        private void GenerateOutput(bool bShort = false, Int32 nMilliSeconds = 0)
        {
            // A new run is refused while either encoding thread is still active, because both
            // thread objects are cleared and reconfigured below.
            if (m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
            {
                MessageBox.Show("Running.");
                return;
            }

            int nNumCtrls = GetNumCtrls();

            if (nNumCtrls == 0)
            {
                MiscFunctions.ShowMessage(this, "Error", "No input videos.", MessageBoxButtons.OK);
                return;
            }

            if (nNumCtrls > m_nVideos)
            {
                MiscFunctions.ShowMessage(this, "Error", "Too many videos. Please select " + m_nVideos.ToString() + " or fewer videos.", MessageBoxButtons.OK);
                return;
            }

            // comboMaster and comboPlrStartVid indexes must point at one of the real controls; -1
            // or an index beyond the count stops generation.
            if (comboMaster.SelectedIndex < 0 || comboMaster.SelectedIndex >= nNumCtrls)
            {
                MiscFunctions.ShowMessage(this, "Error", "No audio source has been selected. Please select a master video.", MessageBoxButtons.OK);
                comboMaster.Focus();
                return;
            }

            if (comboPlrStartVid.SelectedIndex < 0 || comboPlrStartVid.SelectedIndex >= nNumCtrls)
            {
                MiscFunctions.ShowMessage(this, "Error", "No starting video has been selected. Please select a starting video in Player options.", MessageBoxButtons.OK);
                return;
            }

            // A dirty project needs the user's consent to save; UpdateSaveProject is then called
            // whether or not the project was dirty.
            if (m_Project.IsDirty())
            {
                DialogResult saveProject = MiscFunctions.ShowMessage(this, "Generate the Player", "The project must be saved before the Player can be generated. Save the project now?", MessageBoxButtons.YesNo);

                if (saveProject != DialogResult.Yes)
                {
                    return;
                }
            }

            UpdateSaveProject(false);

            // Every input path is checked before any output is written, so a moved or deleted
            // source stops generation early.
            foreach (CFormat finput in m_Project.listInputs)
            {
                if (!File.Exists(finput.strFile))
                {
                    MiscFunctions.ShowMessage(this, "Files not found", "Some of the imported video files are not found. This can happen if you deleted, moved, or renamed your imported video files. Restart the project and locate the missing video files.", MessageBoxButtons.OK);
                    toolStripStatus.Text = "Ready";
                    lblUpdate.Text = "Ready.";
                    btnCreate.Enabled = true;
                    return;
                }
            }

            toolStripStatus.Text = "Ready";

            StringBuilder sbDur = new StringBuilder();

            // nV is the 1-based position of each input, and the input at position nMaster is
            // flagged as the audio master for both threads.
            int nV = 0;
            m_Thread.Clear();
            m_ThreadDevices.Clear();

            foreach (CFormat finput in m_Project.listInputs)
            {
                nV++;

                if(nV > m_nVideos)
                {
                    break;
                }

                // The playable length is the full duration minus the start trim, or end minus
                // start when an end trim is set, e.g. duration 60000, start 5000 and end 0 give
                // 55000, while end 40000 gives 35000.
                long nDuration = finput.nDuration - finput.nStartTime;

                if(finput.nEndTime > 0)
                {
                    nDuration = finput.nEndTime - finput.nStartTime;
                }
                sbDur.AppendFormat("{0},", nDuration);

                m_Thread.Add(finput, nV == m_Project.nMaster);
                m_ThreadDevices.Add(finput, nV == m_Project.nMaster);
            }

            // The bounds list is padded with zeros to nine entries, e.g. two inputs give
            // "55000,35000,0,0,0,0,0,0,0" once the trailing comma is removed.
            if (nV < 9)
            {
                for (; nV < 9; nV++)
                {
                    sbDur.Append("0,");
                }
            }

            // Drops the trailing comma left by the last appended entry.
            sbDur = sbDur.Remove(sbDur.Length - 1, 1);

            AddLog("Generating project.", true, m_Project.strName);

            btnCreate.Enabled = false;

            lblUpdate.Text = "Starting...";

            //start video

            m_Project.nStartVideo = comboPlrStartVid.SelectedIndex + 1;

            // The start video is 1-based here; an index beyond the control count falls back to the
            // first video.
            if (m_Project.nStartVideo > nNumCtrls)
            {
                m_Project.nStartVideo = 1;
            }

            if (comboPlrStartVid.SelectedIndex == -1)
            {
                m_Project.nStartVideo = 1;
            }

            //create vid/images/js/embed folders

            DateTime now = DateTime.Now;
            // Minute, hour, day, month and year are joined with no separators or padding to name
            // the output files.
            string strOutput = string.Format("SView{0}{1}{2}{3}{4}.mp4", now.Minute, now.Hour, now.Day, now.Month, now.Year);

            string strOutputDev = string.Format("SViewdev{0}{1}{2}{3}{4}.mp4", now.Minute, now.Hour, now.Day, now.Month, now.Year);

            bool bDeviceVideo = chkOutputDev.Checked;

            if (!bDeviceVideo)
            {
                // Without a device output, the device filename repeats the main one, so [FILE2] in
                // the scripts points at the main video.
                strOutputDev = new string(strOutput);
            }

            string strPath = GetProjectPath();

            // The project path gets a separator before "player" is appended, whichever separator
            // style it already ends with.
            if (!strPath.EndsWith(Path.DirectorySeparatorChar) && !strPath.EndsWith(Path.AltDirectorySeparatorChar))
            {
                strPath += Path.DirectorySeparatorChar;
            }

            strPath += "player";

            int nPath = 0, nDirs = 0;

            if (Directory.Exists(strPath))
            {
                nPath = Directory.GetFiles(strPath).Count();
                nDirs = Directory.GetDirectories(strPath).Count();
            }

            // A player folder holding any files or subfolders is deleted completely after the user
            // agrees; declining restores the ready state and stops.
            if (nPath > 0 || nDirs > 0)
            {
                DialogResult overwrite = MiscFunctions.ShowMessage(this, "Player folder not empty", "Overwrite player folder?", MessageBoxButtons.YesNo);

                if (overwrite != DialogResult.Yes)
                {
                    toolStripStatus.Text = "Ready";
                    lblUpdate.Text = "Ready.";
                    btnCreate.Enabled = true;
                    return;
                }

                if (overwrite == DialogResult.Yes)
                {
                    if (!MiscFunctions.DeleteDir(strPath))
                    {
                        AddLog("Error deleting output directory.", true, strPath);
                        btnCreate.Enabled = true;
                        MiscFunctions.ShowMessage(this, "Error", "Output player folder could not be deleted.", MessageBoxButtons.OK);
                        toolStripStatus.Text = "Ready";
                        lblUpdate.Text = "Ready.";
                        return;
                    }

                    AddLog("Deleted output directory.", true, strPath);
                }
            }

            if (!Directory.Exists(strPath))
            {
                if (!MiscFunctions.CreateDir(strPath))
                {
                    AddLog("Error creating player directory.", true, strPath);
                    btnCreate.Enabled = true;
                    MiscFunctions.ShowMessage(this, "Error", "Could not create player folder. Please try again.", MessageBoxButtons.OK);
                    toolStripStatus.Text = "Ready";
                    lblUpdate.Text = "Ready.";
                    return;
                }
            }

            // From here strPath ends in a backslash, so subfolder and file names are appended
            // directly.
            if (!strPath.EndsWith('\\'))
            {
                strPath += '\\';
            }

            m_strPlayerFolder = new string(strPath);

            if (!MiscFunctions.CreateDir(strPath + "images"))
            {
                AddLog("Error creating player images directory.", true, strPath + "images");
                btnCreate.Enabled = true;
                MiscFunctions.ShowMessage(this, "Error", "Could not create player folder. Please try again.", MessageBoxButtons.OK);
                toolStripStatus.Text = "Ready";
                lblUpdate.Text = "Ready.";
                return;
            }

            if (!MiscFunctions.CreateDir(strPath + "js"))
            {
                AddLog("Error creating player js directory.", true, strPath + "js");
                btnCreate.Enabled = true;
                MiscFunctions.ShowMessage(this, "Error", "Could not create player folder. Please try again.", MessageBoxButtons.OK);
                toolStripStatus.Text = "Ready";
                lblUpdate.Text = "Ready.";
                return;
            }

            if (!MiscFunctions.CreateDir(strPath + "vid"))
            {
                AddLog("Error creating player vid directory.", true, strPath + "vid");
                btnCreate.Enabled = true;
                MiscFunctions.ShowMessage(this, "Error", "Could not create player folder. Please try again.", MessageBoxButtons.OK);
                toolStripStatus.Text = "Ready";
                lblUpdate.Text = "Ready.";
                return;
            }

            if (!MiscFunctions.CreateDir(strPath + "embed"))
            {
                AddLog("Error creating player embed directory.", true, strPath + "embed");
                btnCreate.Enabled = true;
                MiscFunctions.ShowMessage(this, "Error", "Could not create player folder. Please try again.", MessageBoxButtons.OK);
                toolStripStatus.Text = "Ready";
                lblUpdate.Text = "Ready.";
                return;
            }

            // Templates are read from the PF folder beside the running assembly; when that
            // directory name is empty, the player folder is used as the base instead.
            string strExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (string.IsNullOrEmpty(strExePath))
            {
                strExePath = strPath;
            }

            string[] filesImages = Directory.GetFiles(strExePath + "\\PF\\images");

            try
            {
                foreach (String strFile in filesImages)
                {
                    // File.Copy does not overwrite, but the images folder was just created empty;
                    // any copy error is logged and generation continues.
                    File.Copy(strFile, strPath + "images\\" + Path.GetFileName(strFile));
                }
            }
            catch (Exception)
            {
                btnCreate.Enabled = true;
                AddLog("Error copying template images.", true, strPath);
            }

            string strBack = "";

            // A custom page background found in the temp folder replaces the template imgback.jpg
            // and is copied under its own name.
            if (!string.IsNullOrWhiteSpace(m_Project.strPageBack) && File.Exists(m_Project.GetTempFolder() + m_Project.strPageBack))
            {
                MiscFunctions.DeleteFile(strPath + "images\\imgback.jpg");
                MiscFunctions.CopyFile(m_Project.GetTempFolder() + m_Project.strPageBack, strPath + "images\\" + m_Project.strPageBack);
                strBack = new string(m_Project.strPageBack);
            }

            string strBanner = "";

            if (!string.IsNullOrWhiteSpace(m_Project.strBanner) && File.Exists(m_Project.GetTempFolder() + m_Project.strBanner))
            {
                MiscFunctions.CopyFile(m_Project.GetTempFolder() + m_Project.strBanner, strPath + "images\\" + m_Project.strBanner);
                strBanner = new string(m_Project.strBanner);
            }

            string strStillImage = "";

            string strMainCSS = File.ReadAllText(strExePath + "\\PF\\css\\Stylesheet.css");
            // The framed stylesheet is taken before [BACK] is filled, so the embedded page never
            // gets the custom background.
            string strStyleSheetFramed = strMainCSS.Replace("[BACK]", "");

            if (!string.IsNullOrWhiteSpace(strBack))
            {
                strMainCSS = strMainCSS.Replace("[BACK]", $"background-image: url(\"images/{strBack}\");");
            }
            else
            {
                strMainCSS = strMainCSS.Replace("[BACK]", "");
            }

            MiscFunctions.CopyFile(strExePath + "\\PF\\embedcode.txt", strPath + "embed\\embedcode.txt");

            MiscFunctions.CopyFile(strExePath + "\\PF\\js\\hls.min.js", strPath + "js" + "\\hls.min.js");

            // The project's still image is used when it exists in the temp folder; otherwise the
            // start video's still is copied as still.jpg and that name is used.
            strStillImage = new string(m_Project.strStill);

            if (!string.IsNullOrWhiteSpace(strStillImage) && File.Exists(m_Project.GetTempFolder() + strStillImage))
            {
                MiscFunctions.DeleteFile(strPath + "images\\still.jpg");
                MiscFunctions.CopyFile(m_Project.GetTempFolder() + strStillImage, strPath + "images\\" + strStillImage);
            }
            else if(File.Exists(m_Project.GetTempFolder() + m_Project.listInputs[m_Project.nStartVideo - 1].strStill))
            {
                strStillImage = "still.jpg";
                MiscFunctions.DeleteFile(strPath + "images\\still.jpg");
                MiscFunctions.CopyFile(m_Project.GetTempFolder() + m_Project.listInputs[m_Project.nStartVideo - 1].strStill, strPath + "images\\still.jpg");
            }

            // The framed page lives in the embed subfolder, so its image and video paths go up one
            // level with "../".
            strStyleSheetFramed = strStyleSheetFramed.Replace("[STILLIMG]", "../images/" + strStillImage);
            strMainCSS = strMainCSS.Replace("[STILLIMG]", "images/" + strStillImage);

            var sbIndex = new StringBuilder();

            // Director cuts are written in time order as script objects, with the key divided by
            // 1000 and formatted in the invariant culture so the decimal point is always a dot,
            // e.g. key 12500 with camera 3 gives {time:12.5,cam:3}.
            foreach (var item in m_Project.listDirector.OrderBy(a => a.Key))
            {
                sbIndex.AppendFormat(CultureInfo.InvariantCulture, "{{time:{0},cam:{1}}},", item.Key / 1000.0, item.Value);
            }

            // Removes the trailing comma; an empty cut list stays empty.
            if(sbIndex.Length > 1)
            {
                sbIndex.Remove(sbIndex.Length - 1, 1);
            }

            string strMainJS = File.ReadAllText(strExePath + "\\PF\\js\\main.js");
            string strMainJSframed = File.ReadAllText(strExePath + "\\PF\\js\\main.js");

            strMainJS = strMainJS.Replace("[FILE1]", "vid/" + strOutput);
            strMainJS = strMainJS.Replace("[FILE2]", "vid/" + strOutputDev);
            // The script receives the start video as a zero-based index, while nStartVideo is
            // 1-based.
            strMainJS = strMainJS.Replace("[START]", (m_Project.nStartVideo - 1).ToString());
            strMainJS = strMainJS.Replace("[MAXVIDEOS]", nNumCtrls.ToString());
            strMainJS = strMainJS.Replace("[BANNERIMG]", strBanner);
            strMainJS = strMainJS.Replace("[DIRCUT]", sbIndex.ToString());
            strMainJS = strMainJS.Replace("[BOUNDS]", sbDur.ToString());

            string strBannerText = m_Project.strBannerText;

            if (!string.IsNullOrWhiteSpace(m_Project.strBannerText))
            {
                // Backslashes and quotes are escaped and line breaks become <br/> so the banner text
                // can be placed inside a quoted script string.
                strBannerText = m_Project.strBannerText.Replace("\\", "\\\\").Replace("\"", "\\\"");
                // Single quotes are escaped as well, so the text also fits inside a single-quoted
                // script string.
                strBannerText = strBannerText.Replace("'", "\\'");
                strBannerText = strBannerText.Replace("\r", "");
                strBannerText = strBannerText.Replace("\n", @"<br/>");

                strMainJS = strMainJS.Replace("[BANNERTEXT]", strBannerText);
                // [INITUI] becomes 1 when there is banner text or a banner image, 0 when there is
                // neither, and always 2 in the framed script.
                strMainJS = strMainJS.Replace("[INITUI]", "1");
            }
            else
            {
                strMainJS = strMainJS.Replace("[BANNERTEXT]", "");

                if(string.IsNullOrWhiteSpace(strBanner))
                {
                    strMainJS = strMainJS.Replace("[INITUI]", "0");
                }
                else
                {
                    strMainJS = strMainJS.Replace("[INITUI]", "1");
                }
            }

            strMainJSframed = strMainJSframed.Replace("[FILE1]", "../vid/" + strOutput);
            strMainJSframed = strMainJSframed.Replace("[FILE2]", "../vid/" + strOutputDev);
            strMainJSframed = strMainJSframed.Replace("[START]", (m_Project.nStartVideo - 1).ToString());
            strMainJSframed = strMainJSframed.Replace("[MAXVIDEOS]", nNumCtrls.ToString());
            // The framed script gets no banner image and no banner text.
            strMainJSframed = strMainJSframed.Replace("[BANNERIMG]", "");
            strMainJSframed = strMainJSframed.Replace("[DIRCUT]", sbIndex.ToString());
            strMainJSframed = strMainJSframed.Replace("[BANNERTEXT]", "");
            strMainJSframed = strMainJSframed.Replace("[INITUI]", "2");
            strMainJSframed = strMainJSframed.Replace("[BOUNDS]", sbDur.ToString());

            string strIndex = File.ReadAllText(strExePath + "\\PF\\index.html");

            strIndex = strIndex.Replace("[SCRIPTS]", strMainJS);
            strIndex = strIndex.Replace("[STYLES]", strMainCSS);

            // The standalone page is the index.html template with the filled script and stylesheet
            // inserted into it.
            StreamWriter swIndex = File.CreateText(strPath + "playme.html");
            swIndex.Write(strIndex);
            swIndex.Close();

            string strIframed = File.ReadAllText(strExePath + "\\PF\\iframed.html");

            strIframed = strIframed.Replace("[SCRIPTS]", strMainJSframed);
            strIframed = strIframed.Replace("[STYLES]", strStyleSheetFramed);

            // The embeddable page is written into the embed subfolder from iframed.html, using the
            // framed script and stylesheet.
            StreamWriter swIframed = File.CreateText(strPath + "embed\\iframed.html");
            swIframed.Write(strIframed);
            swIframed.Close();

            //Set up all threads

            string strFullOutput = strPath + "vid\\";
            // Both encoders write into the vid folder; each gets its own output file and the same
            // zero-based master index.
            m_Thread.SetOutputDir(strFullOutput);
            m_ThreadDevices.SetOutputDir(strFullOutput);

            m_Thread.SetOutputFile(strOutput);
            m_ThreadDevices.SetOutputFile(strOutputDev);

            m_Thread.SetMaster(m_Project.nMaster - 1);
            m_ThreadDevices.SetMaster(m_Project.nMaster - 1);

            Int64 nFrames = GetFrames();
            // The frame count is calculated by GetFrames with no arguments unless a framerate
            // other than the first combo entry is chosen; that combo text is parsed in the
            // invariant culture.
            if (comboFramerate.SelectedIndex > 0)
            {
                nFrames = GetFrames(double.Parse(comboFramerate.Text, CultureInfo.InvariantCulture));
            }

            m_Thread.SetFrames(nFrames);
            m_ThreadDevices.SetFrames(nFrames);

            // The main and device threads take their bitrate, sample rate, size and framerate
            // settings from separate combo sets and project fields; SetType marks them as 0 and 1.
            m_Thread.SetRates(comboBitrateVid.SelectedIndex, comboBitrateAudio.SelectedIndex, comboAudioSamplerate.SelectedIndex, comboOutSize.SelectedIndex, m_Project.strFramerate);
            m_ThreadDevices.SetRates(comboBitrateVidDev.SelectedIndex, comboBitrateAudioDev.SelectedIndex, comboAudioSamplerateDev.SelectedIndex, comboOutSizeDev.SelectedIndex, m_Project.strFramerateDev);

            m_Thread.SetType(0);
            m_ThreadDevices.SetType(1);

            Int64 nOutDuration = 0;

            // nOutDuration is set to 0 just above, so both threads receive 0 and 0 as start and
            // end.
            if (nOutDuration > 0)
            {
                m_Thread.SetStartEnd(0, nOutDuration);
                m_ThreadDevices.SetStartEnd(0, nOutDuration);
            }
            else
            {
                m_Thread.SetStartEnd(0, 0);
                m_ThreadDevices.SetStartEnd(0, 0);
            }

            AddLog("Started encoding", true, "");

            btnExit.Enabled = true;

            // When no device video is wanted, the device thread is marked finished and never
            // started.
            if(!bDeviceVideo)
            {
                m_ThreadDevices.SetFinished(true);
            }

            m_Thread.Start();

            if (bDeviceVideo)
            {
                m_ThreadDevices.Start();
            }
        }

        /// <summary>
        /// Closes both encoding threads if either of them is running; otherwise the click does
        /// nothing.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
            {
                m_Thread.Close();
                m_ThreadDevices.Close();

                return;
            }
        }

        /// <summary>
        /// Keeps at most one placeholder tile: nothing is added if the panel already holds one.
        /// </summary>
        private void AddPlaceholder()
        {
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    return;
                }
            }

            CComp objCtrl = new CComp(this);
            pMain.Controls.Add(objCtrl);
        }

        /// <summary>
        /// Removes and disposes the first placeholder found; the break leaves the loop at once, so
        /// the enumerator is not used after the collection has changed.
        /// </summary>
        private void RemovePlaceholder()
        {
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    pMain.Controls.Remove(objComp);
                    objComp.Dispose();
                    break;
                }
            }
        }

        /// <summary>
        /// Counts the real video controls in pMain, not counting the placeholder.
        /// </summary>
        private int GetNumCtrls()
        {
            int nNum = 0;

            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                nNum++;
            }

            return nNum;
        }

        /// <summary>
        /// Returns the real control whose ID matches, or null when none does.
        /// </summary>
        private CComp? FindCtrl(int nID)
        {
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (objComp.GetID() == nID)
                {
                    return objComp;
                }
            }

            return null;
        }

        /// <summary>
        /// Highlights the control with the given ID and records a director cut to it at the current
        /// playback time, which is clamped to 0 when negative.
        /// </summary>
        private void SelectControlByPlayerID(int nID)
        {
            Int64 nTime = m_nCurrentTime;

            if (nTime < 0)
            {
                nTime = 0;
            }

            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (nID == objComp.GetID())
                {
                    objComp.Select(true);
                    
                    // Any cut already recorded at the same time is removed first, so the new
                    // camera replaces it and Add does not meet an existing key.
                    if (m_listDirector.ContainsKey(nTime))
                    {
                        m_listDirector.Remove(nTime);
                    }
                    
                    m_listDirector.Add(nTime, nID);
                    
                    // Only a matching control records a cut and marks the project dirty; an
                    // unknown ID just deselects every control.
                    m_Project.SetDirty();
                    Text = MiscFunctions.GetTitle(m_Project);
                    
                    UpdateDirectorBox();
                }
                else
                {
                    objComp.Select(false);
                }
            }
        }

        /// <summary>
        /// Highlights only the control with the given ID and deselects the rest, without recording
        /// a director cut.
        /// </summary>
        private void SelectCam(int nCam)
        {
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (nCam == objComp.GetID())
                {
                    objComp.Select(true);
                }
                else
                {
                    objComp.Select(false);
                }
            }
        }

        /// <summary>
        /// Renumbers the real controls by their order in pMain, starting at 1, and stores the
        /// master's position in nMaster, e.g. a master in third place gives nMaster 3 and combo
        /// index 2.
        /// </summary>
        private void CtrlOrderChanged()
        {
            int n = 0;
            int nCount = GetNumCtrls();

            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                n++;

                objComp.OrderChanged();

                if (objComp.IsMaster())
                {
                    m_Project.nMaster = n;

                    // When the combo holds fewer items than that position, its selection is
                    // cleared instead.
                    if (comboMaster.Items.Count >= n)
                    {
                        comboMaster.SelectedIndex = n - 1;
                    }
                    else
                    {
                        comboMaster.SelectedIndex = -1;
                    }
                }
            }
        }

        /// <summary>
        /// When the last real control goes away the preview is stopped and the time label reset to
        /// zero; a removed placeholder ends the handler here, which keeps RemovePlaceholder from
        /// adding a placeholder back.
        /// </summary>
        private void PMain_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (GetNumCtrls() == 0)
            {
                //Stop player
                m_bPreviewRunning = false;
                m_Timer.Stop();
                m_bPaused = false;
                m_objPlaybar.SetStop();
                lblTime.Text = string.Format("{0} / {1}", MiscFunctions.GetTimesStr(0), MiscFunctions.GetTimesStr(0));
            }

            if (!GetMaster())
            {
                comboMaster.SelectedIndex = -1;
            }

            if (((CComp)e.Control).IsPlaceholder())
            {
                return;
            }

            int n = GetNumCtrls();

            // After a real control is removed, a placeholder is added if there is room, then the
            // controls are renumbered and the master combo reloaded.
            if (n < m_nVideos)
            {
                AddPlaceholder();
            }

            CtrlOrderChanged();

            ReloadMasterCombo();
        }

        /// <summary>
        /// Returns the 1-based position of the control with ID n among the real controls, e.g. IDs
        /// 4, 7, 9 give 2 for ID 7; with no match it returns the number of real controls, which is
        /// 3 here.
        /// </summary>
        private int FindCam(int n)
        {
            int nCur = 0;
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                nCur++;

                if (objComp.GetID() == n)
                {
                    return nCur;
                }
            }

            return nCur;
        }

        /// <summary>
        /// Returns the filename of the control with ID n, or "-" when no real control has that ID.
        /// </summary>
        private string FindCamName(int n)
        {
            string strName = "-";

            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (objComp.GetID() == n)
                {
                    strName = new string(objComp.GetFilename());
                    break;
                }
            }

            return strName;
        }

        private bool CamExists(int n)
        {
            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (objComp.GetID() == n)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reports whether any real control is currently marked as master.
        /// </summary>
        private bool GetMaster()
        {
            bool bMaster = false;

            foreach (CComp objComp in pMain.Controls)
            {
                if (objComp.IsPlaceholder())
                {
                    continue;
                }

                if (objComp.IsMaster())
                {
                    bMaster = true;
                    break;
                }
            }

            return bMaster;
        }

        /// <summary>
        /// A committed master choice is applied to the controls through ResetMasterCtrl, and the
        /// title is refreshed to show the unsaved change.
        /// </summary>
        private void comboMaster_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ResetMasterCtrl();
            m_Project.SetDirty();
            Text = MiscFunctions.GetTitle(m_Project);
        }
    }
}
