/*
 * Shows a license dialog whose mode the caller picks through m_nType before showing it: the
 * trial-days notice, the trial-expired prompt, or the license-expired prompt with a clickable web
 * address. Load shows or hides controls for that mode. Continue, Escape and key entry set
 * DialogResult and call Close. FormClosing refuses to close while m_nType is nonzero, so any
 * handler meant to close from modes 1 or 2 first resets m_nType to 0.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace MViewWin
{
    public partial class frmTrial : Form
    {
        /// <summary>
        /// Dialog mode: 0 shows the remaining trial days; 1 and 2 show the key-entry group and
        /// rename Continue to Close. Any nonzero value also makes FormClosing cancel closing.
        /// </summary>
        public int m_nType;

        public frmTrial()
        {
            InitializeComponent();

            m_nType = 0;
        }

        private void frmTrial_Load(object sender, EventArgs e)
        {
            if (m_nType == 0)
            {
                grpLicense.Visible = false;
                grpLicense.Enabled = false;
                // Days left is 30 minus MiscFunctions.TrialLeft(). For example, if it returns 12,
                // the label reads 18 days left.
                lblTrial.Text = string.Format("You are currently running a 30-day trial version. {0} days left in trial.", (30 - MiscFunctions.TrialLeft()));
            }

            if (m_nType == 1)
            {
                grpLicense.Visible = true;
                grpLicense.Enabled = true;
                btnRegister.Visible = false;
                btnRegister.Enabled = false;
                lblTrial.Text = "Your 30-day trial has expired. Please enter a valid license key to continue.";
                btnContinue.Text = "Close";
            }

            if (m_nType == 2)
            {
                grpLicense.Visible = true;
                grpLicense.Enabled = true;
                btnRegister.Visible = false;
                btnRegister.Enabled = false;
                lblTrial.Text = "Your license has expired. Please get a new license key at www.mediaplayer.example and enter it here to continue.";

                // Mode 2 covers lblTrial with a LinkLabel of the same bounds and text, then hides
                // lblTrial, so only part of the message is clickable.
                LinkLabel lblLink = new LinkLabel();
                lblLink.Left = lblTrial.Left;
                lblLink.Padding = lblTrial.Padding;
                lblLink.Top = lblTrial.Top;
                lblLink.Width = lblTrial.Width;
                lblLink.Height = lblTrial.Height;
                lblLink.LinkVisited = false;
                lblLink.LinkClicked += LblLink_LinkClicked;
                lblLink.LinkArea = new LinkArea(lblTrial.Text.IndexOf("www."), 23);
                lblLink.Visible = true;
                lblLink.Text = lblTrial.Text;
                lblLink.ForeColor = Color.FromArgb(220, 220, 220);
                lblLink.LinkColor = Color.FromArgb(220, 220, 220);

                Controls.Add(lblLink);
                lblTrial.Visible = false;
                btnContinue.Text = "Close";
            }

            grpLicense.ForeColor = Color.FromArgb(220, 220, 220);
        }

        private void LblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("Explorer.exe", "https://www.mediaplayer.example/");
            Process process = new Process();
            startInfo.RedirectStandardError = false;
            startInfo.RedirectStandardOutput = false;
            // Explorer.exe opens the address in the default browser.
            startInfo.UseShellExecute = true;
            process.StartInfo = startInfo;
            process.Start();
        }

        /// <summary>
        /// Flat buttons with BorderSize 0 draw no border, so this handler and the other Paint
        /// handlers draw a one-pixel light-gray outline. Width - 1 and Height - 1 keep the right
        /// and bottom edges inside the button.
        /// </summary>
        private void btnRegister_Paint(object sender, PaintEventArgs e)
        {
            Button btnButton = (Button)sender;
            Pen borderPen = new(Color.FromArgb(220, 220, 220));

            e.Graphics.DrawRectangle(borderPen, 0, 0, btnButton.Width - 1, btnButton.Height - 1);
        }

        private void btnContinue_Paint(object sender, PaintEventArgs e)
        {
            Button btnButton = (Button)sender;
            Pen borderPen = new(Color.FromArgb(220, 220, 220));

            e.Graphics.DrawRectangle(borderPen, 0, 0, btnButton.Width - 1, btnButton.Height - 1);
        }

        private void frmTrial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // In mode 0, Escape closes with OK, like Continue. Otherwise it sets Cancel, but
                // m_nType stays nonzero, so FormClosing keeps the dialog open.
                if (m_nType == 0)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Reveals the key-entry group in trial mode and hides this button so it cannot be used
            // again.
            grpLicense.Visible = true;
            grpLicense.Enabled = true;
            btnRegister.Visible = false;
            btnRegister.Enabled = false;
            txtKey.Focus();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (m_nType == 0)
                DialogResult = DialogResult.OK;
            else
            {
                // Resetting to 0 lets FormClosing accept the close, and the caller receives
                // Cancel.
                m_nType = 0;
                DialogResult = DialogResult.Cancel;
            }

            Close();
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open with the typed key kept so it can be corrected.
            if (!MiscFunctions.SetLicense(txtKey.Text))
            {
                MiscFunctions.ShowMessage(this, "Error", "Could not register this product.", MessageBoxButtons.OK, null, false, 0);
                return;
            }

            // Clearing the mode lets FormClosing accept the close, and OK tells the caller the key
            // was accepted.
            m_nType = 0;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnEnterKey_Paint(object sender, PaintEventArgs e)
        {
            Button btnButton = (Button)sender;
            Pen borderPen = new(Color.FromArgb(220, 220, 220));

            e.Graphics.DrawRectangle(borderPen, 0, 0, btnButton.Width - 1, btnButton.Height - 1);
        }

        private void frmTrial_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close while the mode is nonzero, including the close started by
            // Close() or by setting DialogResult.
            if (m_nType != 0)
                e.Cancel = true;
        }
    }
}
