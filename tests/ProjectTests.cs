/*
 * Round-trip a project through Save and Load, check Load's return codes for missing and empty
 * files, and check how GetTempFolder picks its folder. Each test works in its own folder from
 * Ui.TempDir. Unlock follows each successful Save and each Load of a file that exists.
 */
namespace MViewWin.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void SaveThenLoadGivesBackTheProject()
        {
            string strDir = Ui.TempDir();
            CProject prj = new CProject();
            prj.strName = "event";
            prj.strFilename = Path.Combine(strDir, "event.svp");
            // CRLF in the banner must survive the file format unchanged.
            prj.strBannerText = "Line one\r\nLine two";
            prj.nMaster = 2;
            prj.nStartVideo = 2;
            prj.nBitrateVideo = 5;
            prj.nOutSizeDev = 3;
            prj.strFramerate = "25";
            prj.nEnableDev = 0;
            prj.listInputs.Add(new CFormat { strFile = "/media/a.mp4", strConvertedFile = "a.mp4", strStill = "a.jpg", nStartTime = 2000, nEndTime = 9000 });
            // b sets no end time and reads back with 0.
            prj.listInputs.Add(new CFormat { strFile = "/media/b.mp4", strConvertedFile = "b.mp4", strStill = "b.jpg", nStartTime = 500 });
            // Switch points go in out of time order and must come back sorted, 1500 before 7000.
            prj.listDirector.Add(new KeyValuePair<long, int>(7000, 2));
            prj.listDirector.Add(new KeyValuePair<long, int>(1500, 1));
            Assert.True(prj.Save());
            prj.Unlock();

            CProject back = new CProject();
            // 0 means the load succeeded.
            Assert.Equal(0, back.Load(prj.strFilename));
            back.Unlock();
            Assert.Equal("event", back.strName);
            Assert.Equal("Line one\r\nLine two", back.strBannerText);
            Assert.Equal(new[] { 2, 2, 5, 3, 0 }, new[] { back.nMaster, back.nStartVideo, back.nBitrateVideo, back.nOutSizeDev, back.nEnableDev });
            Assert.Equal("25", back.strFramerate);
            Assert.Equal(new[] { "/media/a.mp4", "/media/b.mp4" }, back.listInputs.Select(f => f.strFile));
            Assert.Equal(new[] { "a.mp4|a.jpg|2000|9000", "b.mp4|b.jpg|500|0" }, back.listInputs.Select(f => f.strConvertedFile + "|" + f.strStill + "|" + f.nStartTime + "|" + f.nEndTime));
            Assert.Equal(new[] { new KeyValuePair<long, int>(1500, 1), new KeyValuePair<long, int>(7000, 2) }, back.listDirector);
        }

        [Fact]
        public void LoadRefusesMissingAndEmptyFiles()
        {
            string strDir = Ui.TempDir();
            // -2 for a file that does not exist, -1 for one that exists but is empty.
            Assert.Equal(-2, new CProject().Load(Path.Combine(strDir, "none.svp")));
            File.WriteAllText(Path.Combine(strDir, "empty.svp"), "");
            CProject prj = new CProject();
            Assert.Equal(-1, prj.Load(Path.Combine(strDir, "empty.svp")));
            prj.Unlock();
        }

        [Fact]
        public void TempFolderIsTheNamedOneOrElseTemp()
        {
            string strDir = Ui.TempDir();
            CProject prj = new CProject { strName = "show", strFilename = Path.Combine(strDir, "show.svp") };
            // Before temp_show exists, the answer is <project dir>/temp followed by a separator.
            Assert.Equal(Path.Combine(strDir, "temp") + Path.DirectorySeparatorChar, prj.GetTempFolder());
            Directory.CreateDirectory(Path.Combine(strDir, "temp_show"));
            // Once temp_<name> exists it takes precedence, and the returned folder exists on disk.
            Assert.Equal(Path.Combine(strDir, "temp_show") + Path.DirectorySeparatorChar, prj.GetTempFolder());
            Assert.True(Directory.Exists(prj.GetTempFolder()));
        }
    }
}
