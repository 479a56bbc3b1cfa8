/*
 * Handles the lifecycle of a project in the main form: creating, clearing, opening and saving it,
 * and keeping the master and start-video combos and the preview speed in line with the camera
 * controls. The camera controls are the CComp children of pMain, and placeholders among them are
 * skipped. m_Project holds the state that goes to disk. NewProject stops any processing through
 * CancelProcessing, offers a save through UpdateSaveProject, then calls ClearProject before a
 * fresh CProject is set up. Saving rebuilds the input list from the controls, deletes temp files
 * nothing refers to any more, gives pending images fixed names and then writes the file.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MViewWin.Properties;
using LibVLCSharp.Shared;
using System.ComponentModel;

namespace MViewWin
{
    public partial class frmMain: Form
    {
		/// <summary>
		/// Makes one non-placeholder control the master: the one whose position among
		/// non-placeholder controls equals comboMaster's index. That position is stored 1-based, so
		/// index 1 marks the second real control and sets nMaster to 2. With index -1 no control
		/// matches, every control is set to non-master and nMaster is left unchanged.
		/// </summary>
		private void ResetMasterCtrl()
		{
            int nMaster = comboMaster.SelectedIndex;

            // When there are fewer controls than the selected index, only the combo selection is
            // cleared and no control is touched.
            if (GetNumCtrls() < nMaster)
            {
                comboMaster.SelectedIndex = -1;
                return;
            }

            int nCounter = 0;
            foreach (CComp comp in pMain.Controls)
            {
                if (!comp.IsPlaceholder())
                {
                    if (nCounter == nMaster)
                    {
                        comp.SetMaster(true);
                        m_Project.nMaster = nMaster + 1;
                    }
                    else
                        comp.SetMaster(false);

                    nCounter++;
                }
            }
        }

        /// <summary>
        /// Ignored until m_bInitialized is set, so combo changes made while the form is being set
        /// up do not reach the controls.
        /// </summary>
        private void listPreviewSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bInitialized)
                return;

            UpdateSpeed();
        }

        /// <summary>
        /// Maps the combo index to a speed percentage: 0→25, 1→50, 2→100, 3→125, 4→150, 5→200. Any
        /// other index, including -1, keeps the default of 100. The value is pushed to every
        /// non-placeholder control.
        /// </summary>
        private void UpdateSpeed()
        {
			int nSpeed = 100;
			int nSel = comboPreviewSpeed.SelectedIndex;
			switch (nSel)
            {
				case 0:
                    nSpeed = 25;
                    break;
				case 1:
                    nSpeed = 50;
                    break;
				case 2:
                    nSpeed = 100;
                    break;
				case 3:
                    nSpeed = 125;
                    break;
				case 4:
                    nSpeed = 150;
                    break;
				case 5:
                    nSpeed = 200;
                    break;
			}

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
					comp.SetSpeed(nSpeed);
			}
		}

		/// <summary>
		/// Refills both combos with "Cam-1" to "Cam-N", where N is GetNumCtrls(), then turns the
		/// stored 1-based values into 0-based selections. For example, nStartVideo 3 selects index
		/// 2 when there are four controls, but clears the selection when there are only two.
		/// </summary>
		private void ReloadMasterCombo()
		{
			int nCtrls = GetNumCtrls();

			comboPlrStartVid.Items.Clear();
			for (int n = 0; n < nCtrls; n++)
				comboPlrStartVid.Items.Add(string.Format("Cam-{0}", n + 1));
			if (nCtrls >= m_Project.nStartVideo)
				comboPlrStartVid.SelectedIndex = m_Project.nStartVideo - 1;
			else
				comboPlrStartVid.SelectedIndex = -1;

			comboMaster.Items.Clear();
			for (int n = 0; n < nCtrls; n++)
				comboMaster.Items.Add(string.Format("Cam-{0}", n + 1));
			if (nCtrls >= m_Project.nMaster)
				comboMaster.SelectedIndex = m_Project.nMaster - 1;
			else
				comboMaster.SelectedIndex = -1;
		}

		/// <summary>
		/// Returns the folder of the project file, or an empty string when there is no filename or
		/// no folder can be taken from it.
		/// </summary>
		private string GetProjectPath()
		{
			string strDirectory = string.Empty;
			string? strPath = string.IsNullOrEmpty(m_Project.strFilename) ? null : Path.GetDirectoryName(m_Project.strFilename);
			if(!string.IsNullOrEmpty(strPath))
				strDirectory = strPath;

			return strDirectory;
		}

		/// <summary>
		/// Closes every conversion thread and resets each control whose format ID matches that
		/// thread. Matching controls are kept if they hold a new video; otherwise they are closed
		/// and removed. Then the worker threads are stopped. Returns true when any control was
		/// removed, so the caller can mark the project as changed.
		/// </summary>
		private bool CancelProcessing(bool bExit)
		{
			m_bCanceling = true;
			bool bDelete = false;

			string strTempFolder = m_Project.GetTempFolder();
			foreach (CThreadConvert thrd in m_ListConvert)
			{
				int nId = thrd.GetFmtID();
				thrd.Close();
				foreach (CComp comp in pMain.Controls)
				{
					// The format ID is what ties a conversion thread to the control whose input it
					// is converting.
					if (comp.GetFormat().nID == nId)
					{
						comp.Start(false, false);
						comp.SetStillDefault();
						if (comp.NewStill())
							MiscFunctions.DeleteFile(strTempFolder + "imgtemp_" + comp.GetID().ToString() + ".jpg");
						if (comp.IsNewVid())
							comp.ResetNewVid();
						else
						{
							comp.Close();
							// Gives the control 100 ms after Close before it is taken out of the
							// panel.
							Thread.Sleep(100);
							comp.Remove();
							bDelete = true;
						}
					}
				}
			}
			// Cleared only after every thread in it has been closed; the canceling flag is dropped
			// just after.
			m_ListConvert.Clear();
			m_bCanceling = false;

			// If either worker is running, both are asked to close, and bExit is passed on to
			// each.
			if (m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
            {
				m_Thread.Close(bExit);
				m_ThreadDevices.Close(bExit);
            }

            int nCounter = 0;
			if (m_Thread.IsRunning())
            {
				// Polls every 10 ms, at most 1500 times (about 15 seconds), then goes on even if
				// the thread has not finished.
				while (!m_Thread.IsFinished() && nCounter < 1500)
				{
					Thread.Sleep(10);
					nCounter++;
				}
			}

			if (m_ThreadDevices.IsRunning())
			{
				nCounter = 0;
				while (!m_ThreadDevices.IsFinished() && nCounter < 1500)
				{
					Thread.Sleep(10);
					nCounter++;
				}
			}

			return bDelete;
		}

		private void NewProject()
		{
			// Check if we've got stuff on
			if (m_ListConvert.Count > 0 || m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
			{
				if (MiscFunctions.ShowMessage(this, "Processing in progress", "Stop current processing?",
					MessageBoxButtons.YesNo) != DialogResult.Yes)
					return;

				// A true result means controls were removed, so the project has changed.
				if (CancelProcessing(false))
					m_Project.SetDirty();

				Text = MiscFunctions.GetTitle(m_Project);
				// The longest duration is worked out again because removed controls may have held
				// the longest video.
				m_nDuration = GetUpdateLongestDuration();
				m_Project.nDuration = m_nDuration;
			}

			// Check if the old project needs saving
			if (m_Project.IsDirty())
			{
				DialogResult res = MiscFunctions.ShowMessage(this, "Project not saved", "Save the project?",
					MessageBoxButtons.YesNo);
				// Yes saves, and a failed save stops the new project; any answer other than Yes or
				// Cancel drops the unsaved changes.
				if (res == DialogResult.Yes)
				{
					if (!UpdateSaveProject(true))
					{
						MiscFunctions.ShowMessage(this, "Error", "There was an error saving project.", MessageBoxButtons.OK);
						return;
					}
				}
				else if (res == DialogResult.Cancel)
					return;
			}

			// Runs while m_Project is still the old project, because ClearProject finds the files
			// to delete through its temp folder.
			ClearProject();

			// All cameras controls off
			EnableControls(false);

			linkOpenOutFolder.Visible = false;

			m_bSyncOptions = false;
			m_bVidOptions = false;
			m_bPlrPageOptions = false;
			m_bDirector = false;
			UpdateSyncOptions();
			UpdateDirectorBox();
			UpdatePlrPageOptCtrls();
			UpdateVidOptCtrls();
			ResizeWindow();

			m_Project = new CProject();
			ReloadMasterCombo();

			AddPlaceholder();

			// Open new project window
			frmProject wndNewProject = new frmProject();

			// If the dialog is cancelled, the form is left with a cleared project that has no
			// name.
			if (wndNewProject.ShowDialog(this) != DialogResult.OK)
				return;

			try
			{
                Directory.CreateDirectory(wndNewProject.m_strDirectory);
                // The temp folder sits beside the project file. For example, directory C:\P and
                // name demo give C:\P\temp_demo and C:\P\demo.svp.
                string strDir = string.Format(@"{0}\temp_{1}", wndNewProject.m_strDirectory, wndNewProject.m_strName);
				if (!Directory.Exists(strDir))
                    Directory.CreateDirectory(strDir);

				m_Project.strName = wndNewProject.m_strName;
				m_Project.strFilename = Path.Join(wndNewProject.m_strDirectory, wndNewProject.m_strName + ".svp");
				if (!m_Project.Save())
				{
					AddLog("Project save failed.", true);
					MiscFunctions.ShowMessage(this, "Error", "Error saving project.", MessageBoxButtons.OK);
					return;
				}
			}
			catch (Exception)
            {
				// On any exception the project is reset and NewProject runs again, showing the
				// dialog once more. After that call returns, the log and title lines below still
				// run.
				MiscFunctions.ShowMessage(this, "Error",
					"An error occurred while creating project files. Please check input.", MessageBoxButtons.OK);
				m_Project = new CProject();
				NewProject();
			}

			AddLog("New project.", true, m_Project.strName);

			Text = MiscFunctions.GetTitle(m_Project);
		}

		/// <summary>
		/// Makes sure a project file exists, asking for a name when there is none and writing the
		/// file once if it is missing. It then removes temp files that are no longer used, rebuilds
		/// listInputs and the director list from the controls, copies the UI settings into the
		/// project and saves. Returns true only when the final Save succeeds.
		/// </summary>
		private bool UpdateSaveProject(bool bClose)
		{
			if (string.IsNullOrWhiteSpace(m_Project.strFilename) || !File.Exists(m_Project.strFilename))
			{
                string strDirectory = string.Empty;

				if (string.IsNullOrWhiteSpace(m_Project.strFilename))
				{
					frmProject wndNewProject = new frmProject();
					if (wndNewProject.ShowDialog(this) == DialogResult.Cancel)
						return false;
					
					// Replacing the project is fine here because the inputs, director list and
					// settings are all filled again from the UI further down.
					m_Project = new CProject();
					strDirectory = new string(wndNewProject.m_strDirectory);
					m_Project.strName = new string(wndNewProject.m_strName);
					m_Project.strFilename = Path.Join(wndNewProject.m_strDirectory, 
						wndNewProject.m_strName + ".svp");
				}
				else
                {
					string? strDir = Path.GetDirectoryName(m_Project.strFilename);
					if(strDir != null)
						strDirectory = strDir;
				}

                try
                {					
					if (!Directory.Exists(strDirectory))
						Directory.CreateDirectory(strDirectory);

					if (!Directory.Exists(strDirectory + "\\temp"))
						Directory.CreateDirectory(strDirectory + "\\temp");
					if (!m_Project.Save())
                    {
						AddLog("Project save failed.", true);
						MiscFunctions.ShowMessage(this, "Error", "Error saving project.", MessageBoxButtons.OK);
						return false;
					}
				}
                catch (Exception)
                {
                    MiscFunctions.ShowMessage(this, "Error", "An error occurred while saving project.", MessageBoxButtons.OK);
                    return false;
                }
			}

			// After the block above the file must exist; if it does not, the save is stopped here.
			if (!File.Exists(m_Project.strFilename))
            {
				MiscFunctions.ShowMessage(this, "Error", "Project file \"" + m_Project.strFilename + "\"not found.", MessageBoxButtons.OK);
				return false;
			}

			// Delete unused files
			string tempFolder = m_Project.GetTempFolder();
			// Entries marked Deleted lose their converted file and still. For a Changed entry
			// whose ID matches a control's updated format, the files of that control's original
			// format are deleted. Any other entry is kept only if some control's current format
			// has the same ID; otherwise its files are deleted.
			for (int n = 0; n < m_Project.listInputs.Count; n++)
			{
				CFormat fmt = m_Project.listInputs[n];
				if (fmt.nState == (int)EState.Deleted)
                {
                    if (!MiscFunctions.DeleteFile(tempFolder + fmt.strConvertedFile))
                        AddLog("Could not delete file", true, fmt.strConvertedFile);
                    if (!MiscFunctions.DeleteFile(tempFolder + fmt.strStill))
                        AddLog("Could not delete file", true, fmt.strStill);
                }
				else
                {
					bool bFound = false;
                    CFormat fmtComp = fmt;
					foreach (CComp comp in pMain.Controls)
					{
						if (!comp.IsPlaceholder())
                        {
							if (fmt.nState == (int)EState.Changed)
                            {
								if (comp.GetFormatUpdated().nID == fmt.nID)
                                {
                                    bFound = false;
									fmtComp = comp.GetFormatOriginal();
									break;
								}
							}
							if (comp.GetFormat().nID == fmt.nID)
							{
								bFound = true;
								break;
							}
						}
					}
					if (!bFound)
                    {
						if (!MiscFunctions.DeleteFile(tempFolder + fmtComp.strConvertedFile))
							AddLog("Could not delete file", true, fmtComp.strConvertedFile);
						if (!MiscFunctions.DeleteFile(tempFolder + fmtComp.strStill))
							AddLog("Could not delete file", true, fmtComp.strStill);
                    }
                }
			}

			// Update the input formats
			int nCount = 0;
			// The saved input list is rebuilt from scratch in the order the controls appear in the
			// panel.
			m_Project.listInputs.Clear();
			m_Project.SetDirty();

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					comp.SetNewVidSaved();
				}
			}

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					nCount++;
					// Only the first m_nVideos real controls are stored. For example, with
					// m_nVideos at 4 and six controls, the last two are left out.
					if (nCount > m_nVideos)
						break;

					m_Project.listInputs.Add(new CFormat(comp.GetFormat()));

					// A pending still is promoted: the old still is deleted, the temp snapshot is
					// copied over the format's still name, and then the snapshot is removed.
					if (comp.NewStill())
					{
						comp.ResetNewStill();
						MiscFunctions.DeleteFile(tempFolder + comp.GetFormat().strStill);
						File.Copy(tempFolder + "imgtemp_" + comp.GetID().ToString() + ".jpg", tempFolder + comp.GetFormat().strStill);
						comp.SetReadyStill();
						MiscFunctions.DeleteFile(tempFolder + "imgtemp_" + comp.GetID().ToString() + ".jpg");
					}
				}
			}

			// Update the dictionary
			m_Project.listDirector.Clear();
			// Director entries are added in ascending key order, and each value is passed through
			// FindCam first.
			Dictionary<long, int> listDictSorted = new Dictionary<long, int>();
            foreach (KeyValuePair<long, int> keyPair in m_listDirector.OrderBy(a => a.Key))
            {
                listDictSorted.Add(keyPair.Key, FindCam(keyPair.Value));
            }
			m_Project.listDirector.AddRange(listDictSorted);

			// Start video and master are stored 1-based, so a combo with no selection (-1) is
			// saved as 0. The other combo indexes are stored as they are.
			m_Project.nStartVideo = comboPlrStartVid.SelectedIndex + 1;
			m_Project.nMaster = comboMaster.SelectedIndex + 1;
			m_Project.nBitrateVideo = comboBitrateVid.SelectedIndex;
			m_Project.nBitrateAudio = comboBitrateAudio.SelectedIndex;
			m_Project.nAudioSamplerate = comboAudioSamplerate.SelectedIndex;
			m_Project.nOutSize = comboOutSize.SelectedIndex;
            // The frame rate text is kept only if it parses as an invariant-culture number such as
            // "29.97"; anything else is saved as "Auto".
            if (double.TryParse(comboFramerate.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                m_Project.strFramerate = new string(comboFramerate.Text);
            else
                m_Project.strFramerate = "Auto";

			m_Project.nBitrateVideoDev = comboBitrateVidDev.SelectedIndex;
			m_Project.nBitrateAudioDev = comboBitrateAudioDev.SelectedIndex;
			m_Project.nAudioSamplerateDev = comboAudioSamplerateDev.SelectedIndex;
			m_Project.nOutSizeDev = comboOutSizeDev.SelectedIndex;
            if (double.TryParse(comboFramerateDev.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                m_Project.strFramerateDev = new string(comboFramerateDev.Text);
            else
                m_Project.strFramerateDev = "Auto";
			m_Project.nEnableDev = chkOutputDev.Checked ? 1 : 0;

			// A pending background image in the temp folder replaces the stored one and is renamed
			// imgBack plus its extension, so x.png becomes imgBack.png. If the box is unchecked,
			// the stored image is deleted and its name cleared. The pending name is cleared every
			// time.
			if(!string.IsNullOrEmpty(m_strPageBackgr))
            {
				// New page image
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strPageBack);
				m_Project.strPageBack = "imgBack" + Path.GetExtension(m_strPageBackgr);
				File.Move(m_Project.GetTempFolder() + m_strPageBackgr, m_Project.GetTempFolder() + m_Project.strPageBack);
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strPageBackgr);
			}
			if (!chkPageImg.Checked && !string.IsNullOrWhiteSpace(m_Project.strPageBack))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strPageBack);
			if (!chkPageImg.Checked)
				m_Project.strPageBack = string.Empty;
			m_strPageBackgr = string.Empty;

			// Follows the same steps as the background image, using the name imgBanner.
			if (!string.IsNullOrEmpty(m_strBanner))
			{
				// New banner image
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strBanner);
				m_Project.strBanner = "imgBanner" + Path.GetExtension(m_strBanner);
				File.Move(m_Project.GetTempFolder() + m_strBanner, m_Project.GetTempFolder() + m_Project.strBanner);
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strBanner);
			}
			if (!chkBanner.Checked && !string.IsNullOrWhiteSpace(m_Project.strBanner))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strBanner);
			if (!chkBanner.Checked)
				m_Project.strBanner = string.Empty;
			m_strBanner = string.Empty;

			// Follows the same steps for the loading image, using the name imgStill.
			if (!string.IsNullOrEmpty(m_strStill))
			{
				// New loading image
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strStill);
				m_Project.strStill = "imgStill" + Path.GetExtension(m_strStill);
				File.Move(m_Project.GetTempFolder() + m_strStill, m_Project.GetTempFolder() + m_Project.strStill);
			}
			if (!chkStill.Checked && !string.IsNullOrWhiteSpace(m_Project.strStill))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_Project.strStill);
			if (!chkStill.Checked)
				m_Project.strStill = string.Empty;
			m_strStill = string.Empty;

			// Write data to disk
			if (m_Project.Save())
            {
				AddLog("Project saved.", true, m_Project.strName);
				Text = MiscFunctions.GetTitle(m_Project);
				toolStripStatus.Text = "Project saved";
				return true;
			}
            AddLog("Project save failed.", true, m_Project.strName);
            Text = MiscFunctions.GetTitle(m_Project);

            MiscFunctions.ShowMessage(this, "Error", "Project save failed.", MessageBoxButtons.OK);
            return false;
        }

		/// <summary>
		/// Tears down the current project. It first collects the temp files to delete: each
		/// control's imgtemp snapshot, plus the converted file and still of any control whose
		/// format ID is not in the saved listInputs or that holds a new video. Then it disposes all
		/// controls, deletes those files, resets the combos and starts a new CProject.
		/// </summary>
		private void ClearProject()
		{
			listDir.Items.Clear();
			m_listDirector.Clear();
			m_nID = 1;
			m_ListConvert.Clear();

			comboMaster.SelectedIndex = -1;
			comboBitrateVid.SelectedIndex = 0;
            comboBitrateAudio.SelectedIndex = 2;
            comboAudioSamplerate.SelectedIndex = 1;
			comboFramerate.SelectedIndex = 0;
            comboFramerateDev.SelectedIndex = 0;
            comboOutSize.SelectedIndex = 0;
            comboOutSizeDev.SelectedIndex = 0;

			lblUpdate.Text = "Progress:";
			m_strPlayerFolder = string.Empty;
			if (!string.IsNullOrEmpty(m_strPageBackgr))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strPageBackgr);
			m_strPageBackgr = string.Empty;
			if (!string.IsNullOrEmpty(m_strBanner))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strBanner);
			m_strBanner = string.Empty;
			if (!string.IsNullOrEmpty(m_strStill))
				MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strStill);
			m_strStill = string.Empty;


			// The list is built before the controls are disposed, because it needs their IDs and
			// formats.
			List<string> listRemove = new List<string>();
			string tempFolder = m_Project.GetTempFolder();
			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					if (File.Exists(tempFolder + "imgtemp_" + comp.GetID().ToString() + ".jpg"))
						listRemove.Add(tempFolder + "imgtemp_" + comp.GetID().ToString() + ".jpg");
					CFormat fmt = comp.GetFormat();
					bool bFound = false;
					foreach (CFormat fmtI in m_Project.listInputs)
					{
						if (fmtI.nID == fmt.nID)
						{
							bFound = true;
							break;
						}
					}
					if (!bFound || comp.IsNewVid())
					{
						listRemove.Add(tempFolder + fmt.strConvertedFile);
						listRemove.Add(tempFolder + fmt.strStill);
					}
				}
			}

			// Goes backwards because removing a control shifts the indexes of the ones after it.
			for (int n = pMain.Controls.Count - 1; n >= 0; n--)
            {
				CComp comp = (CComp)pMain.Controls[n];
				comp.Close();
				pMain.Controls.Remove(comp);
				comp.Dispose();
			}
			pMain.Controls.Clear();
			UpdateStartEnd();

			// Delete unused files
			for (int n = 0; n < listRemove.Count; n++)
			{
				AddLog("Deleting", true, tempFolder, listRemove[n]);
				if (!MiscFunctions.DeleteFile(listRemove[n]))
					AddLog("Could not delete file", true, listRemove[n]);
			}

			// The new project takes the combo defaults set above. The Dev combos are not reset
			// here, so their current selections carry over.
			m_Project.Clear();
			m_Project = new CProject();
			 m_Project.nBitrateVideo = comboBitrateVid.SelectedIndex;
            m_Project.nBitrateAudio = comboBitrateAudio.SelectedIndex;
            m_Project.nAudioSamplerate = comboAudioSamplerate.SelectedIndex;
            m_Project.nOutSize = comboOutSize.SelectedIndex;

			m_Project.nBitrateVideoDev = comboBitrateVidDev.SelectedIndex;
			m_Project.nBitrateAudioDev = comboBitrateAudioDev.SelectedIndex;
			m_Project.nAudioSamplerateDev = comboAudioSamplerateDev.SelectedIndex;
			m_Project.nOutSizeDev = comboOutSizeDev.SelectedIndex;
			m_Project.nEnableDev = chkOutputDev.Checked ? 1 : 0;

			m_Project.nDuration = 0;

			ReloadMasterCombo();
			chkPageImg.Checked = false;
			chkPageImg.Enabled = false;
			chkBanner.Checked = false;
			chkBanner.Enabled = false;
			chkStill.Checked = false;
			chkStill.Enabled = false;
			chkOutputDev.Checked = true;
			linkOpenOutFolder.Visible = false;

			Text = MViewWin.Properties.Resources.strTitle;
		}

		/// <summary>
		/// Lets the user pick a .svp file, clears the current project and loads the chosen file.
		/// </summary>
		private void OpenProject()
		{
			toolStripStatus.Text = "Opening project...";
			OpenFileDialog FOpen = new OpenFileDialog();
			FOpen.InitialDirectory = "";
			FOpen.CheckFileExists = true;
			FOpen.Multiselect = false;
			FOpen.ValidateNames = false;
			FOpen.Title = "Open project";
			FOpen.Filter = "SwitchView project files (*.svp)|*.svp|All files (*.*)|*.*";
			// Lets the dialog clear the project before it closes when the user picks the file that
			// is already open.
			FOpen.FileOk += new System.ComponentModel.CancelEventHandler(FOpen_FileOk);
			if (FOpen.ShowDialog(this) != DialogResult.OK)
            {
				toolStripStatus.Text = "Ready";
				return;
			}

			ClearProject();		// This shouldn't be necessary but it is for some reason 

			OpenProjectFile(FOpen.FileName);
		}

		/// <summary>
		/// Compares the full paths with both lowered, so a file that differs only by letter case
		/// counts as the open project. OpenProject then clears the project a second time.
		/// </summary>
		private void FOpen_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (sender == null) return;
			OpenFileDialog? oSender = (OpenFileDialog)sender;
			if (m_Project.strFilename.ToLower().Equals(oSender.FileName.ToLower()))
				ClearProject();
		}
	}
}
