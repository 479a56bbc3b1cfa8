/*
 * Lays out the main window, paints its custom-styled controls and routes playbar commands to the
 * grid of CComp video tiles held in pMain. ResizeWindow places the fixed-width right-hand panels
 * against the client edge, gives pMain the remaining width and then calls ResizeControls, which
 * picks one tile size for every tile. The option and image handlers mark m_Project dirty and
 * refresh the title through MiscFunctions.GetTitle. PlaybarMsg sends each playbar command to every
 * non-placeholder tile and keeps m_bPreviewRunning and m_bPaused in step with the playbar.
 * OnBtnEditSync applies new trim marks to one clip, then shifts or drops that clip's director
 * switch times, stops playback and makes a new still.
 */
using System.Drawing.Drawing2D;
using System.Text;
using MediaInfo;
using System.Diagnostics;

namespace MViewWin
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Every size comes from the client rectangle less the status bar. The order matters:
        /// pMain.Width is set before panelCtrls and the playbar copy it, and ResizeControls runs
        /// last because it reads the final pMain size.
        /// </summary>
        private void ResizeWindow()
        {
            double fXScale = 1.0f;
            double fYScale = 1.0f;

            int nMainHeight = this.ClientRectangle.Height - statBar.Height;
            int nMainWidth = this.ClientRectangle.Width;

            panelCreate.Width = 375;
            linkOpenOutFolder.Left = panelCreate.Width - linkOpenOutFolder.Width - 2;
            progTask.Width = panelCreate.Width - 5;

            // These read pMain's size before pMain is resized below, so they hold the tile area
            // from before this call.
            m_nWidthCtrl = (int)(pMain.Width / 3.0) - 9;
            m_nHeightCtrl = (int)(pMain.Height / 3.0) - 9;

            // Division binds before subtraction, so with fYScale at 1.0 this is nMainHeight minus
            // 94.
            pMain.Height = (int)(nMainHeight - 94 / fYScale);

            panelCtrls.Top = nMainHeight - 64;
            grpSep.Height = (int)(nMainHeight - (65 / fYScale));
            pnlOpts.Height = (int)(nMainHeight - 105 / fYScale);
            // The options column hugs the right edge. For example, a client width of 1280 and a
            // pnlOpts width of 300 give a Left of 978.
            pnlOpts.Left = (int)(nMainWidth - pnlOpts.Width / fXScale - 2);

            panelCreate.Top = (int)(nMainHeight - 68 / fYScale);
            panelCreate.Left = (int)(nMainWidth - panelCreate.Width / fXScale - 7);

            grpSep.Left = pnlOpts.Left - 7;

            // pMain takes what is left after the options column plus a 32-pixel gap for the
            // separator.
            pMain.Width = nMainWidth - (pnlOpts.Width + 32);

            panelCtrls.Width = pMain.Width;

            lblTime.Left = panelCtrls.Width - lblTime.Width;

            // The playbar spans the same width as the control strip under the tiles.
            m_objPlaybar.SetWidth(panelCtrls.Width);

            UpdateDirectorCtrls();

            ResizeControls();
        }

        /// <summary>
        /// Picks one size for every tile. With more than four tiles it aims for three columns and
        /// three rows, otherwise two by two, starting from the pMain width and shrinking the height
        /// in steps of 10 until the rows fit the pMain height.
        /// </summary>
        private void ResizeControls()
        {
            int nWidth = 250, nHeight = 188;

            int nCtrls = GetNumCtrls();

            // With no tiles there is nothing to size.
            if (nCtrls == 0) return;

            double WndWidth = pMain.Width, WndHeight = pMain.Height;

            double d;

            // Example: pMain 900 by 600 with six tiles gives width 290 and height 218, so d is
            // 600/654 and below 1. Shrinking gives heights 208 and then 198 with width 263, where
            // d is 600/594 and the loop stops.
            if (nCtrls > 4)
            {
                nWidth = (int)(WndWidth / 3.1);
                nHeight = (int)(nWidth / 1.32978);

                d = WndHeight / (nHeight * 3);

                // The nHeight > 10 bound ends the loop even for a very short pMain and keeps the
                // divisor in d above zero.
                while (d < 1.0 && nHeight > 10)
                {
                    nHeight -= 10;
                    nWidth = (int)(nHeight * 1.32978);
                    d = WndHeight / (nHeight * 3);
                }
            }

            if (nCtrls <= 4)
            {
                nWidth = (int)(WndWidth / 2.1);
                nHeight = (int)(nWidth / 1.32978);

                d = WndHeight / (nHeight * 2);

                while (d < 1.0 && nHeight > 10)
                {
                    nHeight -= 10;
                    nWidth = (int)(nHeight * 1.32978);
                    d = WndHeight / (nHeight * 2);
                }
            }

            // A 6-pixel margin is taken off each tile. The example above becomes 257 by 192.
            nWidth -= 6;
            nHeight -= 6;

            // The tile width is clamped to the range 200 to 800.
            if (nWidth > 800) { nWidth = 800; nHeight = 601; }
            if (nWidth < 200) { nWidth = 200; nHeight = 150; }

            // When resize-to-fit is off, tiles keep a fixed width of 250 whatever the window size.
            if (!m_bResizeToFit) { nWidth = 250; nHeight = 188; }

            // The final height always comes from the width at 16:9 plus 40 pixels, replacing the
            // heights set above. Width 257 gives 144.56 + 40, so 184, and width 250 gives 180.
            nHeight = (int)((nWidth / 1.777777) + 40);

            // The foreach casts each child of pMain to CComp, so pMain is expected to hold only
            // tiles.
            foreach (CComp ctrl in pMain.Controls)
            {
                ctrl.ResizeCtrl(nWidth, nHeight);
            }
        }

        #region Button Functions

        /// <summary>
        /// Only flips the flag; UpdatePlrPageOptCtrls shows or hides the panel to match it.
        /// </summary>
        private void btnPlrOptShow_Click(object sender, EventArgs e)
        {
            m_bPlrPageOptions = !m_bPlrPageOptions;
            UpdatePlrPageOptCtrls();
        }

        /// <summary>
        /// The arrow image shows whether the panel is open. The director controls are refreshed
        /// after every visibility change.
        /// </summary>
        private void UpdatePlrPageOptCtrls()
        {
            if (m_bPlrPageOptions)
            {
                pnlPlrPageOpt.Show();
                btnPlrOptShow.Image = MViewWin.Properties.Resources.uparrow_16;
            }
            else
            {
                pnlPlrPageOpt.Hide();
                btnPlrOptShow.Image = MViewWin.Properties.Resources.downarrow_16;
            }

            UpdateDirectorCtrls();
        }

        /// <summary>
        /// Unchecking also disables the box, so it can only be checked again by picking a new image
        /// in btnBrowsePageImg_Click, which re-enables it.
        /// </summary>
        private void chkPageImg_Click(object sender, EventArgs e)
        {
            if (!chkPageImg.Checked)
            {
                chkPageImg.Enabled = false;
            }

            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        private void comboPlrStartVid_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_Project.SetDirty();
            // The combo index is zero-based and nStartVideo is one-based, so the first entry
            // stores 1.
            m_Project.nStartVideo = comboPlrStartVid.SelectedIndex + 1;
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        private void btnBrowserBannerImg_Click(object sender, EventArgs e)
        {
            // New projects are refused because the chosen image is copied into the project's temp
            // folder.
            if (m_Project.bNew)
            {
                MiscFunctions.ShowMessage(this, "Information", "Project not saved.");
                return;
            }

            try
            {
                // The dialog opens in the sample image folder beside the executable if it exists,
                // otherwise on the desktop.
                String pathFile = MiscFunctions.GetExecutablePath() + "Sample Background and Banner Images";
                if (!Directory.Exists(pathFile))
                {
                    pathFile = MiscFunctions.GetDesktopPath();
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.InitialDirectory = pathFile;
                openFileDialog.Title = "Select banner image";
                openFileDialog.Filter = "Image files (*.jpg;*.png;*.bmp;*.jpeg;*.gif)|*.jpg;*.png;*.bmp;*.jpeg;*.gif|All files (*.*)|*.*";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The previous banner copy is deleted first. The new temp name keeps only the
                    // picked file's extension, for example imgBannerTemp.png. If File.Copy throws,
                    // the catch shows an error, but the name and dirty flag have already been
                    // updated.
                    MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strBanner);
                    m_strBanner = "imgBannerTemp" + Path.GetExtension(openFileDialog.SafeFileName);
                    m_Project.SetDirty();
                    this.Text = MiscFunctions.GetTitle(m_Project);

                    File.Copy(openFileDialog.FileName, m_Project.GetTempFolder() + m_strBanner);
                    chkBanner.Checked = true;
                    chkBanner.Enabled = true;
                }
            }
            catch (Exception)
            {
                MiscFunctions.ShowMessage(this, "Error", "Error opening banner image file.");
            }
        }

        /// <summary>
        /// Works like the banner picker, but stores the copy under imgBackTemp plus the extension
        /// in m_strPageBackgr and re-enables chkPageImg.
        /// </summary>
        private void btnBrowsePageImg_Click(object sender, EventArgs e)
        {
            if (m_Project.bNew)
            {
                MiscFunctions.ShowMessage(this, "Information", "Project not saved.");
                return;
            }

            try
            {
                String pathFile = MiscFunctions.GetExecutablePath() + "Sample Background and Banner Images";
                if (!Directory.Exists(pathFile))
                {
                    pathFile = MiscFunctions.GetDesktopPath();
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.InitialDirectory = pathFile;
                openFileDialog.Title = "Select background image";
                openFileDialog.Filter = "Image files (*.jpg;*.png;*.bmp;*.jpeg;*.gif)|*.jpg;*.png;*.bmp;*.jpeg;*.gif|All files (*.*)|*.*";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    MiscFunctions.DeleteFile(m_Project.GetTempFolder() + m_strPageBackgr);
                    m_strPageBackgr = "imgBackTemp" + Path.GetExtension(openFileDialog.SafeFileName);
                    m_Project.SetDirty();
                    this.Text = MiscFunctions.GetTitle(m_Project);

                    File.Copy(openFileDialog.FileName, m_Project.GetTempFolder() + m_strPageBackgr);
                    chkPageImg.Checked = true;
                    chkPageImg.Enabled = true;
                }
            }
            catch (Exception)
            {
                MiscFunctions.ShowMessage(this, "Error", "Error opening background image file.");
            }
        }

        private void chkBanner_Click(object sender, EventArgs e)
        {
            // As with the page image box, unchecking disables the box until a new banner is
            // browsed for.
            if (!chkBanner.Checked)
            {
                chkBanner.Enabled = false;
            }

            m_Project.SetDirty();
            this.Text = MiscFunctions.GetTitle(m_Project);
        }

        /// <summary>
        /// The banner text is edited in a modal dialog and written back, marking the project dirty,
        /// only when the dialog returns OK.
        /// </summary>
        private void btnBannerText_Click(object sender, EventArgs e)
        {
            frmEditBanner frmBannerPicker = new frmEditBanner();
            frmBannerPicker.strText = m_Project.strBannerText;
            if (frmBannerPicker.ShowDialog(this) == DialogResult.OK)
            {
                m_Project.strBannerText = frmBannerPicker.strText;
                m_Project.SetDirty();
                this.Text = MiscFunctions.GetTitle(m_Project);
            }
        }

        #endregion

        #region Paint Functions

        /// <summary>
        /// Owner-painted caption: Text is cleared so only the Tag string is drawn, centred, light
        /// grey when enabled or m_clrDisabled when not. The brush and format are disposed after
        /// drawing.
        /// </summary>
        private void chkPageImg_Paint(object sender, PaintEventArgs e)
        {
            CheckBox btn = (CheckBox)sender;
            Brush brush = new SolidBrush(btn.Enabled ? System.Drawing.Color.FromArgb(220, 220, 220) : m_clrDisabled);
            btn.Text = string.Empty;
            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            e.Graphics.DrawString(btn.Tag.ToString(), btn.Font, brush, btn.DisplayRectangle, sf);
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Identical to chkPageImg_Paint, for the banner checkbox.
        /// </summary>
        private void chkBanner_Paint(object sender, PaintEventArgs e)
        {
            CheckBox btn = (CheckBox)sender;
            Brush brush = new SolidBrush(btn.Enabled ? System.Drawing.Color.FromArgb(220, 220, 220) : m_clrDisabled);
            btn.Text = string.Empty;
            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            e.Graphics.DrawString(btn.Tag.ToString(), btn.Font, brush, btn.DisplayRectangle, sf);
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// The same caption drawing for Button controls. The nullable sender returns early when no
        /// control raised the event.
        /// </summary>
        private void PaintBtn(object? sender, PaintEventArgs e)
        {
            if (sender == null) return;
            Button btn = (Button)sender;
            Brush brush = new SolidBrush(btn.Enabled ? System.Drawing.Color.FromArgb(220, 220, 220) : m_clrDisabled);
            btn.Text = string.Empty;

            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            e.Graphics.DrawString(btn.Tag.ToString(), btn.Font, brush, btn.DisplayRectangle, sf);
            brush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Draws a 1-pixel light grey frame. Width - 1 and Height - 1 are used because
        /// DrawRectangle covers one pixel more than the size given.
        /// </summary>
        private void PaintBorder(object? sender, PaintEventArgs e)
        {
            if (sender == null) return;
            Button btn = (Button)sender;
            Pen pen = new Pen(Color.FromArgb(220, 220, 220));

            e.Graphics.DrawRectangle(pen, 0, 0, btn.Width - 1, btn.Height - 1);
            pen.Dispose();
        }

        /// <summary>
        /// A frame and centred caption in one handler, with the caption in gold while enabled. Both
        /// frame and caption switch to m_clrDisabled when the button is disabled.
        /// </summary>
        private void btnCreate_Paint(object sender, PaintEventArgs e)
        {
            Button btn = (Button)sender;
            Pen pen = new Pen(btn.Enabled ? System.Drawing.Color.FromArgb(220, 220, 220) : m_clrDisabled);
            e.Graphics.DrawRectangle(pen, 0, 0, btn.Width - 1, btn.Height - 1);
            pen.Dispose();

            Brush brush = new SolidBrush(btn.Enabled ? System.Drawing.Color.Gold : m_clrDisabled);
            btn.Text = string.Empty;

            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            e.Graphics.DrawString(btn.Tag.ToString(), btn.Font, brush, btn.DisplayRectangle, sf);
            brush.Dispose();
            sf.Dispose();
        }

        private void btnExit_Paint(object sender, PaintEventArgs e)
        {
            Button btn = (Button)sender;
            Pen pen = new Pen(Color.FromArgb(220, 220, 220));

            e.Graphics.DrawRectangle(pen, 0, 0, btn.Width - 1, btn.Height - 1);
            pen.Dispose();
        }

        /// <summary>
        /// Owner-draw combo item: selected items get a cornflower blue fill, others the default
        /// background. Item text is drawn light grey at a 2,1 pixel offset.
        /// </summary>
        private void DrawCombo(object? sender, DrawItemEventArgs e)
        {
            if (sender == null) return;
            ComboBox cb = (ComboBox)sender;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.CornflowerBlue, e.Bounds);
            }
            else
            {
                e.DrawBackground();
            }

            // Draw the text  
            if (e.Index > -1)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(224, 224, 224)))
                    e.Graphics.DrawString((string)cb.Items[e.Index], cb.Font, brush,
                                e.Bounds.X + 2, e.Bounds.Y + 1);
            }
         }
        #endregion

        #region Control Functions

        /// <summary>
        /// Each command is tested in its own if, and each affected branch skips tiles for which
        /// IsPlaceholder returns true. nData carries the slider position, the mute state or the
        /// volume, depending on nMsg.
        /// </summary>
        private void PlaybarMsg(int nMsg, int nData)
        {
            if (nMsg == MSGS.PBAR_PLAY)
            {
                if (GetNumCtrls() == 0) return;

                EnablePlaybar(true);

                // While a preview runs, Play acts as a pause toggle for all tiles and the playbar
                // button.
                if (m_bPreviewRunning)
                {
                    m_bPaused = !m_bPaused;
                    foreach (CComp ctrl in pMain.Controls)
                    {
                        if(!ctrl.IsPlaceholder()) ctrl.SetPause(m_bPaused);
                    }

                    m_objPlaybar.SetPlay(!m_bPaused);
                }
                else
                {
                    //start playback of all videos
                    m_bPreviewRunning = true;
                    m_bPaused = false;
                    m_objPlaybar.SetPlay(true);
                    // First Play: every tile is started, then SyncTimer aligns them and
                    // UpdateSpeed applies the speed setting.
                    foreach (CComp ctrl in pMain.Controls)
                    {
                        if(!ctrl.IsPlaceholder()) ctrl.Start(true, true);
                    }
                    SyncTimer();
                    UpdateSpeed();
                }
            }

            if (nMsg == MSGS.PBAR_SLIDER)
            {
                // nData is the slider position in thousandths of m_nDuration. For example, 250 on
                // a 120000 duration seeks to 30000. Tiles keep their current pause state while
                // seeking.
                long nTimeMS = (long)(m_nDuration * nData / 1000.0);

                foreach (CComp ctrl in pMain.Controls)
                {
                    if(!ctrl.IsPlaceholder()) ctrl.SeekTo(nTimeMS, m_bPaused);
                }
            }

            if (nMsg == MSGS.PBAR_STOP)
            {
                // Cleared before the tile check, so the next Play always takes the start branch
                // even with no tiles.
                m_bPreviewRunning = false;

                if (GetNumCtrls() == 0)
                {
                    return;
                }

                m_bPaused = false;
                foreach (CComp ctrl in pMain.Controls)
                {
                    if(!ctrl.IsPlaceholder()) 
                    { 
                        ctrl.Start(false, false);
                        ctrl.Select(false);
                    }
                }

                m_objPlaybar.SetStop();
                // -1 clears the director selection, matching the tiles being deselected above.
                m_nSelectedDir = -1;

                // The time label resets to zero over the longest clip duration.
                lblTime.Text = String.Format("{0} / {1}", MiscFunctions.GetTimesStr(0), MiscFunctions.GetTimesStr(GetUpdateLongestDuration()));
            }

            // A frame step pauses every tile before stepping it, and the playbar is shown as
            // paused.
            if (nMsg == MSGS.PBAR_FRAMEPREV)
            {
                if (GetNumCtrls() == 0) return;

                foreach (CComp ctrl in pMain.Controls)
                {
                    if(!ctrl.IsPlaceholder()) 
                    { 
                        ctrl.SetPause(true);
                        ctrl.GoBack();
                    }
                }

                m_objPlaybar.SetPlay(false);
                m_bPaused = true;
            }

            if (nMsg == MSGS.PBAR_FRAMENEXT)
            {
                if (GetNumCtrls() == 0) return;

                foreach (CComp ctrl in pMain.Controls)
                {
                    if(!ctrl.IsPlaceholder()) 
                    { 
                        ctrl.SetPause(true);
                        ctrl.GoFwd();
                    }
                }

                m_objPlaybar.SetPlay(false);
                m_bPaused = true;
            }

            if (nMsg == MSGS.PBAR_MUTE)
            {
                foreach (CComp ctrl in pMain.Controls)
                {
                    // An nData of 1 mutes the tiles; any other value unmutes them.
                    if(!ctrl.IsPlaceholder()) ctrl.PreviewMute(nData == 1);
                }
            }

            if (nMsg == MSGS.PBAR_VOLUME)
            {
                foreach (CComp ctrl in pMain.Controls)
                {
                    if (!ctrl.IsPlaceholder()) ctrl.SetVolume(nData);
                }
            }
        }

        /// <summary>
        /// Each timer tick re-aligns the running tiles through SyncTimer.
        /// </summary>
        private void OnTimerSync(object sender, EventArgs e)
        {
            SyncTimer();
        }

        #endregion

        /// <summary>
        /// Sets the enabled state of every top-level control, then re-enables pMain and menuMain,
        /// so those two stay usable even when bEnable is false.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Enabled = bEnable;
            }

            pMain.Enabled = true;
            menuMain.Enabled = true;
        }

        #region Utility Functions

        private void linkOpenOutFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A missing or empty folder hides the link instead of opening anything.
            if (m_strPlayerFolder == null || m_strPlayerFolder == "" || !Directory.Exists(m_strPlayerFolder))
            {
                linkOpenOutFolder.Visible = false;
                return;
            }

            if (Directory.Exists(m_strPlayerFolder))
            {
                // The trailing backslash is trimmed and the path is quoted so Explorer gets it as
                // one argument even with spaces.
                System.Diagnostics.Process.Start("Explorer.exe", "\"" + m_strPlayerFolder.TrimEnd('\\') + "\"");
            }
        }

        #endregion

        #region Log

        /// <summary>
        /// Prepends the entry to m_strLog, so the newest entry is on top. Each extra parameter is
        /// appended after a space. Time fields are not zero-padded: 9:05:03 is written as 9:5:3.
        /// </summary>
        void AddLog(String str, Boolean bTime, params Object[] objParams)
        {
            DateTime dateTime = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            sb.Append(str);
            foreach (var obj in objParams) sb.AppendFormat(" {0}", obj.ToString());
            String strText;
            if (bTime)
            {
                strText = string.Format("{0}:{1}:{2}: {3}\r\n{4}", dateTime.Hour, dateTime.Minute, dateTime.Second, sb.ToString(), m_strLog);
            }
            else
            {
                strText = string.Format("{0}\r\n{1}", sb.ToString(), m_strLog);
            }

            m_strLog = strText;
        }

        #endregion

        #region Sync
        /// <summary>
        /// Toggles the sync panel and re-lays out the window. The help message appears only when
        /// the panel opens.
        /// </summary>
        private void btnSyncShow_Click(object sender, EventArgs e)
        {
            m_bSyncOptions = !m_bSyncOptions;
            UpdateSyncOptions();
            ResizeWindow();

            if (m_bSyncOptions)
            {
                MiscFunctions.ShowMessage(this, "Synchronization and duration options", "To synchronize the imported videos, click the Edit button for each of the videos and set the start time markers so that each of the videos starts at the same starting action point (the cue). Optionally set the end time markers so that each of the videos ends at the same ending action point. Optionally set the start time markers and/or end time markers to change duration of each of the videos.\n\nSwitch points in the Director options will be adjusted automatically. Backing up the project is recommended.");
            }
        }

        /// <summary>
        /// Like UpdatePlrPageOptCtrls: the arrow reflects the panel state and the director controls
        /// are refreshed afterwards.
        /// </summary>
        private void UpdateSyncOptions()
        {
            if (m_bSyncOptions)
            {
                panelSync.Show();
                btnSyncShow.Image = MViewWin.Properties.Resources.uparrow_16;

            }
            else
            {
                panelSync.Hide();
                btnSyncShow.Image = MViewWin.Properties.Resources.downarrow_16;
            }

            UpdateDirectorCtrls();
        }

        /// <summary>
        /// The button Tag holds the clip's one-based camera number, while FindCamAt takes a zero-based
        /// position.
        /// </summary>
        private void OnBtnEditSync(object? sender, EventArgs e)
        {
            if (sender == null) return;
            Button btn = (Button)sender;
            if (btn.Tag == null) return;
            // A Tag of 3 selects FindCamAt(2).
            int nCam = Convert.ToInt16(btn.Tag);
            CComp? ctrl = FindCamAt(nCam - 1);
            if (ctrl == null) return;
            CFormat format = ctrl.GetFormat();

            // The old marks are kept so the change in start time can be applied to this clip's
            // director switch times.
            long nCurStart = format.nStartTime;
            long nCurEnd = format.nEndTime;

            frmExpand expandDialog = new frmExpand(format, nCam);
            // Nothing changes unless the dialog returns OK.
            if (expandDialog.ShowDialog() == DialogResult.OK)
            {
                m_Project.SetDirty();
                this.Text = MiscFunctions.GetTitle(m_Project);

                long nStart = 0, nEnd = 0;
                expandDialog.GetSelectedTime(ref nStart, ref nEnd);
                ctrl.UpdateDuration(nStart, nEnd);
                UpdateStartEnd();

                int nBoxID = ctrl.GetID();

                // New trim marks can change which clip is longest, so the duration is recomputed
                // and pushed to the project and the playbar.
                m_nDuration = GetUpdateLongestDuration();
                m_Project.nDuration = m_nDuration;
                m_objPlaybar.SetDuration(m_nDuration);


                //Update director box times as a result of start time changes
                if (nStart != nCurStart)
                {
                    // Every switch time of this box moves by the change in start time. Example:
                    // the start moves from 5000 to 8000, so a switch at 15000 moves to 12000 and
                    // one at 2000 to -1000. The ToList snapshot lets entries be removed from
                    // m_listDirector during the loop.
                    Dictionary<long, int> copy = new Dictionary<long, int>();

                    foreach (KeyValuePair<long, int> pair in m_listDirector.Where(a => a.Value == nBoxID).ToList())
                    {
                        if (nCurStart < nStart)        //shift down
                        {
                            copy.Add(pair.Key - (nStart - nCurStart), nBoxID);
                        }
                        else                        //shift up
                        {
                            copy.Add(pair.Key + (nCurStart - nStart), nBoxID);
                        }
                        m_listDirector.Remove(pair.Key);
                    }

                    foreach (KeyValuePair<long, int> pair in copy)
                    {
                        // Shifted times that fall below zero are dropped. A re-added time replaces
                        // whatever box already held that time.
                        if (pair.Key >= 0)
                        {
                            m_listDirector.Remove(pair.Key);        //may already exist, so remove first
                            m_listDirector.Add(pair.Key, pair.Value);
                        }
                    }
                }


                //Update director box times as a result of duration changes
                if (nEnd > 0)
                {
                    // A switch is dropped when its time plus the new start passes the new end.
                    // With start 8000 and end 20000, a switch at 15000 gives 23000 and is removed.
                    // An nEnd of 0 skips this check.
                    foreach (KeyValuePair<long, int> pair in m_listDirector.Where(a => a.Value == nBoxID).ToList())
                    {
                        if (pair.Key + nStart > nEnd)
                        {
                            m_listDirector.Remove(pair.Key);
                        }
                    }
                }

                // Playback is stopped so that tiles and the playbar restart from the new marks.
                PlaybarMsg(MSGS.PBAR_STOP, 0);      //when done editing track, stop video

                //New thumb, because start time changed
                if (nStart != nCurStart)
                {
                    // Each box has one still file named by its ID. The old still is reset to
                    // default and deleted before a new one is taken at the new start time. If
                    // CreateStill fails, the tile keeps the default still.
                    String tmpFileName = String.Format("imgtemp_{0}.jpg", nBoxID);
                    String tempFolder = m_Project.GetTempFolder();
                    //if a still was created for this box, remove it
                    if (File.Exists(tempFolder + tmpFileName))
                    {
                        ctrl.SetStillDefault();
                        MiscFunctions.DeleteFile(tempFolder + tmpFileName);
                    }

                    if (MiscFunctions.CreateStill(ctrl.GetFormat().strFile, tempFolder, tmpFileName, nStart))
                    {
                        ctrl.SetStill(tmpFileName);
                    }
                }
                // Refreshes the director box after switch times and stills have changed.
                UpdateDirectorBox();
            }

        }


        #endregion

    }
}
