/*
 * Handles the main form's lifecycle and its messages from conversion threads, video controls and
 * output threads. On load it checks that the project file can be opened and builds the option
 * panels. When the form is shown it runs the license and trial dialogs, then opens the requested
 * project or shows the start dialog. Messages find their target `CComp` in `pMain` by control ID
 * or format ID. They keep three things in step: the `m_ListConvert` thread list, the
 * `m_listDirector` switch-point dictionary (time mapped to control ID), and the longest-duration
 * control that drives preview time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MViewWin
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Runs before any setup. Any exception from the access probe closes the form.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			// Open project file
			try
			{
				if (m_bOpenProjectFile)
				{
					// Opening and immediately closing the file only tests access; nothing is read
					// from it.
					File.OpenRead(m_strOpenProjectFile).Close();
				}
			}
			catch (Exception)
			{
				MiscFunctions.ShowMessage(this, "CalvaTro Video Maker", "Project is already open or locked.", MessageBoxButtons.OK);
				this.Close();
				return;
			}

			pMain.ControlRemoved += PMain_ControlRemoved;

			UpdateDirectorCtrls();
			UpdateVidOptCtrls();
			UpdatePlrPageOptCtrls();
			UpdateSyncOptions();

			// The placeholder lives in `pMain` like a real track, which is why most loops here
			// skip controls where `IsPlaceholder()` is true.
			AddPlaceholder();

			// Update video maker options
			int nWidth = SystemInformation.VerticalScrollBarWidth;
			// The scrollbar width is added so the content keeps its width when the vertical bar
			// appears; horizontal scrolling is switched off.
			pnlOpts.Width = 362 + nWidth;
			pnlOpts.HorizontalScroll.Enabled = false;
			pnlOpts.HorizontalScroll.Visible = false;

			// Set just before the first resize; `frmMain_Resize` ignores every resize until this
			// flag is true.
			m_bInitialized = true;

			ResizeWindow();
		}

		private void frmMain_Shown(object sender, EventArgs e)
		{
			// Check license
			int nLicense = MiscFunctions.LicenseValid();
			int nDaysLeft = MiscFunctions.LicenseLeft();

			m_nLicense = nLicense;
			
			// License codes as used here: 1 needs no dialog, 2 also disables the register menu
			// item, and any value other than 1 shows the trial dialog.
			if (nLicense == 2) // Invalid license
				registerMenuItem.Enabled = false;

			if (nLicense != 1)
			{
				bool bTrial = MiscFunctions.Trial();
				frmTrial frm = new frmTrial();
				// Later assignments override earlier ones. For example, license 0 with no trial
				// ends at type 1, and license 2 always ends at type 2.
				if (bTrial || nLicense == 0)
					frm.m_nType = 0;
				if (!bTrial)
					frm.m_nType = 1;
				if (nLicense == 2)
					frm.m_nType = 2;

				// Cancelling the trial dialog closes the main form before any project is opened.
				if (frm.ShowDialog(this) == DialogResult.Cancel)
				{
					this.Close();
					return;
				}
			}

			// Only a valid license with fewer than 8 days left warns: 7 days shows the message, 8
			// does not.
			if (m_nLicense == 1 && nDaysLeft < 8)
				MiscFunctions.ShowMessage(this, "License notification", "Your license expires in " + nDaysLeft.ToString() + " day(s). Please get a new license key at www.store.example.", MessageBoxButtons.OK, "https://www.store.example/", true, 23);

			if (m_bOpenProjectFile)
			{
				m_bOpenProjectFile = false;
				// The flag is cleared and the placeholder removed before the requested project
				// file is opened.
				RemovePlaceholder();
				OpenProjectFile(m_strOpenProjectFile);
			}

			// The start dialog is shown only while `m_Project.bNew` is set.
			if (!m_Project.bNew)
				return;

			frmStart frmStart = new frmStart();

			if (frmStart.ShowDialog(this) == DialogResult.OK)
			{
				// Choice 1 creates a project, 2 opens one, and 3 closes the form. Any other
				// choice, or a non-OK result, leaves the form as it is.
				if (frmStart.nChoice == 1)
					NewProject();
				else if (frmStart.nChoice == 2)
					OpenProject();
				else if (frmStart.nChoice == 3)
					this.Close();
			}
		}

		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Queued conversions or a running output thread need confirmation first; answering
			// anything but Yes keeps the form open.
			if (m_ListConvert.Count > 0 || m_Thread.IsRunning() || m_ThreadDevices.IsRunning())
			{
				if (MiscFunctions.ShowMessage(this, "Processing in progress", "Stop current processing?", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}

				// A cancel that reports `true` marks the project dirty, so the save prompt below
				// will appear.
				if (CancelProcessing(true))
					m_Project.SetDirty();

				Text = MiscFunctions.GetTitle(m_Project);

				// Durations are recomputed from the controls left after cancelling.
				m_nDuration = GetUpdateLongestDuration();
				m_Project.nDuration = m_nDuration;
			}

			// Check is project is saved
			if (m_Project.IsDirty())
			{
				DialogResult result = MiscFunctions.ShowMessage(this, "Project not saved", "Save the project?", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					// A failed save keeps the form open, so nothing is lost.
					if (UpdateSaveProject(true) == false)
					{
						MiscFunctions.ShowMessage(this, "Error", "There was an error saving project.", MessageBoxButtons.OK);
						e.Cancel = true;
						return;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}

			// Reached on every close that was not cancelled, whether or not the project was saved.
			ClearProject();
		}

		private void frmMain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.I)
				BrowseFiles();
		}

		// ProcessCmdKey takes Space for play/pause; its key-up must not click the focused button.
		private void frmMain_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Space)
				e.Handled = true;
		}

		private void frmMain_Resize(object sender, EventArgs e)
		{
			if (!m_bInitialized)
				return;

			ResizeWindow();
		}

		/// <summary>
		/// Conversion messages name a format ID, matched against `CComp.GetFormat().nID`. PROGRESS
		/// updates the first real matching control and ignores values of 0 or less.
		/// </summary>
		private void OnConvertMessage(int nFmtID, int nMsgType, int nData1)
		{
			// Progress of converting file
			if (nMsgType == MSGCONVERT.PROGRESS)
			{
				foreach (CComp comp in pMain.Controls)
				{
					if (!comp.IsPlaceholder() && (comp.GetFormat().nID == nFmtID))
					{
						if (nData1 > 0)
							comp.SetConvProgress(nData1);
						break;
					}
				}
			}

			// Converting finished
			if (nMsgType == MSGCONVERT.FINISHED)
			{
				// Update duration after converting input file.
				long nDuration = m_Project.nDuration;

				// On stop click do not start encoding next file
				if (m_bCanceling == false)
				{
					foreach (CThreadConvert thread in m_ListConvert)
					{
						if (thread.GetFmtID() == nFmtID)
						{
							// The first finished conversion sets the project duration; later ones
							// leave a nonzero value untouched.
							nDuration = thread.GetDuration();
							if (m_Project.nDuration == 0)
								m_Project.nDuration = nDuration;

							// The list is changed during the `foreach`, but the `break` follows at
							// once, so the enumerator never advances afterwards.
							m_ListConvert.Remove(thread);
							
							// A combo with no selection selects its first item once one exists.
							if (comboMaster.SelectedIndex == -1 && comboMaster.Items.Count > 0)
								comboMaster.SelectedIndex = 0;
							if (comboPlrStartVid.SelectedIndex == -1 && comboPlrStartVid.Items.Count > 0)
								comboPlrStartVid.SelectedIndex = 0;
							
							break;
						}
					}
				}

				// Mark finished file as converted and update video duration
				foreach (CComp comp in pMain.Controls)
				{
					if (comp.GetFormat().nID == nFmtID)
					{
						AddLog(@"Added input file.", true, comp.GetFormat().strFile);

						// A duration the control already has is kept; only 0 is replaced by the
						// thread's value.
						if (comp.GetDuration() == 0)
							comp.SetDuration(nDuration);

						comp.SetReadyVid();
						break;
					}
				}
			}

			// Thread-side cancels are cleaned up here only when the form itself is not cancelling.
			if (m_bCanceling == false && nMsgType == MSGCONVERT.CANCELED)
			{
				foreach (CThreadConvert thread in m_ListConvert)
				{
					if (thread.GetFmtID() == nFmtID)
					{
						thread.Close();
						m_ListConvert.Remove(thread);
						break;
					}
				}
			}

			// Only still image created
			if (nMsgType == MSGCONVERT.STILL)
			{
				foreach (CComp comp in pMain.Controls)
				{
					if (comp.GetFormat().nID == nFmtID)
					{
						// A STILL message marks the control ready with only a still image.
						comp.SetReadyStill();
						break;
					}
				}
			}
		}

		// Update and return longest duration
		private long GetUpdateLongestDuration()
		{
			// Clears the longest flag on every real control, then flags the first one with the
			// strictly greatest duration. For example, durations 5000, 8000, 8000 flag the second.
			// With no controls, or all durations 0, it returns 0 and flags none.
			long nDuration = 0;
			CComp compLongest = null;

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					comp.SetLongest(false);
					if (nDuration < comp.GetDuration())
					{
						nDuration = comp.GetDuration();
						compLongest = comp;
					}
				}
			}

			if (compLongest != null)
				compLongest.SetLongest(true);

			return nDuration;
		}

		private long GetFrames()
		{
			// Starts at 1, so the result is at least 1 even with no real controls. It passes -1
			// where the other overload passes a frame rate.
			long nFrames = 1;
			long nCompFrames = 0;

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					nCompFrames = comp.GetFrames(-1);

					if (nFrames < nCompFrames)
						nFrames = nCompFrames;
				}
			}

			return nFrames;
		}

		private long GetFrames(double dFramerate)
		{
			// Same maximum as the overload above, counted at the given frame rate, also with a
			// floor of 1.
			long nFrames = 1;
			long nCompFrames = 0;

			foreach (CComp comp in pMain.Controls)
			{
				if (!comp.IsPlaceholder())
				{
					nCompFrames = comp.GetFrames(dFramerate);

					if (nFrames < nCompFrames)
						nFrames = nCompFrames;
				}
			}

			return nFrames;
		}

		// Message from players or video tracks
		private void OnVidMessage(int nCtrlID, int nMsgType, int nData1, long nData2)
		{
			// Delete
			if (nMsgType == MSGS.MSG_DELETE)
			{
				// Delete is handled first and returns, so it never reaches the `FindCtrl` check
				// that the later message types need.
				string strTempFolder = m_Project.GetTempFolder();

				CComp comp = FindCtrl(nCtrlID);
				if (comp != null)
				{
					// Playback is stopped before the control is removed from `pMain`.
					comp.Start(false, false);
					bool bStillUsed;

					CFormat fmt = comp.GetFormat();

					if (comp.IsNewVid())
					{
						MiscFunctions.DeleteFile(strTempFolder + fmt.strConvertedFile);
						MiscFunctions.DeleteFile(strTempFolder + fmt.strStill);
					}
					// Read before removal, because the temporary still is deleted after the
					// control has gone.
					bool bNewStill = comp.NewStill();

					pMain.Controls.Remove(comp);

					// `nData1 == 1` means the deleted control was master; the first remaining item
					// becomes master.
					if (nData1 == 1) // Is master? (recently-deleted control)
					{
						if (comboMaster.Items.Count > 0)
							comboMaster.SelectedIndex = 0;
						else
							comboMaster.SelectedIndex = -1;

						ResetMasterCtrl();
					}
					if (comboPlrStartVid.SelectedIndex == -1 && comboPlrStartVid.Items.Count > 0)
						comboPlrStartVid.SelectedIndex = 0;

					// Close and delete thread
					foreach (CThreadConvert thread in m_ListConvert)
					{
						if (thread.GetFmtID() == fmt.nID)
						{
							thread.Close();
							break;
						}
					}

					bStillUsed = false;
					// A clip saved in the project keeps its converted files and is marked Deleted;
					// otherwise its temporary files are removed.
					for (int z = 0; z < m_Project.listInputs.Count; z++)
					{
						if (m_Project.listInputs[z].nID == fmt.nID)
						{
							m_Project.listInputs[z].nState = (int)EState.Deleted;
							bStillUsed = true;
							break;
						}
					}
					if (!bStillUsed)
					{
						MiscFunctions.DeleteFile(strTempFolder + fmt.strConvertedFile);
						MiscFunctions.DeleteFile(strTempFolder + fmt.strStill);
					}

					if (bNewStill)
					{
						// A replaced still is stored as a temporary JPEG named after the control
						// ID.
						MiscFunctions.DeleteFile(strTempFolder + "imgtemp_" + nCtrlID.ToString() + ".jpg");
					}

					// Delete key in dictionary
					foreach (KeyValuePair<long, int> item in m_listDirector.ToList())
					{
						if ((item.Value == nCtrlID) && (m_listDirector.ContainsKey(item.Key)))
							m_listDirector.Remove(item.Key);
					}

					UpdateDirectorBox();
					UpdateStartEnd();
					m_Project.SetDirty();
					// The longest control may change after a delete, so the flag and project
					// duration are recomputed.
					m_nDuration = GetUpdateLongestDuration();
					m_Project.nDuration = m_nDuration;
					ResizeWindow();
					Text = MiscFunctions.GetTitle(m_Project);
				}
				return;
			}

			// Player is unpaused
			if ((nMsgType == MSGS.MSG_UNPAUSED) && (nData1 == 1))
			{
				m_bPaused = false;
				m_objPlaybar.SetPlay(true);
				SyncTimer();
			}

			if (nMsgType == MSGS.MSG_BROWSE)
			{
				BrowseFiles();
			}

			// Every message type below needs a live sender control; unknown IDs are ignored.
			CComp compSender = FindCtrl(nCtrlID);
			if (compSender == null)
				return;

			// Time updated (player or track)
			if (nMsgType == MSGS.MSG_VIDTIME)
			{
				// Only the longest control's time drives the playbar and director switching.
				if (m_bPreviewRunning && compSender.IsLongest())
					PlayerTime(nData2, compSender);
			}

			// Video ended
			if (nMsgType == MSGS.MSG_VIDENDED)
			{
				// When the longest video ends the preview stops: all tracks stop and are
				// deselected, and the playbar resets. Setting `m_nSelectedDir` to -1 lets the next
				// run reselect its first switch point.
				if (m_bPreviewRunning && compSender.IsLongest())
				{
					m_bPreviewRunning = false;
					m_Timer.Stop();


					foreach (CComp comp in pMain.Controls)
					{
						if (!comp.IsPlaceholder())
						{
							comp.Start(false, false);
							comp.Select(false);
						}
					}

					m_objPlaybar.SetTime(0);
					m_objPlaybar.SetStop();


					m_nSelectedDir = -1;


					lblTime.Text = string.Format("{0} / {1}", MiscFunctions.GetTimesStr(0), MiscFunctions.GetTimesStr(GetUpdateLongestDuration()));
				}

				bool bPlaying = false;

				foreach (CComp comp in pMain.Controls)
				{
					if (!comp.IsPlaceholder())
					{
						if (comp.IsPlaying())
						{
							bPlaying = true;
							break;
						}
					}
				}
				// The playbar is re-enabled only when no real control is still playing.
				if (bPlaying == false)
					EnablePlaybar(true);

				UpdateDirectorCtrls();
			}

			// `nData1` 1 starts the preview timer; 0 only disables the playbar.
			if (nMsgType == MSGS.MSG_VIDSTARTED && nData1 == 1)
			{
				m_bPreviewRunning = true;

				m_Project.nDuration = m_nDuration;
				m_Timer.Start();
				UpdateDirectorCtrls();
			}
			if (nMsgType == MSGS.MSG_VIDSTARTED && nData1 == 0)
			{
				EnablePlaybar(false);
			}

			if (nMsgType == MSGS.MSG_VIDCLICKED)
			{
				if (m_bDirector && m_bPreviewRunning)
					SelectControlByPlayerID(nCtrlID);
			}

			// Move control
			if (nMsgType == MSGS.MSG_VIDMOVE)
			{
				// Track order is the child index in `pMain`. The master is stored by that index,
				// so moving the master updates `m_Project.nMaster`.
				int nChildIndex = pMain.Controls.GetChildIndex(compSender);
				if (nData1 == 0) // Up
				{
					if (nChildIndex > 0)
					{
						pMain.Controls.SetChildIndex(compSender, nChildIndex - 1);
						if (compSender.IsMaster())
							m_Project.nMaster = nChildIndex - 1;
						CtrlOrderChanged();
						m_Project.SetDirty();
						Text = MiscFunctions.GetTitle(m_Project);
						UpdateDirectorBox();
					}
				}
				else
					if (nData1 == 1) // Down
				{
					if (nChildIndex < GetNumCtrls() - 1)
					{
						pMain.Controls.SetChildIndex(compSender, nChildIndex + 1);
						if (compSender.IsMaster())
							m_Project.nMaster = nChildIndex + 1;
						CtrlOrderChanged();
						m_Project.SetDirty();
						Text = MiscFunctions.GetTitle(m_Project);
						UpdateDirectorBox();
					}
				}
				UpdateStartEnd();
			}

			// Browse and refresh file
			if (nMsgType == MSGS.MSG_UPDATE)
			{
				// An update request is ignored while this control's file is still converting.
				foreach (CThreadConvert thread in m_ListConvert)
				{
					if (thread.GetFmtID() == compSender.GetFormat().nID)
						return;
				}

				if (MiscFunctions.ShowMessage(this, "Update video", "This function is primarily for updating a video with the same length video (i.e. after editing). Updating a video with a different length video may require its re-synchronizing and updating its switch points.", MessageBoxButtons.OKCancel) == DialogResult.OK)
					UpdateFile(nCtrlID, true);
			}
		}

		// Browse and refresh control
		private void UpdateFile(int nCtrlID, bool bBrowseFile)
		{
			// bBrowseFile - Browse to select a new file. 
			// False if user already selected the file (ex. drag&drop) and only the update function gets called.

			CComp comp = FindCtrl(nCtrlID);
			// Replaces a control's file. The new format keeps the old ID and the trim points that
			// still fit, and switch points are realigned. Old temporary files are removed, and
			// conversion starts last, after the durations are recomputed.
			if (comp == null)
				return;
			comp.Start(false, false);

			// Holds the old values, used for comparison and for deleting the old temporary files.
			CFormat fmt = new CFormat(comp.GetFormat());
			string strFile = fmt.strFile;

			// Refresh control
			if (bBrowseFile)
			{
				OpenFileDialog open = new OpenFileDialog();
				open.CheckFileExists = true;
				open.Multiselect = false;
				open.Title = "Select video file";
				open.Filter = "Video files (*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob)|*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob|All files (*.*)|*.*";

				if (open.ShowDialog(this) != DialogResult.OK)
					return;

				strFile = open.FileName;
			}

			m_Project.SetDirty();
			Text = MiscFunctions.GetTitle(m_Project);

			try
			{
				CFormat fmtNew = AddFile(strFile, true);
				// A file that does not exist ends the update silently, though the project is
				// already marked dirty.
				if (!fmtNew.bExists)
					return;

				// Keeps the old ID so switch points, the input list and thread lookups still refer
				// to this control.
				fmtNew.nID = fmt.nID;

				// Keep timeline adjustment if new file is long enough
				if (fmtNew.nDuration > fmt.nStartTime)
					fmtNew.nStartTime = fmt.nStartTime;

				if (fmtNew.nDuration > fmt.nEndTime)
					fmtNew.nEndTime = fmt.nEndTime;

				// When the start is not before the duration, this control's switch points shift
				// back by the start time, and results of 0 or less are dropped. For example, with
				// start 3000: 5000 becomes 2000, and 2000 is dropped. Points beyond the duration
				// are then removed and the start reset to 0.
				if (fmtNew.nStartTime >= fmtNew.nDuration)
				{
					Dictionary<long, int> dicTemp = new Dictionary<long, int>();
					foreach (KeyValuePair<long, int> item in m_listDirector.Where(a => a.Value == nCtrlID).ToList())
					{
						if (item.Key - fmtNew.nStartTime > 0)
							dicTemp.Add(item.Key - fmtNew.nStartTime, nCtrlID);
						m_listDirector.Remove(item.Key);
					}
					foreach (KeyValuePair<long, int> item in dicTemp)
					{
						if (item.Key >= 0)
						{
							// `Dictionary.Add` throws on an existing key, so any entry at that
							// time, even for another control, is removed first.
							m_listDirector.Remove(item.Key);
							m_listDirector.Add(item.Key, item.Value);
						}
					}

					// Last key in dictionary
					long nDuration = fmtNew.nDuration;
					if (nDuration > 0)
					{
						foreach (KeyValuePair<long, int> item in m_listDirector.Where(a => a.Value == nCtrlID).ToList())
						{
							if (item.Key > nDuration)
								m_listDirector.Remove(item.Key);
						}
					}

					fmtNew.nStartTime = 0;
				}
				foreach (KeyValuePair<long, int> item in m_listDirector.Where(a => a.Value == nCtrlID).ToList())
				{
					// Drops switch points that would fall past the end once offset by the start.
					// For example, start 1000 and duration 10000 drop key 9500, since 10500 >
					// 10000.
					if (item.Key + fmtNew.nStartTime > fmtNew.nDuration)
						m_listDirector.Remove(item.Key);
				}
				// An end time at or past the duration becomes 0.
				if (fmtNew.nEndTime >= fmtNew.nDuration)
					fmtNew.nEndTime = 0;
				

				comp.SetStillDefault();

				bool bStillUsed = false;
				foreach (CFormat item in m_Project.listInputs)
				{
					if (item.nID == fmtNew.nID)
					{
						bStillUsed = true;
						break;
					}
				}
				// Old temporary files are deleted if the format ID is not in the saved input list,
				// and also when the control holds a new video.
				if (!bStillUsed)
				{
					MiscFunctions.DeleteFile(m_Project.GetTempFolder() + fmt.strConvertedFile);
					MiscFunctions.DeleteFile(m_Project.GetTempFolder() + fmt.strStill);
				}

				if (comp.IsNewVid())
				{
					MiscFunctions.DeleteFile(m_Project.GetTempFolder() + fmt.strConvertedFile);
					MiscFunctions.DeleteFile(m_Project.GetTempFolder() + fmt.strStill);
				}

				// Mark file in input list as changed
				for (int z = 0; z < m_Project.listInputs.Count; z++)
				{
					// Changed marks the saved input as modified so the project keeps track of the
					// replacement.
					if (m_Project.listInputs[z].nID == fmt.nID)
					{
						m_Project.listInputs[z].nState = (int)EState.Changed;
						break;
					}
				}

				comp.SetNewVid(fmtNew); // set file in video ctrl, begin converting
				comp.UpdateDuration(fmtNew.nStartTime, fmtNew.nEndTime);

				m_nDuration = GetUpdateLongestDuration();
				m_Project.nDuration = m_nDuration;
				m_objPlaybar.SetDuration(m_nDuration);

				// The temporary still is discarded because the new file gets its still from
				// conversion.
				comp.ResetNewStill();
				if (System.IO.File.Exists(m_Project.GetTempFolder() + "imgtemp_" + comp.GetID().ToString() + ".jpg"))
				{
					MiscFunctions.DeleteFile(m_Project.GetTempFolder() + "imgtemp_" + comp.GetID().ToString() + ".jpg");
				}

				ResizeControls();
				UpdateStartEnd();
				UpdateDirectorBox();

				string strConv = new string(fmtNew.strConvertedFile);
				string strStill = new string(fmtNew.strStill);
				CThreadConvert thread = new CThreadConvert(this, fmtNew, strFile, m_Project.GetTempFolder(), strConv, strStill, fmtNew.nStartTime);
				m_ListConvert.Add(thread);
				// The conversion thread is added to `m_ListConvert` before starting, so messages
				// from it can be matched by format ID.
				thread.Start();
			}
			catch (Exception)
			{
				// Any failure during the update shows an error and is logged with the file path.
				MiscFunctions.ShowMessage(this, "Error", "Error opening file \"" + strFile + "\"", MessageBoxButtons.OK);
				AddLog("Error in input file.", true, strFile);
			}
		}

		// Thread events
		private void EnablePlaybar(bool bEnable)
		{
			// The time label is enabled and disabled together with the playbar.
			m_objPlaybar.SetEnabled(bEnable);
			lblTime.Enabled = bEnable;
		}

		public void OnThreadExit(bool bFinished, int nThread)
		{
			// Update controls after finish/cancel
			if (m_Thread.IsFinished() && m_ThreadDevices.IsFinished() || bFinished == false)
			{
				btnExit.Enabled = false;
				btnCreate.Enabled = true;
				lblUpdate.Text = bFinished ? "Finished" : "Canceled";
				progTask.Value = 0;

				linkOpenOutFolder.Visible = true;
			}

			// Success - show success message
			if (bFinished && m_Thread.IsFinished() && m_ThreadDevices.IsFinished())
			{
				string strFile = "";
				// `nThread` 0 reads the output from `m_Thread`; any other value reads it from
				// `m_ThreadDevices`.
				if (nThread == 0)
					strFile = m_Thread.GetOutFile();
				else
					strFile = m_ThreadDevices.GetOutFile();


				// A missing output file counts as failure, even when the thread reported success.
				if (!File.Exists(strFile))
				{
					AddLog(@"Video file generation failed.", true, strFile);
					MiscFunctions.ShowMessage(this, "Info", "Video generation failed. Please check input video files.", MessageBoxButtons.OK);
					return;
				}

				// Check generated file size and duration
				string strInfo = string.Empty;
				try
				{
					CFormat fmt = new CFormat();
					MediaInfo.MediaInfo mi = new MediaInfo.MediaInfo();
					mi.Open(strFile);
					MiscFunctions.PopulateFormat(ref fmt, mi);
					mi.Close();
					fmt.strFile = new string(strFile);

					FileInfo fi = new FileInfo(strFile);
					fmt.nSize = fi.Length;
					// Length is rounded up to whole seconds: 61200 ms shows as 62 s. If probing
					// fails, `strInfo` stays empty and the dialog still opens.
					strInfo = string.Format("File size: {0}\nLength: {1} s\nWidth: {2} px\nHeight: {3} px\nVideo codec: {4}\nAudio codec: {5}\nFrame rate: {6}\nVideo bitrate: {7}\nAudio bitrate: {8}", MiscFunctions.SizeToStr(fi.Length), Math.Ceiling(fmt.nDuration / 1000.0), fmt.nWidth, fmt.nHeight, fmt.strCodecVideo, fmt.strCodecAudio, fmt.dFrameRate, fmt.nBitrateVideo, fmt.nBitrateAudio);
				}
				catch (Exception)
				{
					AddLog(@"Could not check output file.", true, strFile);
				}

				AddLog(@"Player generate finished.", true, m_Project.strName);
				
				frmCreateOutput frm = new frmCreateOutput();
				frm.strInfo = strInfo;

				// Only OK opens the player folder, and only if it exists. The path is quoted with
				// its trailing backslash trimmed.
				if (frm.ShowDialog(this) != DialogResult.OK)
					return;
				if (Directory.Exists(m_strPlayerFolder))
				{
					Process.Start("Explorer.exe", "\"" + m_strPlayerFolder.TrimEnd('\\') + "\"");
				}
			}
			else
				if (bFinished == false)
					AddLog(@"Player generate canceled.", true, m_Project.strName);
		}

		private void onUpdate(long nFrame, long nTotalFrames, string strFile)
		{
			// Percent of frames done, clamped to 0–100. For example, 250 of 1000 frames gives 25.
			int nProgress = (int)((double)nFrame * 100 / nTotalFrames);
			if (nProgress < 0)
				nProgress = 0;
			if (nProgress > 100)
				nProgress = 100;

			progTask.Value = nProgress;

			lblUpdate.Text = strFile;
		}

		// Update playbar and time on preview
		private void PlayerTime(long nTime, CComp comp)
		{
			long nDuration = comp.GetDuration();
			string strTime = "";
			string strDuration = "";

			strTime = MiscFunctions.GetTimesStr(nTime);
			strDuration = MiscFunctions.GetTimesStr(nDuration);
			lblTime.Text = string.Format("{0} / {1}", strTime, strDuration);
			m_nCurrentTime = nTime;

			if (m_nDuration < 1)
				m_nDuration = 1;
			// The playbar uses a 0–1000 scale against this control's duration. For example, 30000
			// of 120000 gives 250; values above 1000 are not sent.
			int nProgress = (int)((double)m_nCurrentTime / nDuration * 1000);
			if (nProgress <= 1000)
				m_objPlaybar.SetTime(nProgress);


			if (m_bPreviewRunning && m_listDirector.Count > 0)
			{
				// Takes the latest switch point strictly before the current time. With keys 5000→2
				// and 12000→3, time 8000 picks 5000 and camera 2. With none, `LastOrDefault` gives
				// value 0, which the check below skips.
				KeyValuePair<long, int> item = m_listDirector
					.OrderBy(a => a.Key)
					.Where(a => a.Key < m_nCurrentTime)
					.LastOrDefault();

				// Switching happens only when the chosen key differs from the last one applied, so
				// each point fires once per pass.
				if (item.Value > 0 && item.Key != m_nSelectedDir)
				{
					SelectCam(item.Value);
					SelectDirector(item.Key);
					m_nSelectedDir = item.Key;
				}
			}
		}
	}
}
