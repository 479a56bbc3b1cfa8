/*
 * Drives sync editing, marker-to-time conversion, time formatting, saving and tile removal on the
 * real forms, reaching private fields and handlers through Ui's reflection helpers. MainWithTiles
 * builds the shared setup: a started main window whose project has a name, a file path and a temp
 * folder, with one tile per clip. Each test then edits m_listDirector or the files, triggers a
 * handler and checks labels, switch points or the folder contents. Every test closes its forms.
 */
using LibVLCSharp.Shared;

namespace MViewWin.Tests
{
    public class SyncTests
    {
        /// <summary>
        /// The main window with a saved project folder and one tile per clip, as an import leaves
        /// them.
        /// </summary>
        static frmMain MainWithTiles(string strDir, params CFormat[] formats)
        {
            frmMain frm = Ui.StartMain();
            CProject prj = Ui.Get<CProject>(frm, "m_Project");
            prj.strName = "p";
            prj.strFilename = Path.Combine(strDir, "p.svp");
            // The project's temp folder sits beside p.svp under the project name, so the tiles and
            // saves write into it and the trimming test finds its still there.
            Directory.CreateDirectory(Path.Combine(strDir, "temp_p"));
            Ui.Call(frm, "RemovePlaceholder");
            // Tile IDs count from 1, the values stored in m_listDirector and the suffix of names
            // such as btnEditSyncStart1.
            int nID = 1;
            foreach (CFormat fmt in formats)
                Ui.Get<FlowLayoutPanel>(frm, "pMain").Controls.Add(new CComp(fmt, nID++, prj.GetTempFolder(), frm, 9, 250, 180));
            Ui.Call(frm, "UpdateStartEnd");
            return frm;
        }

        [Fact]
        public void MovingTheStartMarkerTrimsTheTileAndShiftsItsSwitchPoints()
        {
            string strDir = Ui.TempDir();
            string strClip = Ui.Clip(strDir, "cam.mp4", 20);
            Ui.Run(() =>
            {
                // A 20 s clip whose tile starts at 2000 ms.
                CFormat fmt = new CFormat { strFile = strClip, strName = "cam", nDuration = 20000, nStartTime = 2000, bInitialized = true, bVideo = true, dFrameRate = 25 };
                frmMain frm = MainWithTiles(strDir, fmt);
                Dictionary<long, int> listDirector = Ui.Get<Dictionary<long, int>>(frm, "m_listDirector");
                // Two switch points to tile 1: one after the new start and one before it.
                listDirector.Add(10000, 1);
                listDirector.Add(2500, 1);

                // The playbar runs 0 to 1000 over the clip, so 250 of 20000 ms gives a start of
                // 5000 ms and 15000 ms remaining. The start moves 3000 ms, so the switch at 10000
                // shifts to 7000, while the one at 2500 falls before the new start and is dropped.
                Ui.Answer<frmExpand>(f => { f.PlaybarMsg(MSGS.PBAR_SETSTARTTIME, 250); Ui.Click(f, "btnOK"); });
                Ui.Call(frm, "OnBtnEditSync", Ui.Get<Button>(frm, "btnEditSyncStart1"), EventArgs.Empty);

                Assert.Equal(new[] { new KeyValuePair<long, int>(7000, 1) }, listDirector.ToArray());
                Assert.Equal("00:05.000", Ui.Get<Label>(frm, "lblSyncStart1").Text);
                Assert.Equal("00:15.000", Ui.Get<Label>(frm, "lblSyncDur1").Text);
                // The trimmed tile writes a new still into the project's temp folder.
                Assert.True(File.Exists(Path.Combine(strDir, "temp_p", "imgtemp_1.jpg")));
                // Ui.Close stops the tile timers and clears bDirty, so no save question blocks the
                // thread.
                Ui.Close(frm);
            });
        }

        [Fact]
        public void MarkersTurnIntoTimesOfTheClip()
        {
            Ui.Run(() =>
            {
                // LibVLCSharp's native libraries are loaded before the dialog is built.
                Core.Initialize();
                // The markers open at the clip's saved start and end times.
                frmExpand frm = new frmExpand(new CFormat { nDuration = 8000, nStartTime = 1234, nEndTime = 5678 }, 2);
                long nStart = 0, nEnd = 0;
                frm.GetSelectedTime(ref nStart, ref nEnd);
                Assert.Equal(new long[] { 1234, 5678 }, new[] { nStart, nEnd });

                // The start marker dragged past the end marker (709 of 1000) and let go stops
                // there
                CPlaybarMain bar = Ui.Get<CPlaybarMain>(frm, "m_objPlaybar");
                // The start thumb, pressed at the slider's full width and released at x 0, is a
                // drag back from the far end.
                Ui.Set(bar, "m_nThumbOver", 0);
                Ui.Set(bar, "m_nDownX", Ui.Get<PictureBox>(bar, "m_Slider").Width);
                Ui.Call(bar, "OnSliderUp", bar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                frm.GetSelectedTime(ref nStart, ref nEnd);
                // 709 of 1000 times 8000 ms gives 5672, so the start stops 6 ms before the end.
                Assert.Equal(new long[] { 5672, 5678 }, new[] { nStart, nEnd });
                frm.PlaybarMsg(MSGS.PBAR_SETSTARTTIME, 250);
                frm.PlaybarMsg(MSGS.PBAR_SETSTOPTIME, 750);
                frm.GetSelectedTime(ref nStart, ref nEnd);
                // 250 and 750 of 1000 on an 8000 ms clip give 2000 and 6000 ms.
                Assert.Equal(new long[] { 2000, 6000 }, new[] { nStart, nEnd });
                frm.PlaybarMsg(MSGS.PBAR_SETSTOPTIME, 1000);
                frm.GetSelectedTime(ref nStart, ref nEnd);
                // A stop marker at the very end reports an end time of 0.
                Assert.Equal(0, nEnd);
                frm.Dispose();
            });
        }

        [Fact]
        public void TimesShowTheirMilliseconds()
        {
            // The milliseconds are zero-padded to three digits: 2010 ms is 2 s and 10 ms.
            Assert.Equal("00:02.010", MiscFunctions.GetTimesStr(2010));
            Assert.Equal("00:04.350", MiscFunctions.GetTimesStr(4350));
        }

        [Fact]
        public void SavingDeletesOnlyTheFilesOfAnInputNoTileShows()
        {
            string strDir = Ui.TempDir();
            Ui.Run(() =>
            {
                // Three inputs, a, b and c, each with a converted file and a still named after it.
                CFormat[] formats = "abc".Select(c => new CFormat { strFile = c + ".mp4", strConvertedFile = c + ".mp4", strStill = c + ".jpg", nDuration = 9000, bInitialized = true }).ToArray();
                // Only a and b get tiles; c stays in listInputs with no tile.
                frmMain frm = MainWithTiles(strDir, formats[0], formats[1]);
                CProject prj = Ui.Get<CProject>(frm, "m_Project");
                prj.listInputs.AddRange(formats);
                foreach (CFormat fmt in formats)
                {
                    // GetTempFolder is joined by plain concatenation, so it ends with a separator.
                    File.WriteAllText(prj.GetTempFolder() + fmt.strConvertedFile, "");
                    File.WriteAllText(prj.GetTempFolder() + fmt.strStill, "");
                }
                Assert.True((bool)Ui.Call(frm, "UpdateSaveProject", false));
                // c's converted file and still are deleted, while the files of the inputs with
                // tiles remain.
                Assert.Equal(new[] { "a.jpg", "a.mp4", "b.jpg", "b.mp4" }, Directory.GetFiles(prj.GetTempFolder()).Select(Path.GetFileName).OrderBy(s => s));
                Ui.Close(frm);
            });
        }

        [Fact]
        public void RemovingAVideoRemovesItsSwitchPoints()
        {
            string strDir = Ui.TempDir();
            Ui.Run(() =>
            {
                frmMain frm = MainWithTiles(strDir,
                    new CFormat { strFile = "a.mp4", nDuration = 9000, bInitialized = true },
                    new CFormat { strFile = "b.mp4", nDuration = 9000, bInitialized = true });
                Dictionary<long, int> listDirector = Ui.Get<Dictionary<long, int>>(frm, "m_listDirector");
                listDirector.Add(1000, 1);
                listDirector.Add(3000, 2);
                listDirector.Add(5000, 1);
                CComp comp = Ui.Get<FlowLayoutPanel>(frm, "pMain").Controls.OfType<CComp>().First(c => c.GetID() == 1);
                // Deleting a tile asks first; btnFirst is the answer that goes ahead.
                Ui.Answer<frmMessage>(f => Ui.Click(f, "btnFirst"));
                Ui.Get<Button>(comp, "m_btnDelete").PerformClick();
                Assert.True(comp.IsDisposed);
                // Both of tile 1's switch points go, and tile 2's point keeps its time.
                Assert.Equal(new[] { new KeyValuePair<long, int>(3000, 2) }, listDirector.ToArray());
                Ui.Close(frm);
            });
        }
    }
}
