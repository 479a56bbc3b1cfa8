/*
 * Checks that a made-up key leaves the trial running and is refused by both the check and
 * SetLicense, and that showing the main window passes the trial dialog, then the start dialog,
 * whose Exit closes the window.
 */
namespace MViewWin.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshRegistryRunsTheTrialAndRefusesAMadeUpKey()
        {
            Assert.True(MiscFunctions.Trial());
            Assert.Equal(0, MiscFunctions.LicenseValid());
            Assert.Equal(0, MiscFunctions.LicenseKeyCheck("AB12-CD34-EF56-GH78"));
            Assert.False(MiscFunctions.SetLicense("AB12-CD34-EF56-GH78"));
            Assert.Equal(0, MiscFunctions.LicenseValid());
        }

        [Fact]
        public void StartPassesTheTrialDialogAndExitClosesTheWindow()
        {
            Ui.Run(() =>
            {
                frmMain frm = new frmMain();
                bool bTrial = false;
                // Answers are queued before Show; each polls on a timer until its dialog is
                // visible, so it acts whenever that dialog appears.
                Ui.Answer<frmTrial>(f => { bTrial = true; Ui.Click(f, "btnContinue"); });
                Ui.Answer<frmStart>(f => Ui.Click(f, "btnExit"));
                frm.Show();
                Assert.True(Ui.Wait(() => frm.IsDisposed || !frm.Visible, 10));
                Assert.True(bTrial);
                frm.Dispose();
            });
        }
    }
}
