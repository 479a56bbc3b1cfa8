/*
 * Builds a message dialog from fields filled in before it is shown: the Load handler copies the
 * title and text, marks an optional link, chooses the buttons and resizes the window to fit the
 * wrapped text. YesNo and OKCancel fill both buttons; any other value hides the first and leaves a
 * single OK on the right. Each visible button carries a DialogResult, so pressing it closes the
 * modal dialog with that value, which GetRes returns.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmMessage : Form
    {
        /// <summary>
        /// Set by MiscFunctions.ShowMessage before showing. With bHasLink, the part of the message
        /// that starts at "www." and runs nLinkLength characters opens strLink.
        /// </summary>
        public string strTitle;
        public string strMessage;
        public MessageBoxButtons nButtons;
        public string strLink;
        public bool bHasLink;
        public int nLinkLength;

        public frmMessage()
        {
            InitializeComponent();
            strTitle = string.Empty;
            strMessage = string.Empty;
            nButtons = MessageBoxButtons.OK;
            strLink = string.Empty;
            bHasLink = false;
            nLinkLength = 0;
        }

        /// <summary>
        /// The button pressed; closing by the title bar gives Cancel.
        /// </summary>
        public DialogResult GetRes()
        {
            return DialogResult;
        }

        private void frmMessage_Load(object sender, EventArgs e)
        {
            Text = strTitle;
            lblMessage.Text = strMessage;
            int nLink = strMessage.IndexOf("www.");
            if (bHasLink && nLink > -1)
                lblMessage.LinkArea = new LinkArea(nLink, Math.Min(nLinkLength, strMessage.Length - nLink));
            else
                lblMessage.LinkArea = new LinkArea(0, 0);

            if (nButtons == MessageBoxButtons.YesNo)
            {
                SetButton(btnFirst, "&Yes", DialogResult.Yes);
                SetButton(btnSecond, "&No", DialogResult.No);
            }
            else if (nButtons == MessageBoxButtons.OKCancel)
            {
                SetButton(btnFirst, "OK", DialogResult.OK);
                SetButton(btnSecond, "Cancel", DialogResult.Cancel);
                // Only this layout sets a CancelButton, so only here does Escape close the dialog.
                CancelButton = btnSecond;
            }
            else
            {
                btnFirst.Visible = false;
                SetButton(btnSecond, "OK", DialogResult.OK);
            }
            AcceptButton = btnFirst.Visible ? btnFirst : btnSecond;

            // The text wraps at the label's width and the window grows to show all of it.
            Size sz = TextRenderer.MeasureText(strMessage, lblMessage.Font, new Size(lblMessage.Width, 0), TextFormatFlags.WordBreak);
            lblMessage.Height = sz.Height + 8;
            btnFirst.Top = lblMessage.Bottom + 16;
            btnSecond.Top = btnFirst.Top;
            // With a text measured 30 px high, the label is 38 px tall from y 20, the buttons sit
            // at y 74, and the client area becomes 109 px high.
            ClientSize = new Size(ClientSize.Width, btnSecond.Bottom + 12);
        }

        private void SetButton(Button btn, string strText, DialogResult res)
        {
            btn.Text = strText;
            btn.DialogResult = res;
        }

        private void lblMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("Explorer.exe", strLink);
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        private void btn_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
