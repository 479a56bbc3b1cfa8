/*
 * Exercise the message dialog, the unsaved-project close path and the new-project dialog. Each
 * modal dialog is answered by a Ui.Answer handler that is set up before the call that shows it.
 */
namespace MViewWin.Tests
{
    public class DialogTests
    {
        [Fact]
        public void MessageGivesThePressedButtonAndCancelWhenClosed()
        {
            Ui.Run(() =>
            {
                // With YesNo, btnFirst gives Yes and btnSecond gives No; closing the window
                // without a button gives Cancel.
                Ui.Answer<frmMessage>(f => Ui.Click(f, "btnFirst"));
                Assert.Equal(DialogResult.Yes, MiscFunctions.ShowMessage(null, "Question", "Clear switch points?", MessageBoxButtons.YesNo));
                Ui.Answer<frmMessage>(f => Ui.Click(f, "btnSecond"));
                Assert.Equal(DialogResult.No, MiscFunctions.ShowMessage(null, "Question", "Clear switch points?", MessageBoxButtons.YesNo));
                Ui.Answer<frmMessage>(f => f.Close());
                Assert.Equal(DialogResult.Cancel, MiscFunctions.ShowMessage(null, "Project not saved", "Save the project?", MessageBoxButtons.YesNo));
            });
        }

        [Fact]
        public void CloseKeepsTheWindowWhenTheProjectCannotBeSaved()
        {
            string strDir = Ui.TempDir();
            Ui.Run(() =>
            {
                frmMain frm = Ui.StartMain();
                CProject prj = Ui.Get<CProject>(frm, "m_Project");
                prj.strFilename = strDir; // a folder, which no file can be written over
                // A dirty project makes closing the main form ask about saving first.
                Ui.Set(prj, "bDirty", true);
                int nErrors = 0;
                Ui.Answer<frmMessage>(f =>
                {
                    // The nested answers are queued before btnFirst is clicked. They count the two
                    // further messages the failed save raises and close each one, so nothing
                    // blocks.
                    Ui.Answer<frmMessage>(m => { nErrors++; Ui.Answer<frmMessage>(m2 => { nErrors++; m2.Close(); }); m.Close(); });
                    Ui.Click(f, "btnFirst");
                });
                frm.Close();
                Assert.Equal(2, nErrors);
                // The failed save must cancel the close: the main form stays undisposed and
                // visible.
                Assert.True(!frm.IsDisposed && frm.Visible);
                Ui.Close(frm);
            });
        }

        [Fact]
        public void NewProjectCreatesTheProjectFolderFileAndTitle()
        {
            string strDir = Ui.TempDir();
            Ui.Run(() =>
            {
                frmMain frm = Ui.StartMain();
                bool bAsked = false, bStayed = false;
                Ui.Answer<frmProject>(f =>
                {
                    // An empty name is answered with a message and the dialog stays open
                    Ui.Answer<frmMessage>(m => { bAsked = true; m.Close(); });
                    Ui.Click(f, "btnOK");
                    // DialogResult still None shows that btnOK returned without setting a result.
                    bStayed = f.Visible && f.DialogResult == DialogResult.None;
                    Ui.Get<TextBox>(f, "txtName").Text = "Concert";
                    Ui.Get<TextBox>(f, "txtLocation").Text = strDir;
                    Ui.Click(f, "btnOK");
                });
                Ui.Call(frm, "NewProject");
                Assert.True(bAsked && bStayed);
                // The expected layout is <location>/Concert/Concert.svp, a temp_Concert folder
                // beside it, and a main title ending in "- Concert".
                Assert.True(File.Exists(Path.Combine(strDir, "Concert", "Concert.svp")));
                Assert.True(Directory.Exists(Path.Combine(strDir, "Concert", "temp_Concert")));
                Assert.EndsWith("- Concert", frm.Text);
                Ui.Close(frm);
            });
        }
    }
}
