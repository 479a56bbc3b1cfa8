/*
 * Shows the about dialog: the constructor fills in the title and a license status line, and the
 * handlers close the dialog, draw the Close button's border and open the product site.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();

            // license data

            lblTitle.Text = Properties.Resources.strTitle + " (" + Properties.Resources.strVersion + ")";
            int m = MiscFunctions.LicenseValid();
            string strL = "";

            if (MiscFunctions.Trial())
            {
                // The number shown is 30 minus TrialLeft(); if TrialLeft() returns 12, the label
                // reads 18.
                strL = String.Format("30-day trial version. {0} days left in trial.", 30 - MiscFunctions.TrialLeft());
            }

            // This runs after the trial check, so a valid license replaces any trial text; if
            // neither applies, the label is left empty.
            if (m == 1)
            {
                strL = String.Format("This product is licensed. {0} days left in license.", MiscFunctions.LicenseLeft());
            }

            lblRegister.Text = strL;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClose_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            // Each size is one pixel smaller because DrawRectangle's outline covers width plus one
            // pixels; the designer sets the border size to zero, so this is the only border.
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }

        private void linkPlayer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Explorer.exe opens the address in the default browser.
            var ps = new ProcessStartInfo("Explorer.exe", "https://www.player-site.example")
            {
                RedirectStandardError = false,
                RedirectStandardOutput = false,
                UseShellExecute = true
            };
            var p = new Process { StartInfo = ps };
            p.Start();
        }
        private void frmAbout_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter reaches this handler first; marking it handled stops the
            // focused control from also acting on it.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
