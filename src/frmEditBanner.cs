/*
 * Edits banner text: the caller sets strText, Load copies it into the box, and Save copies the box
 * back and returns OK; Cancel leaves strText unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MViewWin
{
    public partial class frmEditBanner : Form
    {
        public string strText;

        public frmEditBanner()
        {
            InitializeComponent();
            strText = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The text box accepts Return, so Enter inserts a line break there instead of
            // triggering Save through AcceptButton.
            strText = txtText.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmEditBanner_Load(object sender, EventArgs e)
        {
            txtText.Text = strText;
        }

        private void btnSave_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            // Draws the same one-pixel inset border as the Cancel button below.
            p.Dispose();
        }

        private void btnCancel_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
