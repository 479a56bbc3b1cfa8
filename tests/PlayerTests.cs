/*
 * Drive the encoding worker, the conversion thread, the device size table and full player
 * generation end to end on generated clips, checking results through files on disk and MediaInfo
 * reads. The worker and the converter report back through delegates on frmMain (statusProcessing,
 * workerFinished, convMessage). The tests replace these to count progress and to catch completion
 * or cancellation. Every wait has a Ui.Wait timeout, so a hung encode fails instead of stalling
 * the run.
 */
namespace MViewWin.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void EncoderLaysTheTrimmedInputsInAGridAndStopsOnClose()
        {
            string strDir = Ui.TempDir();
            // The last argument acts as the clip length in seconds, as the 3-second, 75-frame
            // check at the end of this file bears out.
            string strA = Ui.Clip(strDir, "a.mp4", 4);
            string strB = Ui.Clip(strDir, "b.mp4", 6);
            Directory.CreateDirectory(Path.Combine(strDir, "vid"));
            Ui.Run(() =>
            {
                frmMain frm = Ui.StartMain();
                int nProgress = 0;
                bool? bDone = null;
                frm.statusProcessing = (nFrame, nTotal, strFile) => nProgress++;
                frm.workerFinished = (bFinished, nThread) => bDone = bFinished;
                CFormat fmtA = (CFormat)Ui.Call(frm, "AddFile", strA, true);
                CFormat fmtB = (CFormat)Ui.Call(frm, "AddFile", strB, true);
                // Starting b at 1000 ms drops its first second and leaves 5 of its 6 seconds,
                // which matches the 4900–5100 ms output length asserted below.
                fmtB.nStartTime = 1000;

                // Driven as GenerateOutput drives it, the output folder written with backslashes
                CThreadWorker worker = new CThreadWorker(frm);
                worker.Clear();
                worker.Add(fmtA, true);
                worker.Add(fmtB, false);
                // Backslash separators, trailing one included, must still reach strDir/vid, which
                // the File.Exists check on vid/cut.mp4 below relies on.
                worker.SetOutputDir(strDir + "\\vid\\");
                worker.SetOutputFile("out.mp4");
                worker.SetMaster(0);
                worker.SetFrames(125);
                worker.SetRates(0, 2, 1, 1, "Auto");
                worker.SetType(0);
                worker.SetStartEnd(0, 0);
                worker.Start();
                // IsRunning must already be true as soon as Start returns, before any completion
                // callback.
                Assert.True(worker.IsRunning());
                // bDone is nullable so that null means not yet reported; true means the run
                // finished normally.
                Assert.True(Ui.Wait(() => bDone != null, 120));
                Assert.True(bDone);
                Assert.True(worker.IsFinished() && !worker.IsRunning());
                Assert.True(nProgress > 0);

                CFormat fmtOut = new CFormat();
                MediaInfo.MediaInfo mi = new MediaInfo.MediaInfo();
                mi.Open(worker.GetOutFile());
                MiscFunctions.PopulateFormat(ref fmtOut, mi);
                mi.Close();
                // The encoded output must read back as 640x360 and must carry an audio track.
                Assert.Equal(new[] { 640, 360 }, new[] { fmtOut.nWidth, fmtOut.nHeight });
                Assert.InRange(fmtOut.nDuration, 4900, 5100);
                Assert.True(fmtOut.bAudio);

                // Cancel during a run: told with false and the partial file is gone
                bDone = null;
                nProgress = 0;
                worker.SetOutputFile("cut.mp4");
                worker.Start();
                // Waiting for the first progress call makes Close interrupt a run already under
                // way; this wait's result is not asserted.
                Ui.Wait(() => nProgress > 0, 60);
                worker.Close();
                Assert.True(Ui.Wait(() => bDone != null, 30));
                // false reports cancellation, and the partial cut.mp4 must be gone.
                Assert.False(bDone);
                Assert.False(File.Exists(Path.Combine(strDir, "vid", "cut.mp4")));
                Ui.Close(frm);
            });
        }

        [Fact]
        public void ConversionCancelledMidwayIsReportedAndLeavesNoFiles()
        {
            string strDir = Ui.TempDir();
            string strClip = Ui.Clip(strDir, "cam.mp4", 30);
            // The trailing separator matches the form GetTempFolder returns for a temp folder.
            string strTemp = Path.Combine(strDir, "temp") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strTemp);
            Ui.Run(() =>
            {
                frmMain frm = Ui.StartMain();
                CFormat fmt = (CFormat)Ui.Call(frm, "AddFile", strClip, true);
                CThreadConvert conv = new CThreadConvert(frm, fmt, strClip, strTemp, fmt.strConvertedFile, fmt.strStill);
                List<int> listMsgs = new List<int>();
                frm.convMessage = (nFmtID, nMsgType, nData1) =>
                {
                    listMsgs.Add(nMsgType);
                    // Closing from inside the first PROGRESS message cancels mid-conversion; later
                    // messages still land in the list.
                    if (nMsgType == MSGCONVERT.PROGRESS) conv.Close();
                };
                conv.Start();
                // Either CANCELED or ERROR ends the wait, so an error fails fast and the next
                // assert tells the two apart.
                Assert.True(Ui.Wait(() => listMsgs.Contains(MSGCONVERT.CANCELED) || listMsgs.Contains(MSGCONVERT.ERROR), 60));
                Assert.True(listMsgs.Contains(MSGCONVERT.CANCELED));
                // The temp folder must hold no leftover output.
                Assert.Empty(Directory.GetFiles(strTemp));
                Ui.Close(frm);
            });
        }

        [Fact]
        public void DeviceSizesKeepTheirListedWidths()
        {
            List<string> listSizes = CVideoSizes.GetSizes();
            // The check starts at entry 1, and each size must read as width x width*9/16 in
            // integer maths, e.g. 1280 gives 1280x720.
            for (int n = 1; n < listSizes.Count; n++)
                Assert.Equal(listSizes[n], CVideoSizes.GetSizeDev(n) + "x" + CVideoSizes.GetSizeDev(n) * 9 / 16);
        }

        /// <summary>
        /// Run where the comma is the decimal mark: the frame rate, switch times and media details
        /// keep their dots.
        /// </summary>
        [Fact]
        public void GenerateWritesThePlayerFolder()
        {
            string strDir = Ui.TempDir();
            CProject prj = new CProject { strName = "show", strFilename = Path.Combine(strDir, "show.svp"), strBannerText = "Hello\nWorld", nOutSize = 1, nOutSizeDev = 1, strFramerate = "29.97" };
            prj.listInputs.Add(new CFormat { strFile = Ui.Clip(strDir, "a.mp4", 3), strConvertedFile = "a.mp4", strStill = "a.jpg" });
            prj.listInputs.Add(new CFormat { strFile = Ui.Clip(strDir, "b.mp4", 3), strConvertedFile = "b.mp4", strStill = "b.jpg" });
            // A switch to input 2 at 1500 ms should show in the page as {time:1.5,cam:2}, with a
            // dot even under fr-FR.
            prj.listDirector.Add(new KeyValuePair<long, int>(1500, 2));
            // Creating temp_show makes GetTempFolder pick it over plain temp.
            Directory.CreateDirectory(Path.Combine(strDir, "temp_show"));
            prj.Save();
            prj.Unlock();
            Ui.Run(() =>
            {
                System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                // fr-FR uses a comma as the decimal mark, so any culture-bound formatting of 29.97
                // or 1.5 would break the asserts below.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
                try
                {
                    frmMain frm = Ui.StartMain();
                    Ui.Call(frm, "OpenProjectFile", prj.strFilename);
                    Assert.Equal("29.97", Ui.Get<ComboBox>(frm, "comboFramerate").Text);
                    bool bShown = false;
                    // bShown is waited on below, for up to 120 s, before the encoded videos are
                    // counted.
                    Ui.Answer<frmCreateOutput>(f => { bShown = true; f.Close(); });
                    Ui.Call(frm, "GenerateOutput", false, 0);

                    string strPlayer = Path.Combine(strDir, "player");
                    foreach (string strFile in new[] { "playme.html", "embed/iframed.html", "embed/embedcode.txt", "images/imgback.jpg" })
                        Assert.True(File.Exists(Path.Combine(strPlayer, strFile)), strFile);
                    Assert.True(Directory.Exists(Path.Combine(strPlayer, "js")));
                    string strPage = File.ReadAllText(Path.Combine(strPlayer, "playme.html"));
                    string strFramed = File.ReadAllText(Path.Combine(strPlayer, "embed", "iframed.html"));
                    // No upper-case token in square brackets may remain in either page.
                    Assert.False(System.Text.RegularExpressions.Regex.IsMatch(strPage + strFramed, @"\[[A-Z0-9]+\]"));
                    Assert.True(strPage.Contains("{time:1.5,cam:2}") && strPage.Contains("Hello<br/>World"));

                    Assert.True(Ui.Wait(() => bShown, 120));
                    // One mp4 per input is expected in player/vid.
                    Assert.Equal(2, Directory.GetFiles(Path.Combine(strPlayer, "vid"), "*.mp4").Length);
                    Ui.Close(frm);

                    CFormat fmt = new CFormat();
                    MediaInfo.MediaInfo mi = new MediaInfo.MediaInfo();
                    mi.Open(prj.listInputs[0].strFile);
                    MiscFunctions.PopulateFormat(ref fmt, mi);
                    mi.Close();
                    // A 3-second clip must read as 25 fps and 75 frames under fr-FR, so
                    // PopulateFormat has to parse dotted numbers whatever the culture.
                    Assert.Equal(new[] { 25.0, 75 }, new[] { fmt.dFrameRate, fmt.nFrames });
                }
                finally
                {
                    // Restoring the culture in finally keeps the change from leaking into later
                    // tests on this thread.
                    Thread.CurrentThread.CurrentCulture = ci;
                }
            });
        }
    }
}
