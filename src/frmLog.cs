/*
 * Shows a log text, handed in through strLog before the dialog opens, in a read-only, non-wrapping
 * text box with a flat Close button outlined in light gray.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmLog : Form
    {
        /// <summary>
        /// Set before showing: the log text, newest entry first.
        /// </summary>
        public string strLog;

        public frmLog()
        {
            InitializeComponent();
            strLog = string.Empty;
        }

        private void frmLog_Load(object sender, EventArgs e)
        {
            txtLog.Text = strLog;
            // Leaves the caret at the first character with nothing selected, so the text does not
            // open highlighted.
            txtLog.Select(0, 0);
        }

        private void btnClose_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
