/*
 * Offers three start choices as a modal dialog. Each button goes through Choose, which records the
 * choice code and closes with DialogResult.OK, so the caller should read nChoice only after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmStart : Form
    {
        /// <summary>
        /// Read after OK: 1 new project, 2 open project, 3 exit.
        /// </summary>
        public int nChoice;

        public frmStart()
        {
            InitializeComponent();
            // 0 means no choice was made.
            nChoice = 0;
        }

        private void Choose(int n)
        {
            nChoice = n;
            // Setting DialogResult before Close makes ShowDialog return OK; closing from the title
            // bar gives Cancel and leaves nChoice at 0.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Choose(1);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            Choose(2);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Choose(3);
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
