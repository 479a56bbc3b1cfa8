/*
 * Keeps the sync panel, clip re-sync, still-image option, output-device group and keyboard
 * shortcuts of the main form in step with the clips in pMain. UpdateStartEnd walks pMain.Controls,
 * skips placeholders, and fills up to nine sync rows with start, end and duration text. SyncTimer
 * runs only while preview is active and unpaused, and pulls every non-reference clip back to
 * m_nCurrentTime when it drifts. ProcessCmdKey maps unmodified keys to PlaybarMsg calls, and the
 * digit keys go through GetCtrlID. GetCtrlID and FindCamAt index pMain.Controls by raw position,
 * placeholders included, while the sync rows count only non-placeholder clips.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace MViewWin
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Rebuilds the nine fixed sync rows from the current clips. Every row is first reset to
        /// "00.0" and hidden, and then one row per non-placeholder clip is shown and filled, in the
        /// order of pMain.Controls. The panel height is then set to fit only the rows shown.
        /// </summary>
        private void UpdateStartEnd()
        {
            int				nIndex = 0;
            // Base height of the panel with no rows. Each shown row adds 24, so three clips give
            // 35 + 3 * 24 = 107.
            int				nYPos = 35;
            CFormat			objFormat;
            Control			objSyncStart = null;
            Control			objSyncEnd = null;
            Control			objSyncDur = null;

            // Resets all text first so that a row hidden now and shown later never keeps a value
            // from an earlier clip list.
            lblSyncStart1.Text = "00.0";
            lblSyncEnd1.Text = "00.0";
            lblSyncStart2.Text = "00.0";
            lblSyncEnd2.Text = "00.0";
            lblSyncStart3.Text = "00.0";
            lblSyncEnd3.Text = "00.0";
            lblSyncStart4.Text = "00.0";
            lblSyncEnd4.Text = "00.0";
            lblSyncStart5.Text = "00.0";
            lblSyncEnd5.Text = "00.0";
            lblSyncStart6.Text = "00.0";
            lblSyncEnd6.Text = "00.0";
            lblSyncStart7.Text = "00.0";
            lblSyncEnd7.Text = "00.0";
            lblSyncStart8.Text = "00.0";
            lblSyncEnd8.Text = "00.0";
            lblSyncStart9.Text = "00.0";
            lblSyncEnd9.Text = "00.0";

            lblSyncDur1.Text = "00.0";
            lblSyncDur2.Text = "00.0";
            lblSyncDur3.Text = "00.0";
            lblSyncDur4.Text = "00.0";
            lblSyncDur5.Text = "00.0";
            lblSyncDur6.Text = "00.0";
            lblSyncDur7.Text = "00.0";
            lblSyncDur8.Text = "00.0";
            lblSyncDur9.Text = "00.0";

            // Hides every row up front. The loop below shows only the rows it fills, so rows past
            // the clip count stay hidden.
            lblSync1.Visible = false;
            lblSyncStart1.Visible = false;
            lblSyncEnd1.Visible = false;
            btnEditSyncStart1.Visible = false;
            lblSyncDur1.Visible = false;

            lblSync2.Visible = false;
            lblSyncStart2.Visible = false;
            lblSyncEnd2.Visible = false;
            btnEditSyncStart2.Visible = false;
            lblSyncDur2.Visible = false;

            lblSync3.Visible = false;
            lblSyncStart3.Visible = false;
            lblSyncEnd3.Visible = false;
            btnEditSyncStart3.Visible = false;
            lblSyncDur3.Visible = false;

            lblSync4.Visible = false;
            lblSyncStart4.Visible = false;
            lblSyncEnd4.Visible = false;
            btnEditSyncStart4.Visible = false;
            lblSyncDur4.Visible = false;

            lblSync5.Visible = false;
            lblSyncStart5.Visible = false;
            lblSyncEnd5.Visible = false;
            btnEditSyncStart5.Visible = false;
            lblSyncDur5.Visible = false;

            lblSync6.Visible = false;
            lblSyncStart6.Visible = false;
            lblSyncEnd6.Visible = false;
            btnEditSyncStart6.Visible = false;
            lblSyncDur6.Visible = false;

            lblSync7.Visible = false;
            lblSyncStart7.Visible = false;
            lblSyncEnd7.Visible = false;
            btnEditSyncStart7.Visible = false;
            lblSyncDur7.Visible = false;

            lblSync8.Visible = false;
            lblSyncStart8.Visible = false;
            lblSyncEnd8.Visible = false;
            btnEditSyncStart8.Visible = false;
            lblSyncDur8.Visible = false;

            lblSync9.Visible = false;
            lblSyncStart9.Visible = false;
            lblSyncEnd9.Visible = false;
            btnEditSyncStart9.Visible = false;
            lblSyncDur9.Visible = false;

            // Each child is cast to CComp by the foreach, so a child of any other type would throw
            // InvalidCastException here.
            foreach (CComp objCtrl in pMain.Controls)
            {
                if (objCtrl.IsPlaceholder())
                    continue;

                // Builds a CFormat from the clip's format data to read its start, end and duration
                // values below.
                objFormat = new CFormat(objCtrl.GetFormat());

                // nIndex picks the row. The row number is the clip's position among
                // non-placeholder clips, not its position in pMain.Controls.
                switch (nIndex)
                {
                    case 0:
                        objSyncStart = lblSyncStart1;
                        objSyncEnd = lblSyncEnd1;
                        objSyncDur = lblSyncDur1;
                        lblSync1.Visible = true;
                        lblSyncStart1.Visible = true;
                        lblSyncEnd1.Visible = true;
                        btnEditSyncStart1.Visible = true;
                        lblSyncDur1.Visible = true;
                        nYPos += 24;
                        break;
                    case 1:
                        objSyncStart = lblSyncStart2;
                        objSyncEnd = lblSyncEnd2;
                        objSyncDur = lblSyncDur2;
                        lblSync2.Visible = true;
                        lblSyncStart2.Visible = true;
                        lblSyncEnd2.Visible = true;
                        btnEditSyncStart2.Visible = true;
                        lblSyncDur2.Visible = true;
                        nYPos += 24;
                        break;
                    case 2:
                        objSyncStart = lblSyncStart3;
                        objSyncEnd = lblSyncEnd3;
                        objSyncDur = lblSyncDur3;
                        lblSync3.Visible = true;
                        lblSyncStart3.Visible = true;
                        lblSyncEnd3.Visible = true;
                        btnEditSyncStart3.Visible = true;
                        lblSyncDur3.Visible = true;
                        nYPos += 24;
                        break;
                    case 3:
                        objSyncStart = lblSyncStart4;
                        objSyncEnd = lblSyncEnd4;
                        objSyncDur = lblSyncDur4;
                        lblSync4.Visible = true;
                        lblSyncStart4.Visible = true;
                        lblSyncEnd4.Visible = true;
                        btnEditSyncStart4.Visible = true;
                        lblSyncDur4.Visible = true;
                        nYPos += 24;
                        break;
                    case 4:
                        objSyncStart = lblSyncStart5;
                        objSyncEnd = lblSyncEnd5;
                        objSyncDur = lblSyncDur5;
                        lblSync5.Visible = true;
                        lblSyncStart5.Visible = true;
                        lblSyncEnd5.Visible = true;
                        btnEditSyncStart5.Visible = true;
                        lblSyncDur5.Visible = true;
                        nYPos += 24;
                        break;
                    case 5:
                        objSyncStart = lblSyncStart6;
                        objSyncEnd = lblSyncEnd6;
                        objSyncDur = lblSyncDur6;
                        lblSync6.Visible = true;
                        lblSyncStart6.Visible = true;
                        lblSyncEnd6.Visible = true;
                        btnEditSyncStart6.Visible = true;
                        lblSyncDur6.Visible = true;
                        nYPos += 24;
                        break;
                    case 6:
                        objSyncStart = lblSyncStart7;
                        objSyncEnd = lblSyncEnd7;
                        objSyncDur = lblSyncDur7;
                        lblSync7.Visible = true;
                        lblSyncStart7.Visible = true;
                        lblSyncEnd7.Visible = true;
                        btnEditSyncStart7.Visible = true;
                        lblSyncDur7.Visible = true;
                        nYPos += 24;
                        break;
                    case 7:
                        objSyncStart = lblSyncStart8;
                        objSyncEnd = lblSyncEnd8;
                        objSyncDur = lblSyncDur8;
                        lblSync8.Visible = true;
                        lblSyncStart8.Visible = true;
                        lblSyncEnd8.Visible = true;
                        btnEditSyncStart8.Visible = true;
                        lblSyncDur8.Visible = true;
                        nYPos += 24;
                        break;
                    case 8:
                        objSyncStart = lblSyncStart9;
                        objSyncEnd = lblSyncEnd9;
                        objSyncDur = lblSyncDur9;
                        lblSync9.Visible = true;
                        lblSyncStart9.Visible = true;
                        lblSyncEnd9.Visible = true;
                        btnEditSyncStart9.Visible = true;
                        lblSyncDur9.Visible = true;
                        nYPos += 24;
                        break;
                    // A tenth or later clip gets no row. The targets are nulled so the fill step
                    // below is skipped, and nYPos does not grow.
                    default:
                        objSyncStart = null;
                        objSyncEnd = null;
                        objSyncDur = null;
                        break;
                }

                // Guards the fill step so that it runs only when the switch chose a row.
                if (objSyncStart != null && objSyncEnd != null && objSyncDur != null)
                {
                    objSyncStart.Text = MiscFunctions.GetTimesStr(objFormat.nStartTime);
                    // A positive end time marks a trimmed clip, and the duration is measured up to
                    // that end. Otherwise it runs to the full clip length. For example, with start
                    // 1500, end 0 and duration 10000, the row shows duration 8500 and end 10000.
                    if (objFormat.nEndTime > 0)
                        objSyncDur.Text = MiscFunctions.GetTimesStr(objFormat.nEndTime - objFormat.nStartTime);
                    else
                        objSyncDur.Text = MiscFunctions.GetTimesStr(objFormat.nDuration - objFormat.nStartTime);
                    if (objFormat.nEndTime > 0)
                        objSyncEnd.Text = MiscFunctions.GetTimesStr(objFormat.nEndTime);
                    else
                        objSyncEnd.Text = MiscFunctions.GetTimesStr(objFormat.nDuration);
                }

                // Placeholders `continue` before this point, so only real clips advance the row
                // index.
                nIndex++;
            }

            // The height grows with the number of rows shown, so one clip gives 59 and nine or
            // more give 251.
            panelSync.Height = nYPos;
        }

        /// <summary>
        /// Returns the CComp at raw position nIndex in pMain.Controls. It returns null when nIndex
        /// is not below GetNumCtrls(), or when the child there is not a CComp, since `as` yields
        /// null instead of throwing.
        /// </summary>
        private CComp FindCamAt(int nIndex)
        {
            if (GetNumCtrls() <= nIndex)
                return null;

            return pMain.Controls[nIndex] as CComp;
        }

        /// <summary>
        /// Re-aligns the clips with the shared playback clock. It does nothing unless a preview is
        /// running and not paused, so a paused preview keeps whatever positions the clips have.
        /// </summary>
        private void SyncTimer()
        {
            if (!m_bPreviewRunning)
                return;
            if (m_bPaused)
                return;

            foreach (CComp objCur in pMain.Controls)
            {
                // The longest clip is the reference for m_nCurrentTime, so it is never seeked, and
                // placeholders have nothing to play.
                if (objCur.IsPlaceholder() || objCur.IsLongest())    // longest clip already playing, don't sync
                    continue;
                // Both bounds are strict. With m_nCurrentTime at 10000, a clip at 9800 is left
                // alone, while a clip at 9750 or 10250 is seeked back to 10000.
                if (objCur.GetTime() > (m_nCurrentTime - 250) && objCur.GetTime() < (m_nCurrentTime + 250))    // within limit, no need to sync
                    continue;
                objCur.SeekTo(m_nCurrentTime, false);
            }
        }

        /// <summary>
        /// Unchecking also disables the box. It can only be turned back on by choosing an image in
        /// btnBrowseStill_Click, which sets both Checked and Enabled.
        /// </summary>
        private void chkStill_Click(object sender, EventArgs e)
        {
            if (!chkStill.Checked)
                chkStill.Enabled = false;

            // Marks the project changed and refreshes the window title so it reflects the unsaved
            // state.
            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        /// <summary>
        /// Custom-draws the check box caption from its Tag, centred in its display rectangle. The
        /// text is light gray when enabled and m_clrDisabled when disabled.
        /// </summary>
        private void chkStill_Paint(object sender, PaintEventArgs e)
        {
            CheckBox	objCheck = (CheckBox)sender;
            Brush		objBrush = new SolidBrush(objCheck.Enabled ? Color.FromArgb(220, 220, 220) : m_clrDisabled);

            // Clears the built-in Text so that only the Tag string drawn below shows. Tag must be
            // set, or the ToString call throws.
            objCheck.Text = string.Empty;

            StringFormat objStringFormat = new StringFormat();
            objStringFormat.Alignment = StringAlignment.Center;
            objStringFormat.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString(objCheck.Tag.ToString(), objCheck.Font, objBrush, objCheck.DisplayRectangle, objStringFormat);

            // The brush and string format are created on every paint, so both are disposed here to
            // release their GDI handles.
            objBrush.Dispose();
            objStringFormat.Dispose();
        }

        /// <summary>
        /// Lets the user pick a still image and copies it into the project's temp folder under a
        /// fixed name.
        /// </summary>
        private void btnBrowseStill_Click(object sender, EventArgs e)
        {
            // A new, unsaved project is rejected before the dialog opens, and nothing else
            // changes.
            if (m_Project.bNew)
            {
                MiscFunctions.ShowMessage(this, "Information", "Project not saved.", MessageBoxButtons.OK, null, false, 0);
                return;
            }

            try
            {
                // The dialog opens in the sample images folder next to the executable.
                string strFolder = MiscFunctions.GetExecutablePath();
                strFolder += "Sample Background and Banner Images";

                OpenFileDialog objDialog = new OpenFileDialog();
                objDialog.CheckFileExists = true;
                objDialog.InitialDirectory = strFolder;
                objDialog.Title = "Select still image";
                objDialog.Filter = "Image files (*.jpg;*.png;*.bmp;*.jpeg;*.gif)|*.jpg;*.png;*.bmp;*.jpeg;*.gif|All files (*.*)|*.*";
                // Any exception from the dialog, delete or copy is caught below and reported as a
                // single error message.
                if (objDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Removes the previous temp copy first. Otherwise the fixed target name could
                    // already exist, and File.Copy without overwrite would throw.
                    MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strStill);
                    // Only the extension of the chosen file is kept. For example, picking
                    // "beach.PNG" stores "imgStillTemp.PNG", so only one still exists per project
                    // at a time.
                    m_strStill = "imgStillTemp" + Path.GetExtension(objDialog.SafeFileName);
                    m_Project.SetDirty();
                    this.Text = MiscFunctions.GetTitle(m_Project);
                    File.Copy(objDialog.FileName, m_Project.GetTempFolder() + m_strStill);
                    // Choosing an image both checks and re-enables the box that chkStill_Click
                    // disables on uncheck.
                    chkStill.Checked = true;
                    chkStill.Enabled = true;
                }
            }
            catch (Exception)
            {
                MiscFunctions.ShowMessage(this, "Error", "Error opening still image file.", MessageBoxButtons.OK, null, false, 0);
                return;
            }
        }

        /// <summary>
        /// The output device group is enabled exactly while the box is checked. This also runs when
        /// Checked is set from code.
        /// </summary>
        private void chkOutputDev_CheckedChanged(object sender, EventArgs e)
        {
            grpOutputDev.Enabled = chkOutputDev.Checked;
        }

        /// <summary>
        /// Click is raised for user clicks but not when Checked is set from code, so only a user
        /// change marks the project dirty.
        /// </summary>
        private void chkOutputDev_Click(object sender, EventArgs e)
        {
            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        /// <summary>
        /// Reapplies the dark colour scheme whenever Enabled changes, in either direction.
        /// </summary>
        private void ProgTask_EnabledChanged(object sender, EventArgs e)
        {
            progTask.BackColor = Color.FromArgb(255, 64, 64, 64);
            progTask.ForeColor = Color.Gainsboro;
        }

        /// <summary>
        /// A disabled list gets a tiled black background image, and enabling it removes the image
        /// so the normal background shows again.
        /// </summary>
        private void ListDir_EnabledChanged(object sender, EventArgs e)
        {
            if (listDir.Enabled)
                listDir.BackgroundImage = null;
            else
            {
                listDir.BackgroundImage = Properties.Resources.black;
                listDir.BackgroundImageTiled = true;
            }
        }

        /// <summary>
        /// Handles the playback shortcuts before focused controls see them. Returning true consumes
        /// the key, and anything not handled falls through to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool	bReturn = false;

            // Any key combined with Shift, Ctrl or Alt is passed on untouched, so only bare keys
            // act as shortcuts.
            if (keyData.HasFlag(Keys.Shift) || keyData.HasFlag(Keys.Control) || keyData.HasFlag(Keys.Alt))
                return base.ProcessCmdKey(ref msg, keyData);

            // While either framerate combo has focus, all keys go to it, so arrows and digits edit
            // the combo instead of driving playback.
            if (comboFramerate.Focused || comboFramerateDev.Focused)
                return base.ProcessCmdKey(ref msg, keyData);

            switch (keyData)
            {
                case Keys.Space:
                    PlaybarMsg(MSGS.PBAR_PLAY, 0);
                    bReturn = true;
                    break;
                case Keys.Left:
                    PlaybarMsg(MSGS.PBAR_FRAMEPREV, 0);
                    bReturn = true;
                    break;
                case Keys.Right:
                    PlaybarMsg(MSGS.PBAR_FRAMENEXT, 0);
                    bReturn = true;
                    break;
                // Volume moves in steps of 10 and is clamped to 0..100, so 95 goes to 100 and 5
                // goes down to 0. The new value is sent as a message and also stored on the
                // playbar.
                case Keys.Up:
                    {
                        int nVolume = m_objPlaybar.GetVolume();
                        nVolume += 10;
                        if (nVolume > 100)
                            nVolume = 100;
                        PlaybarMsg(MSGS.PBAR_VOLUME, nVolume);
                        m_objPlaybar.SetVolume(nVolume);
                    }
                    bReturn = true;
                    break;
                case Keys.Down:
                    {
                        int nVolume = m_objPlaybar.GetVolume();
                        nVolume -= 10;
                        if (nVolume < 0)
                            nVolume = 0;
                        PlaybarMsg(MSGS.PBAR_VOLUME, nVolume);
                        m_objPlaybar.SetVolume(nVolume);
                    }
                    bReturn = true;
                    break;
                // M toggles mute. The message argument is 1 when muting and 0 when unmuting, and
                // it matches the state just set on the playbar.
                case Keys.M:
                    if (m_objPlaybar.IsMute())
                    {
                        m_objPlaybar.SetMute(false);
                        PlaybarMsg(MSGS.PBAR_MUTE, 0);
                    }
                    else
                    {
                        m_objPlaybar.SetMute(true);
                        PlaybarMsg(MSGS.PBAR_MUTE, 1);
                    }
                    bReturn = true;
                    break;
                case Keys.S:
                    PlaybarMsg(MSGS.PBAR_STOP, 0);
                    bReturn = true;
                    break;
                // D1..D9 map to raw positions 0..8 in pMain.Controls. They select that clip only
                // in director mode during a running preview.
                case Keys.D1:
                    {
                        int nID = GetCtrlID(0);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    // The digit cases leave bReturn false, so these keys also go on to base
                    // processing.
                    break;
                case Keys.D2:
                    {
                        int nID = GetCtrlID(1);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D3:
                    {
                        int nID = GetCtrlID(2);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D4:
                    {
                        int nID = GetCtrlID(3);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D5:
                    {
                        int nID = GetCtrlID(4);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D6:
                    {
                        int nID = GetCtrlID(5);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D7:
                    {
                        int nID = GetCtrlID(6);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D8:
                    {
                        int nID = GetCtrlID(7);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
                case Keys.D9:
                    {
                        int nID = GetCtrlID(8);
                        if (nID != -1 && m_bDirector && m_bPreviewRunning)
                        {
                            SelectControlByPlayerID(nID);
                        }
                    }
                    break;
            }

            // Set only by the playback cases above. Digit keys and unhandled keys go on to base
            // processing.
            if (bReturn)
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns the player ID of the clip at raw position nIndex. It returns -1 when the
        /// position is out of range or holds a placeholder.
        /// </summary>
        private int GetCtrlID(int nIndex)
        {
            if (pMain.Controls.Count <= nIndex)
                return -1;

            // A direct cast, unlike FindCamAt, so a child that is not a CComp throws here instead
            // of yielding -1.
            CComp objComp = (CComp)pMain.Controls[nIndex];
            if (objComp.IsPlaceholder())
                return -1;
            return objComp.GetID();
        }
    }
}
