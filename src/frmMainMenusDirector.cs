/*
 * Loads a saved project into the main window and handles the File, View and Help menu commands,
 * the output-option info buttons and the director switch-point list. OpenProjectFile is the main
 * path: it loads the project, lets the user relink missing inputs, builds one CComp video control
 * per input in pMain, restores the output settings and refreshes every options panel. Switch
 * points live in m_listDirector, a dictionary from a time to a video control ID. Edit, insert,
 * delete and clear change that dictionary, mark the project dirty, refresh the title and then call
 * UpdateDirectorBox, which rebuilds listDir from the dictionary in time order. Each list item
 * carries its time key in Tag, and editing, deleting and the context preview read that key back.
 * The panel toggles all end in UpdateDirectorCtrls, which sizes the director panel from the height
 * the other open panels leave.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LibVLCSharp;
using LibVLCSharp.WinForms;
using Microsoft.Win32;

namespace MViewWin
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Opens a project file and rebuilds the whole window from it. A failed load leaves an
        /// empty project with a placeholder. Otherwise the inputs are checked, relinked where
        /// needed and turned into video controls, and the settings controls are then filled from
        /// the project. Errors while building controls are logged and shown, but the status bar,
        /// playbar, placeholder and panels are still reset afterwards.
        /// </summary>
        private void OpenProjectFile(string strProjectFile)
        {
            // Load returns 0 on success; -2 is treated as a project that is already open or
            // locked, and any other nonzero value as a general failure.
            int nRes = m_Project.Load(strProjectFile);
            if (nRes == -2)
            {
                // Both failure branches reset to an empty project with a placeholder before
                // telling the user, so no partly loaded state stays on screen.
                ClearProject();
                AddPlaceholder();
                AddLog("Project file already open.", true, m_Project.strName);
                MiscFunctions.ShowMessage(this, "Error", "Project is already open or locked.");
                toolStripStatus.Text = "Ready";
                return;
            }
            else if (nRes != 0)
            {
                ClearProject();
                AddPlaceholder();
                AddLog("Project load failed.", true, m_Project.strName);
                MiscFunctions.ShowMessage(this, "Error", "Project open failed.");
                toolStripStatus.Text = "Ready";
                return;
            }

            // The link for opening the output folder is shown only when the project reports a
            // non-empty output folder.
            m_strPlayerFolder = new string(m_Project.GetOutFolder());
            if (!string.IsNullOrEmpty(m_strPlayerFolder))
            {
                linkOpenOutFolder.Visible = true;
            }
            else
            {
                linkOpenOutFolder.Visible = false;
            }
            m_nDuration = m_Project.nDuration;

            // The image check boxes are checked and enabled only when the image name is set and
            // the file exists in the temp folder. They are not unchecked or disabled here, so they
            // keep whatever state they had when the file is missing.
            if (!string.IsNullOrWhiteSpace(m_Project.strPageBack) && File.Exists(m_Project.GetTempFolder() + m_Project.strPageBack))
            {
                chkPageImg.Checked = true;
                chkPageImg.Enabled = true;
            }
            if (!string.IsNullOrWhiteSpace(m_Project.strBanner) && File.Exists(m_Project.GetTempFolder() + m_Project.strBanner))
            {
                chkBanner.Checked = true;
                chkBanner.Enabled = true;
            }
            if (!string.IsNullOrWhiteSpace(m_Project.strStill) && File.Exists(m_Project.GetTempFolder() + m_Project.strStill))
            {
                chkStill.Checked = true;
                chkStill.Enabled = true;
            }

            CFormat file;
            int n = 0;
            // Each input's file, proxy, still and trim times are copied into parallel lists that
            // share the input's index. The loop below replaces the listInputs entries, so these
            // values must be read first.
            int nInput = m_Project.listInputs.Count;
            List<string> listFiles = new List<string>();
            List<string> listProxies = new List<string>();
            List<string> listStills = new List<string>();
            List<long> listStartTime = new List<long>();
            List<long> listEndTime = new List<long>();
            foreach (CFormat fmtInput in m_Project.listInputs)
            {
                listFiles.Add(fmtInput.strFile);
                listProxies.Add(fmtInput.strConvertedFile);
                listStills.Add(fmtInput.strStill);
                listStartTime.Add(fmtInput.nStartTime);
                listEndTime.Add(fmtInput.nEndTime);
            }

            List<MISSINGFILE> listMissing = new List<MISSINGFILE>();
            List<int> listNocontent = new List<int>();
            List<string> listValidFiles = new List<string>();
            // Any input path that does not exist on disk is collected so the user can relink it
            // before controls are built.
            foreach (string str in listFiles)
            {
                if (!File.Exists(str))
                {
                    MISSINGFILE ms = new MISSINGFILE(str);
                    listMissing.Add(ms);
                }
            }

            if (listMissing.Count > 0)
            {
                frmMissing dlg = new frmMissing(listMissing);
                // Closing the missing-files dialog without OK abandons the open and leaves an
                // empty project.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    ClearProject();
                    AddPlaceholder();
                    return;
                }

                // Relinking can change input paths, so the project counts as modified.
                m_Project.SetDirty();

                listMissing = dlg.m_listFiles.ToList();
                StringBuilder sb = new StringBuilder();
                foreach (MISSINGFILE ms in listMissing)
                {
                    // An entry with no new path is blanked in listFiles, which later turns it into
                    // an empty placeholder input. An entry with a new path replaces the original
                    // and is remembered in listValidFiles so that the new file is refreshed once
                    // its control exists.
                    if (!string.IsNullOrWhiteSpace(ms.strOriginal) && string.IsNullOrWhiteSpace(ms.strNew))
                    {
                        listFiles[listFiles.IndexOf(ms.strOriginal)] = "";
                        sb.AppendFormat("\n{0}\n", Path.GetFileName(ms.strOriginal));
                    }
                    else if (!string.IsNullOrWhiteSpace(ms.strOriginal) && !string.IsNullOrWhiteSpace(ms.strNew))
                    {
                        listFiles[listFiles.IndexOf(ms.strOriginal)] = ms.strNew;
                        listValidFiles.Add(ms.strNew);
                    }
                }
            }

            try
            {
                toolStripProg.Visible = true;
                // The form works on its own copy of the project's switch points; later edits
                // change m_listDirector, not m_Project.listDirector.
                m_listDirector = new Dictionary<long, int>(m_Project.listDirector);
                foreach (string str in listFiles)
                {
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // For a present file, AddFile builds the format, and then the saved proxy,
                        // still and trim times are put back onto it. If no duration is known, it
                        // is read from the converted file in the temp folder.
                        file = AddFile(str, false);
                        file.strConvertedFile = new string(listProxies[n]);
                        file.strStill = new string(listStills[n]);
                        file.nStartTime = listStartTime[n];
                        file.nEndTime = listEndTime[n];
                        if (file.nDuration == 0)
                        {
                            file.nDuration = MiscFunctions.GetDuration(m_Project.GetTempFolder() + file.strConvertedFile);
                        }
                    }
                    else
                    {
                        // A blanked input becomes an empty CFormat with bExists false and nSize 0.
                        // Because of the zero size it is put in listNocontent below and deleted
                        // after all controls are built.
                        file = new CFormat();
                        file.bExists = false;
                        file.strFile = new string(str);
                        file.nSize = 0;
                        file.strName = Path.GetFileNameWithoutExtension(str);
                        file.bInitialized = true;
                        file.strConvertedFile = new string(listProxies[n]);
                        file.strStill = new string(listStills[n]);
                        file.nStartTime = listStartTime[n];
                        file.nEndTime = listEndTime[n];
                    }
                    // n indexes listInputs and the parallel lists together, so each rebuilt format
                    // goes back to the slot it came from.
                    m_Project.listInputs[n] = new CFormat(file);
                    n++;
                    // The check runs after the increment. Once n passes m_nVideos the loop stops
                    // before a control is created, although that input's listInputs slot has
                    // already been written.
                    if (n > m_nVideos)
                    {
                        break;
                    }

                    // Progress is a percentage of the inputs handled. Example: with 3 inputs,
                    // after the second one n is 2 and the value is (int)(2 / 3 * 100) = 66.
                    toolStripProg.Value = (int)((double)n / nInput * 100.0);
                    // Each control gets the next m_nID. IDs count controls, not inputs, and the
                    // switch-point dictionary stores these IDs.
                    CComp comp = new CComp(file, m_nID, m_Project.GetTempFolder(), this, m_nVideos, m_nWidthCtrl, m_nHeightCtrl);
                    if (file.nSize == 0)
                    {
                        listNocontent.Add(m_nID);
                    }
                    comp.TabStop = true;
                    comp.SetVolume(m_objPlaybar.GetVolume());
                    // Tab order follows input order, offset from the main panel's own tab index.
                    comp.TabIndex = n + pMain.TabIndex;
                    pMain.Controls.Add(comp);
                    // Only relinked files are refreshed, so a new path gets its information
                    // rebuilt.
                    if (listValidFiles.IndexOf(file.strFile) > -1)
                    {
                        UpdateFile(m_nID, false);
                    }
                    m_nID++;
                    // The comparison uses n after the increment, so a nMaster of 1 marks the first
                    // control as master.
                    if (n == m_Project.nMaster)
                    {
                        comp.SetMaster(true);
                    }
                }

                ReloadMasterCombo();
                // The project duration is recalculated from the loaded controls rather than taken
                // from the saved value read earlier.
                m_nDuration = GetUpdateLongestDuration();
                m_Project.nDuration = m_nDuration;

                // The saved selections are combo indices and frame-rate text, for the main output
                // and for the device ("Dev") output.
                comboBitrateVid.SelectedIndex = m_Project.nBitrateVideo;
                comboBitrateAudio.SelectedIndex = m_Project.nBitrateAudio;
                comboAudioSamplerate.SelectedIndex = m_Project.nAudioSamplerate;
                comboOutSize.SelectedIndex = m_Project.nOutSize;
                comboFramerate.Text = m_Project.strFramerate;
                comboBitrateVidDev.SelectedIndex = m_Project.nBitrateVideoDev;
                comboBitrateAudioDev.SelectedIndex = m_Project.nBitrateAudioDev;
                comboAudioSamplerateDev.SelectedIndex = m_Project.nAudioSamplerateDev;
                comboOutSizeDev.SelectedIndex = m_Project.nOutSizeDev;
                comboFramerateDev.Text = m_Project.strFramerateDev;

                if (m_Project.nEnableDev == 1)
                {
                    chkOutputDev.Checked = true;
                }
                else
                {
                    chkOutputDev.Checked = false;
                }

                UpdateDirectorBox();
                // Empty inputs are deleted only after the director box and control order are set
                // up, using the same delete message as the video controls send.
                CtrlOrderChanged();
                foreach (int nCtrlID in listNocontent)
                {
                    OnVidMessage(nCtrlID, MSGS.MSG_DELETE, 0, 0);
                }

                AddLog("Project loaded.", true, m_Project.strName);

            }
            catch (Exception err)
            {
                // The failure is logged and shown, and execution continues into the common status
                // and panel reset below.
                AddLog("Cannot load videos for project.", true, err.Message);
                toolStripProg.Value = 0;
                MiscFunctions.ShowMessage(this, "Error", "Project open failed.");
            }

            // n is reused to hold the number of controls in the main panel, placeholders included.
            // A placeholder is added only while there are fewer than m_nVideos.
            n = pMain.Controls.Count;

            toolStripStatus.Text = "Ready";
            toolStripProg.Value = 0;
            toolStripProg.Visible = false;
            m_objPlaybar.SetDuration(m_nDuration);
            lblTime.Text = String.Format("{0} / {1}",
                MiscFunctions.GetTimesStr(0),
                MiscFunctions.GetTimesStr(GetUpdateLongestDuration()));

            if (n < m_nVideos)
            {
                AddPlaceholder();
            }
            else
            {
                RemovePlaceholder();
            }

            // The director panel is expanded automatically when the project already has switch
            // points.
            if (m_Project.listDirector.Count > 0)
            {
                m_bDirector = true;
                UpdateDirectorCtrls();
            }
            UpdateVidOptCtrls();
            UpdatePlrPageOptCtrls();
            UpdateSyncOptions();
            UpdateStartEnd();
            this.Text = MiscFunctions.GetTitle(m_Project);
            EnableControls(true);

            ResizeControls();
        }

        private void btnVidOptShow_Click(object sender, EventArgs e)
        {
            // Toggles the video options panel; the arrow image and the director panel height
            // follow the new state.
            m_bVidOptions = !m_bVidOptions;
            UpdateVidOptCtrls();
        }

        private void UpdateVidOptCtrls()
        {
            if (m_bVidOptions)
            {
                pnlVidOpt.Show();
                btnVidOptShow.Image = Properties.Resources.uparrow_16;
            }
            else
            {
                pnlVidOpt.Hide();
                btnVidOptShow.Image = Properties.Resources.downarrow_16;
            }

            // The director panel fills the height the other panels leave, so it is resized
            // whenever this panel is shown or hidden.
            UpdateDirectorCtrls();
        }

        private void comboOutSelectionChangeCommited(object sender, EventArgs e)
        {
            // Any committed change to an output combo marks the project modified and refreshes the
            // title.
            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        /// <summary>
        /// Checks a typed frame rate when the combo loses focus. "Auto" is accepted as is. A value
        /// above 120 is clamped to "120". Text that does not parse, and any number below 0.00001,
        /// resets the combo to its first item. Example: "150" becomes "120"; "abc" fails to parse,
        /// so d is 0 and the first item is selected.
        /// </summary>
        private void ComboFramerate_LostFocus(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            ComboBox cbox = (ComboBox)sender;
            string str = cbox.Text;
            if (str == "Auto")
            {
                return;
            }
            double d = 0.0;
            // Parsing uses the invariant culture, so "29.97" is read the same on every system
            // locale.
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || d < 0.00001 || d > 120.0)
            {
                // A failed parse leaves d at 0, so only a parsed value can reach the clamp to 120.
                if (d > 120.0)
                {
                    cbox.Text = "120";
                }
                else
                {
                    cbox.SelectedIndex = 0;
                }
            }
        }

        private void BtnInfoBitrateVid_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video bitrate for computers and tablets", "Auto selection is optimized for most devices and is recommended. The selection should not be higher than 15000k for most streaming uses and can be higher for offline playing.");
        }

        private void BtnInfoFramerateVid_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video frame rate for computers and tablets", "Auto selection is the frame rate of Cam-1 video. Optionally select a frame rate from the list.");
        }

        private void BtnInfoOutSize_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video size for computers and tablets", "Auto selection is optimized for most devices and is recommended. The selection should not be higher than 1280x720 for most streaming uses and can be higher for offline playing.");
        }

        private void BtnInfoBitrateVidDev_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video bitrate for smartphones", "Auto selection is optimized for most devices and is recommended. The selection should not be higher than 10000k for most streaming uses and can be higher for offline playing.");
        }

        private void BtnInfoFramerateDev_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video frame rate for smartphones", "Auto selection is the frame rate of Cam-1 video. Optionally select a frame rate from the list.");
        }

        private void BtnInfoOutSizeDev_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Video size for smartphones", "Auto selection is optimized for most devices and is recommended. The selection should not be higher than 1024x576 for most streaming uses and can be higher for offline playing.");
        }

        private void BtnInfoBgImg_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Background image", "Optionally select a background image for the Player. Recommended sizes are 1920x1080 – 640x360.");
        }

        private void BtnInfoBannerImg_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Banner image", "Optionally select a banner image for the Player. Recommended sizes are 1600x300 – 400x100.");
        }

        private void BtnInfoBannerText_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Banner text", "Optionally add a banner text for the Player.");
        }

        private void BtnInfoStillImg_Click(object sender, EventArgs e)
        {
            MiscFunctions.ShowMessage(this, "Still image", "Optionally select a custom still image for the Player. Recommended size is 1280x720 (16x9). First frame of the starting video is used by default.");
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status text shows "Saving project..." only during the synchronous save and
            // returns to "Ready" afterwards.
            toolStripStatus.Text = "Saving project...";
            UpdateSaveProject(false);
            toolStripStatus.Text = "Ready";
        }

        /// <summary>
        /// Before opening another project, any running conversion or device processing can be
        /// stopped, and an unsaved project can be saved. Declining to stop, or a failed save,
        /// cancels the open.
        /// </summary>
        private void openprojectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_ListConvert.Count > 0 || m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
            {
                if (MiscFunctions.ShowMessage(this, "Processing in progress", "Stop current processing?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                // Cancelling processing can change the inputs, so a true result marks the project
                // modified. The duration is recalculated for the same reason.
                if (CancelProcessing(false))
                {
                    m_Project.SetDirty();
                }
                this.Text = MiscFunctions.GetTitle(m_Project);
                m_nDuration = GetUpdateLongestDuration();
                m_Project.nDuration = m_nDuration;
            }

            if (m_Project.IsDirty())
            {
                DialogResult res = MiscFunctions.ShowMessage(this, "Project not saved", "Save the project?", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // A failed save aborts the open, so the unsaved project is not replaced.
                    if (UpdateSaveProject(true) == false)
                    {
                        MiscFunctions.ShowMessage(this, "Error", "There was an error saving project.");
                        return;
                    }
                }
                else if (res == DialogResult.Cancel)
                {
                    return;
                }
            }

            OpenProject();
        }

        private void openProjectFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens for a project that has never been saved to a file.
            if (String.IsNullOrWhiteSpace(m_Project.strFilename))
            {
                return;
            }
            string folder = Path.GetDirectoryName(m_Project.strFilename);
            if (folder != null)
            {
                // The folder is quoted so that paths with spaces reach Explorer as one argument.
                Process.Start("Explorer.exe", "\"" + folder + "\"");
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void viewLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmLog dlg = new frmLog();
            dlg.strLog = m_strLog;
            dlg.ShowDialog(this);
        }

        private void toolstripViewResizeClicked(object sender, EventArgs e)
        {
            // The resize-to-fit choice is stored in the user settings so it is kept across
            // sessions, then applied at once.
            m_bResizeToFit = toolstripViewResize.Checked;
            Properties.MViewSett.Default.ResizeToFit = m_bResizeToFit;
            Properties.MViewSett.Default.Save();
            ResizeControls();
        }


        /// <summary>
        /// Checks the license state and, unless it is 1, shows the trial dialog. The dialog type is
        /// decided in order, and later checks override earlier ones. Example: n 0 with an active
        /// trial gives type 0, n 0 with an ended trial gives type 1, and n 2 always gives type 2.
        /// Cancelling the dialog closes the main window.
        /// </summary>
        private void registerMenuItem_Click(object sender, EventArgs e)
        {
            int n = MiscFunctions.LicenseValid();
            m_nLicense = n;
            if (n == 2)
            {
                // A result of 2 disables the register menu item here as well as choosing dialog
                // type 2 below.
                registerMenuItem.Enabled = false;
            }
            if (n != 1)
            {
                bool b = MiscFunctions.Trial();
                frmTrial dlg = new frmTrial();
                if (b || n == 0)
                {
                    dlg.m_nType = 0;
                }
                if (!b)
                {
                    dlg.m_nType = 1;
                }
                if (n == 2)
                {
                    dlg.m_nType = 2;
                }
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
            }
        }

        private void helpToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // The license is checked again each time the Help menu opens, and a result of 1
            // disables the register item.
            m_nLicense = MiscFunctions.LicenseValid();
            if (m_nLicense == 1)
            {
                registerMenuItem.Enabled = false;
            }
        }

        private void fAQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo ps = new ProcessStartInfo("Explorer.exe", "https://www.vendor.example/pages/help");
            Process p = new Process();
            ps.RedirectStandardError = false;
            ps.RedirectStandardOutput = false;
            // Explorer.exe opens the address in the default browser.
            ps.UseShellExecute = true;
            p.StartInfo = ps;
            p.Start();
        }

        private void contactUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo ps = new ProcessStartInfo("Explorer.exe", "https://www.vendor.example");
            Process p = new Process();
            ps.RedirectStandardError = false;
            ps.RedirectStandardOutput = false;
            ps.UseShellExecute = true;
            p.StartInfo = ps;
            p.Start();
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Shows or hides the director panel and sizes it from the options panel height minus each
        /// other open panel and a 6-pixel gap. The result has a floor of 350. Example: pnlOpts 900,
        /// sync panel 150 open, video options 200 open, player page closed gives 900 - 156 - 206 =
        /// 538, so the director panel is 404 high and the list 340.
        /// </summary>
        private void UpdateDirectorCtrls()
        {
            int n = pnlOpts.Height;
            if (m_bDirector)
            {
                pnlDirector.Show();
                btnDirectorShow.Image = Properties.Resources.uparrow_16;
            }
            else
            {
                pnlDirector.Hide();
                btnDirectorShow.Image = Properties.Resources.downarrow_16;
            }
            if (m_bSyncOptions)
            {
                n = n - panelSync.Height - 6;
            }
            if (m_bVidOptions)
            {
                n = n - pnlVidOpt.Height - 6;
            }
            if (m_bPlrPageOptions)
            {
                n = n - pnlPlrPageOpt.Height - 6;
            }
            if (n < 350)
            {
                n = 350;
            }
            // The fixed offsets leave room for the director panel's own buttons above and below
            // the list. At the 350 floor the panel is 216 and the list 152.
            pnlDirector.Height = n - 134;
            listDir.Height = n - 198;
        }

        /// <summary>
        /// Opens the director panel and starts playback of all videos so the user can click videos
        /// to record switch points. It does nothing with no videos, and does not start playback
        /// while a preview is already running.
        /// </summary>
        private void btnStartDirInfo_Click(object sender, EventArgs e)
        {

            if (GetNumCtrls() == 0)
            {
                MiscFunctions.ShowMessage(this, "Information", "Cannot start director mode with 0 videos.");
                return;
            }

            if (!m_bDirector)
            {
                m_bDirector = true;
                UpdateDirectorCtrls();
            }

            if (m_bPreviewRunning)
            {
                return;
            }

            m_bDirector = true;
            UpdateDirectorCtrls();
            PlaybarMsg(MSGS.PBAR_PLAY, 0);

            //Show tip
            m_tipDirector.Show("Start selecting videos to generate switch points", this, pnlOpts.Left, pnlDirector.Top + 20, 5000);
        }

        /// <summary>
        /// Edits the selected switch point (bEdit true) or inserts a new one (false) through a
        /// dialog. The dialog works with one-based camera numbers, and they are mapped to control
        /// IDs by position in pMain.Controls. Any existing switch point at the chosen time is
        /// replaced, so each time keeps only one camera.
        /// </summary>
        private void EditDirectorCut(bool bEdit = true)
        {
            int iSel = (listDir.SelectedIndices.Count > 0 ? listDir.SelectedIndices[0] : -1);
            if (bEdit && iSel == -1)
            {
                return;
            }
            if (GetNumCtrls() == 0)
            {
                return;
            }
            frmEditDirector dlg = new frmEditDirector();
            dlg.m_nCamMax = GetNumCtrls();

            if (bEdit)
            {
                // The list item's Tag holds the time key, and the dictionary gives the control ID,
                // which FindCam turns into a camera number for the dialog.
                long nTime = (long)listDir.SelectedItems[0].Tag;
                int nCam = FindCam(m_listDirector[nTime]);

                dlg.m_nTime = nTime;
                dlg.m_nCam = nCam;
                dlg.m_nMinimum = 0;
                dlg.m_nMaximum = m_Project.nDuration;
                // The upper time limit starts as the project duration and is narrowed to the
                // duration of the control the switch point currently uses.
                foreach (CComp comp in pMain.Controls)
                {
                    if (!comp.IsPlaceholder())
                    {
                        if (comp.GetID() == m_listDirector[nTime])
                        {
                            dlg.m_nMaximum = comp.GetDuration();
                            break;
                        }
                    }
                }

                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                // Nothing changes unless the camera or the time was changed. The old key is
                // removed first, then any entry already at the new time, so the Add below cannot
                // hit a duplicate key.
                if (nCam != dlg.m_nCam || nTime != dlg.m_nTime)
                {
                    m_listDirector.Remove(nTime);
                    if (m_listDirector.ContainsKey(dlg.m_nTime))
                    {
                        m_listDirector.Remove(dlg.m_nTime);
                    }

                    // The loop picks the control at position m_nCam - 1. Example: camera 2 maps to
                    // pMain.Controls[1] and its ID is stored. A camera number outside the control
                    // count adds nothing.
                    for (int n = 0; n < GetNumCtrls(); n++)
                    {
                        if (n == dlg.m_nCam - 1)
                        {
                            CComp comp = (CComp)pMain.Controls[n];
                            m_listDirector.Add(dlg.m_nTime, comp.GetID());
                        }
                    }
                }
            }
            else
            {
                //Insert new
                dlg.m_nTime = 0;
                // A new switch point starts at time 0 on camera 1, limited to the project
                // duration.
                dlg.m_nMinimum = 0;
                dlg.m_nMaximum = m_Project.nDuration;
                dlg.m_nCam = 1;
                dlg.m_bEdit = false;
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                // Inserting at a time that already has a switch point replaces it.
                if (m_listDirector.ContainsKey(dlg.m_nTime))
                {
                    m_listDirector.Remove(dlg.m_nTime);
                }

                for (int n = 0; n < GetNumCtrls(); n++)
                {
                    if (n == dlg.m_nCam - 1)
                    {
                        CComp comp = (CComp)pMain.Controls[n];
                        m_listDirector.Add(dlg.m_nTime, comp.GetID());
                    }
                }

            }

            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
            UpdateDirectorBox();
        }

        /// <summary>
        /// When the list's context menu opens, the selected item's time is remembered for the
        /// preview command.
        /// </summary>
        private void ContDir_Opened(object sender, EventArgs e)
        {
            if (listDir.SelectedIndices.Count == 0)
            {
                return;
            }
            ListViewItem item = listDir.SelectedItems[0];
            m_nPreviewTime = (long)item.Tag;
        }

        /// <summary>
        /// Seeks every real video control to the remembered time, then resets it to -1, the value
        /// meaning nothing is pending.
        /// </summary>
        private void OnDirContextPreview(object sender, EventArgs e)
        {
            if (m_nPreviewTime == -1)
            {
                return;
            }
            foreach (CComp comp in pMain.Controls)
            {
                if (!comp.IsPlaceholder())
                {
                    comp.SeekTo(m_nPreviewTime, false);
                }
            }
            m_nPreviewTime = -1;
        }

        /// <summary>
        /// Selects the list item whose time key equals nTime and returns its index, or -1 when no
        /// item has that time.
        /// </summary>
        private int SelectDirector(long nTime)
        {
            int iSel = -1;
            foreach (ListViewItem item in listDir.Items)
            {
                iSel++;
                if (nTime == (long)item.Tag)
                {
                    item.Selected = true;
                    return iSel;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes the selected switch point, rebuilds the list and selects the item before the
        /// deleted one. Example: deleting index 3 of 5 selects index 2 of the remaining 4; deleting
        /// index 0 gives -1, which is clamped to 0.
        /// </summary>
        private void DeleteDirector()
        {
            int iSel = (listDir.SelectedIndices.Count > 0 ? listDir.SelectedIndices[0] : -1);
            if (iSel == -1)
            {
                return;
            }

            long nTime = (long)listDir.SelectedItems[0].Tag;

            m_listDirector.Remove(nTime);

            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
            UpdateDirectorBox();

            iSel--;
            if (listDir.Items.Count > 0)
            {
                if (iSel >= listDir.Items.Count)
                {
                    iSel = listDir.Items.Count - 1;
                }
                if (iSel < 0)
                {
                    iSel = 0;
                }
                listDir.Items[iSel].Selected = true;
                listDir.Items[iSel].Focused = true;
            }

        }

        private void listDir_DoubleClick(object sender, EventArgs e)
        {
            EditDirectorCut(true);
        }

        /// <summary>
        /// Rebuilds listDir from the dictionary in ascending time order. Entries whose control ID
        /// no longer maps to a camera or a control are skipped in the display but stay in the
        /// dictionary.
        /// </summary>
        private void UpdateDirectorBox()
        {
            listDir.BeginUpdate();
            listDir.Items.Clear();
            foreach (KeyValuePair<long, int> pair in m_listDirector.OrderBy(a => a.Key))
            {
                if (!CamExists(pair.Value))
                {
                    continue;
                }
                if (FindCtrl(pair.Value) == null)
                {
                    continue;
                }
                // The columns are the camera number, the camera name and the formatted time. The
                // time key itself is kept in Tag for edit, delete and preview.
                ListViewItem item = new ListViewItem(
                    new String[] {
                        String.Format("Cam-{0}", FindCam(pair.Value)),
                        new String(FindCamName(pair.Value)),
                        new String(MiscFunctions.GetTimesStr(pair.Key)) });
                item.Tag = pair.Key;
                listDir.Items.Add(item);
            }
            listDir.EndUpdate();
        }

        private void btnDirectorShow_Click(object sender, EventArgs e)
        {
            // Toggles the director panel, and shows the usage help each time the panel is opened.
            m_bDirector = !m_bDirector;
            UpdateDirectorCtrls();
            if (m_bDirector)
            {
                MiscFunctions.ShowMessage(this, "Director options", "Click the Start switch point selections button to start playing all videos. During playback, click on the videos to select preferred camera angles at preferred time points. The selected switch points will be recorded and used for automatic switching to the selected camera angles at the selected time points. You can edit, delete, insert, and clear the switch points using the corresponding buttons.\n\nUse the master playbar to play/pause, stop, fast forward, and rewind all videos to your preferred time points.");
            }
        }

        private void btnDirectorEdit_Click(object sender, EventArgs e)
        {
            EditDirectorCut(true);
        }

        private void btnDirectorInsert_Click(object sender, EventArgs e)
        {
            EditDirectorCut(false);
        }

        private void btnDirectorDelete_Click(object sender, EventArgs e)
        {
            DeleteDirector();
        }

        private void listDir_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteDirector();
            }
        }

        /// <summary>
        /// Clears every switch point after confirmation. The list is emptied directly because
        /// UpdateDirectorBox is not called here, and SelectCam(0) is called once the points are
        /// gone.
        /// </summary>
        private void btnDirectorClear_Click(object sender, EventArgs e)
        {
            if (m_listDirector.Count == 0)
            {
                return;
            }
            if (MiscFunctions.ShowMessage(this, "Question", "Clear switch points?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_listDirector.Clear();
                listDir.Items.Clear();
                m_Project.SetDirty();
                this.Text = MiscFunctions.GetTitle(m_Project);
                SelectCam(0);
            }

        }
        /// <summary>
        /// Selected items are drawn with fixed colours, and deselected items go back to the list's
        /// own colours, so the selection stays visible when the list loses focus.
        /// </summary>
        private void listDir_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                e.Item.BackColor = Color.CornflowerBlue;
                e.Item.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                e.Item.BackColor = listDir.BackColor;
                e.Item.ForeColor = listDir.ForeColor;
            }
        }
    }
}
