using System;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmCreateOutput : Form
    {
        public string strInfo;
        public frmCreateOutput()
        {
            InitializeComponent();
            strInfo = string.Empty;
        }

        private void btnStartDir_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnStartDir_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }

        private void frmCreateOutput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            if (e.KeyCode == Keys.I && !string.IsNullOrWhiteSpace(strInfo))
            {
                // The help labels are removed and one fixed-size label, 2 pixels smaller than the
                // panel, shows strInfo instead; the help text does not come back while the form
                // stays open.
                flowPnlInfo.Controls.Clear();
                Label l = new Label
                {
                    AutoSize = false,
                    Width = flowPnlInfo.Width - 2,
                    Height = flowPnlInfo.Height - 2,
                    Text = strInfo
                };
                flowPnlInfo.Controls.Add(l);
            }
        }
    }
}
