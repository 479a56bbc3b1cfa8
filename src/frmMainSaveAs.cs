using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using LibVLCSharp.WinForms;
using LibVLCSharp.Shared;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Globalization;
using Application = System.Windows.Forms.Application;

namespace MViewWin
{
    public partial class frmMain : Form
    {
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // first make sure active project!!
                if (string.IsNullOrWhiteSpace(m_Project.strFilename) || !File.Exists(m_Project.strFilename))
                {
                    MiscFunctions.ShowMessage(this, "No active project", "No project to save.", MessageBoxButtons.OK);
                    return;
                }

                // save old path for cleanup
                string tempOld = m_Project.GetTempFolder();

                // save project by getting filename
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = Path.GetFileNameWithoutExtension(m_Project.strFilename);
                dlg.InitialDirectory = m_Project.GetProjectFolder();
                dlg.AddExtension = true;
                dlg.CheckPathExists = true;
                dlg.OverwritePrompt = true;
                dlg.Title = "Save project as";
                dlg.Filter = "SwitchView project files (*.svp)|*.svp|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // unlock current and create new
                m_Project.Unlock();
                // The copy gets the new name and settings, while m_Project keeps pointing at the
                // old project until the save is finished.
                CProject saveProj = new CProject(m_Project);

                // find the files that need to be moved or renamed
                //   get values for new project
                string strSaveFilename = dlg.FileName;
                string path = Path.GetDirectoryName(strSaveFilename)!;
                if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
                {
                    // Put the locks back as they were so the current project stays open and
                    // unchanged.
                    saveProj.Unlock();
                    m_Project.Lock();
                    MiscFunctions.ShowMessage(this, "Error", "Invalid path", MessageBoxButtons.OK);
                    return;
                }
                string projName = Path.GetFileNameWithoutExtension(strSaveFilename);
                saveProj.strFilename = strSaveFilename;
                saveProj.strName = projName;
                // The folder is "temp_<name>\" beside the new project file. The trailing backslash
                // lets later code build paths by joining strings, e.g. "C:\Proj\temp_demo\" +
                // "cam1.mp4".
                string tempPath = Path.Join(path, String.Format(@"temp_{0}\", projName));
                // create temp folder for files
                if (!Directory.CreateDirectory(tempPath).Exists)
                {
                    saveProj.Unlock();
                    m_Project.Lock();
                    AddLog("Could not create temp folder.", true, tempPath);
                    MiscFunctions.ShowMessage(this, "Error", "Could not create temp folder.", MessageBoxButtons.OK);
                    return;
                }

                // any input left in project input file, may need moving
                // that have not been cancelled or overwritten
                for (int ix = 0; ix < saveProj.listInputs.Count; ix++)
                {
                    CFormat fmat = saveProj.listInputs[ix];
                    // Deleted inputs are skipped. Any other input is looked up by ID among the
                    // non-placeholder panels.
                    if (fmat.nState != (int)EState.Deleted)
                    {
                        bool bFound = false;
                        CFormat? filesWith = fmat;
                        foreach (CComp ctrl in pMain.Controls)
                        {
                            if (!ctrl.IsPlaceholder())
                            {
                                if (fmat.nState == (int)EState.Changed)
                                {
                                    if (ctrl.GetFormatUpdated().nID == fmat.nID)
                                    {
                                        filesWith = ctrl.GetFormatUpdated();
                                        bFound = false;
                                        break;
                                    }

                                }
                                if (ctrl.GetFormat().nID == fmat.nID)
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                        // Files are moved only when no panel's current format matched the input's
                        // ID: the input's own files, or for a replaced input the panel's updated
                        // format's files.
                        if (!bFound)
                        {
                            if (!MiscFunctions.MoveFile(tempOld + filesWith.strConvertedFile, tempPath + filesWith.strConvertedFile))
                            {
                                AddLog("Could not move file", true, filesWith.strConvertedFile);
                            }
                            if (!MiscFunctions.MoveFile(tempOld + filesWith.strStill, tempPath + filesWith.strStill))
                            {
                                AddLog("Could not move file", true, filesWith.strStill);
                            }
                        }
                    }
                }

                // all video files are converted
                int nV = 0;
                // The input list is rebuilt below from the panels. It ends up with one entry per
                // non-placeholder panel, and never more than m_nVideos entries.
                saveProj.listInputs.Clear();
                saveProj.SetDirty();
                // first set the new temp folder path and show video is saved
                foreach (CComp ctrl in pMain.Controls)
                {
                    if (!ctrl.IsPlaceholder())
                    {
                        ctrl.SetTempDirectory(saveProj.GetTempFolder());
                        ctrl.SetNewVidSaved();
                    }
                }
                // now move files
                foreach (CComp ctrl in pMain.Controls)
                {
                    if (!ctrl.IsPlaceholder())
                    {
                        nV++;
                        // shouldn't ever exceed
                        if (nV > m_nVideos)
                        {
                            break;
                        }
                        // reset the project input
                        saveProj.listInputs.Add(new CFormat(ctrl.GetFormat()));
                        // copy still images
                        if (ctrl.NewStill())
                        {
                            ctrl.ResetNewStill();
                            // new object. move it
                            // move still file
                            MiscFunctions.MoveFile(tempOld + "imgtemp_" + ctrl.GetID().ToString() + ".jpg", tempPath + ctrl.GetFormat().strStill);
                            ctrl.SetReadyStill();
                        }
                        else
                        {
                            // copy it
                            MiscFunctions.CopyFile(tempOld + ctrl.GetFormat().strStill, tempPath + ctrl.GetFormat().strStill);
                        }
                        // copy video file
                        MiscFunctions.CopyFile(tempOld + ctrl.GetFormat().strConvertedFile, tempPath + ctrl.GetFormat().strConvertedFile);
                    }
                }
                saveProj.listDirector.Clear();
                // The switching timeline is written in key order. Each value is mapped through
                // FindCam before it is stored.
                var sorted = m_listDirector.OrderBy(a => a.Key);
                Dictionary<long, int> listTmp = new Dictionary<long, int>();
                foreach (KeyValuePair<long, int> kvp in sorted)
                {
                    listTmp.Add(kvp.Key, FindCam(kvp.Value));
                }
                saveProj.listDirector.AddRange(listTmp);
                // Start video and master are stored as index + 1, so the first entry becomes 1 and
                // no selection (-1) becomes 0.
                saveProj.nStartVideo = comboPlrStartVid.SelectedIndex + 1;
                saveProj.nMaster = comboMaster.SelectedIndex + 1;
                // The bitrate, sample rate and size settings store the raw combo index, which is
                // -1 when nothing is selected.
                saveProj.nBitrateVideo = comboBitrateVid.SelectedIndex;
                saveProj.nBitrateAudio = comboBitrateAudio.SelectedIndex;
                saveProj.nAudioSamplerate = comboAudioSamplerate.SelectedIndex;
                saveProj.nOutSize = comboOutSize.SelectedIndex;
                double dFR = 0.0;
                // The frame rate text is kept only if it parses as a number, e.g. "29.97".
                // Anything else is stored as "Auto".
                if (double.TryParse(comboFramerate.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dFR))
                {
                    saveProj.strFramerate = new(comboFramerate.Text);
                }
                else
                {
                    saveProj.strFramerate = "Auto"; // or default
                }

                saveProj.nBitrateVideoDev = comboBitrateVidDev.SelectedIndex;
                saveProj.nBitrateAudioDev = comboBitrateAudioDev.SelectedIndex;
                saveProj.nAudioSamplerateDev = comboAudioSamplerateDev.SelectedIndex;
                saveProj.nOutSizeDev = comboOutSizeDev.SelectedIndex;
                dFR = 0.0;
                if (double.TryParse(comboFramerateDev.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dFR))
                {
                    saveProj.strFramerateDev = new(comboFramerateDev.Text);
                }
                else
                {
                    saveProj.strFramerateDev = "Auto";  // or default
                }

                saveProj.nEnableDev = chkOutputDev.Checked ? 1 : 0;

                // move additional images
                // background
                if (string.IsNullOrEmpty(m_strPageBackgr))
                {
                    // only copy if img page check is enabled and file name exists
                    if (chkPageImg.Checked && !string.IsNullOrWhiteSpace(saveProj.strPageBack))
                    {
                        MiscFunctions.CopyFile(tempOld + saveProj.strPageBack, tempPath + saveProj.strPageBack);
                    }
                }
                // set up for moving "new" file
                if (!chkPageImg.Checked)
                {
                    saveProj.strPageBack = string.Empty;
                    if (!string.IsNullOrEmpty(m_strPageBackgr))
                    {
                        MiscFunctions.DeleteFile(tempOld + m_strPageBackgr);
                    }
                }
                else
                {
                    // if m_strPageBackgr is not empty it is "new"
                    if (!string.IsNullOrEmpty(m_strPageBackgr))
                    {
                        // file should be
                        saveProj.strPageBack = "imgBack" + Path.GetExtension(m_strPageBackgr);
                        MiscFunctions.MoveFile(tempOld + m_strPageBackgr, tempPath + saveProj.strPageBack);
                    }
                }
                // always empty it as it's been moved or copied
                m_strPageBackgr = string.Empty;

                // banner
                if (string.IsNullOrWhiteSpace(m_strBanner))
                {
                    // only copy if banner check is enabled and file name exists
                    if (chkBanner.Checked && !string.IsNullOrWhiteSpace(saveProj.strBanner))
                    {
                        MiscFunctions.CopyFile(tempOld + saveProj.strBanner, tempPath + saveProj.strBanner);
                    }
                }
                // set up for moving "new" file
                if (!chkBanner.Checked)
                {
                    saveProj.strBanner = string.Empty;
                    if (!string.IsNullOrEmpty(m_strBanner))
                    {
                        MiscFunctions.DeleteFile(tempOld + m_strBanner);
                    }
                }
                else
                {
                    // if m_strBanner is not empty it is "new"
                    if (!string.IsNullOrEmpty(m_strBanner))
                    {
                        // file should be
                        saveProj.strBanner = "imgBanner" + Path.GetExtension(m_strBanner);
                        MiscFunctions.MoveFile(tempOld + m_strBanner, tempPath + saveProj.strBanner);
                    }
                }
                // always empty it as it's been moved or copied
                m_strBanner = string.Empty;

                // hold-page
                if (string.IsNullOrEmpty(m_strStill))
                {
                    // only copy if still check is enabled and file name exists
                    if (chkStill.Checked && !string.IsNullOrWhiteSpace(saveProj.strStill))
                    {
                        MiscFunctions.CopyFile(tempOld + saveProj.strStill, tempPath + saveProj.strStill);
                    }
                }
                // set up for moving "new" file
                if (!chkStill.Checked)
                {
                    saveProj.strStill = string.Empty;
                    if (!string.IsNullOrEmpty(m_strStill))
                    {
                        MiscFunctions.DeleteFile(tempOld + m_strStill);
                    }
                }
                else
                {
                    // if m_strStill is not empty it is "new"
                    if (!string.IsNullOrEmpty(m_strStill))
                    {
                        // file should be
                        saveProj.strStill = "imgStill" + Path.GetExtension(m_strStill);
                        MiscFunctions.MoveFile(tempOld + m_strStill, tempPath + saveProj.strStill);
                    }
                }
                // always empty it as it's been moved or copied
                m_strStill = string.Empty;

                // save the project file
                if (saveProj.Save())
                {
                    // now set , inform, etc
                    AddLog("Project saved.", true, saveProj.strName);
                    Text = MiscFunctions.GetTitle(saveProj);
                    toolStripStatus.Text = "Project saved";
                }
                else
                {
                    // error
                    AddLog("Project save failed.", true, saveProj.strName);
                    // The title shows the new project even when the save fails, because the new
                    // project becomes current below either way.
                    Text = MiscFunctions.GetTitle(saveProj);
                    MiscFunctions.ShowMessage(this, "Error", "Project save failed.", MessageBoxButtons.OK);
                }
                // unlock and reload it, unlock new project
                saveProj.Unlock();
                // The saved copy becomes the current project. The old temp folder is left on disk.
                m_Project = new CProject(saveProj);
                // for safety reset these temp paths : they both exist
                m_strPlayerFolder = new string(m_Project.GetOutFolder());
            }
            catch (Exception ex)
            {
                // Any exception ends the whole operation with a single generic message; it is
                // logged, and the current project gets its lock back.
                AddLog("Project save failed.", true, ex.Message);
                m_Project.Lock();
                MiscFunctions.ShowMessage(this, "Error", "An error occurred while creating project files. Please check input.", MessageBoxButtons.OK);
                return;
            }
        }


        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
