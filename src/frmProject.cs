/*
 * Collects a project name and a parent folder in a modal dialog and, on OK, hands the caller the
 * name and the project's own folder path through two public fields. Browse fills the location from
 * a folder picker. OK checks both boxes before closing with DialogResult.OK. The designer sets
 * every button's flat border to zero, so btn_Paint draws the light outline on all three.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmProject : Form
    {
        /// <summary>
        /// Read after OK: the project's name, and its own folder (the chosen location joined with
        /// the name), which the caller creates.
        /// </summary>
        public string m_strName;
        public string m_strDirectory;

        public frmProject()
        {
            InitializeComponent();
            // Both fields start empty, so a caller that reads them after Cancel gets empty strings
            // rather than null.
            m_strName = string.Empty;
            m_strDirectory = string.Empty;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Select the folder for the project";
            // Seeding SelectedPath opens the picker at whatever is typed; a cancelled picker
            // leaves the box unchanged.
            dlg.SelectedPath = txtLocation.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                txtLocation.Text = dlg.SelectedPath;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only entries count as missing, and returning before DialogResult is set
            // keeps the dialog open for another try.
            if (string.IsNullOrWhiteSpace(txtName.Text) || string.IsNullOrWhiteSpace(txtLocation.Text))
            {
                MiscFunctions.ShowMessage(this, "Information", "Please enter the project name and its location.");
                return;
            }

            m_strName = txtName.Text.Trim();
            // Both parts are trimmed first, e.g. location " C:\Media " and name "Concert" give
            // C:\Media\Concert on Windows; nothing is created on disk here.
            m_strDirectory = Path.Combine(txtLocation.Text.Trim(), m_strName);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            // Width - 1 and Height - 1 keep the outline inside the button, since DrawRectangle's
            // right and bottom edges land one pixel past the given size.
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
