/*
 * Shows a modal dialog that lists up to nine video paths from a list of MISSINGFILE entries and
 * lets the user pick a replacement file for each. The Load handler fills one read-only text box
 * and one Browse button per entry, in list order. Each Browse click runs the shared BrowseFile
 * picker and writes the chosen path into that entry's strNew, the text box and its tooltip. OK
 * checks which entries still have no strNew, asks for confirmation if any remain, and only then
 * closes with DialogResult.OK; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MViewWin
{
    public class frmMissing : Form
    {
        #region Variables

        /// <summary>
        /// Public so the result can be read after the dialog closes; the browse handlers write each
        /// chosen path into strNew of these entries, and btnOK_Click reads strNew to find entries
        /// still unresolved.
        /// </summary>
        public List<MISSINGFILE> m_listFiles;
        /// <summary>
        /// Holds the full path of each row as a tooltip, because the 811-pixel-wide text boxes can
        /// cut off a long path.
        /// </summary>
        private ToolTip m_tipPaths;

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Panel panel1;
        private Button btnBrowseFile1;
        private Button btnBrowseFile9;
        private Button btnBrowseFile2;
        private Button btnBrowseFile8;
        private Button btnBrowseFile7;
        private Button btnBrowseFile4;
        private Button btnBrowseFile6;
        private Button btnBrowseFile5;
        private TextBox txtFile9;
        private TextBox txtFile8;
        private TextBox txtFile7;
        private TextBox txtFile6;
        private TextBox txtFile5;
        private TextBox txtFile4;
        private TextBox txtFile3;
        private TextBox txtFile2;
        private TextBox txtFile1;
        private Button btnBrowseFile3;
        
        #endregion

        #region Methods and Functions

        public frmMissing(List<MISSINGFILE> listFiles)
        {
            InitializeComponent();
            // ToList builds a new list, so later changes to the caller's list do not add or remove
            // rows here; it throws if listFiles is null.
            m_listFiles = listFiles.ToList();
            // Created after InitializeComponent and before Load, which is the first code to use
            // it.
            m_tipPaths = new ToolTip();
        }

        /// <summary>
        /// Runs once when the form loads; only rows 2 to 9 start hidden in the designer, so each
        /// case makes its row visible and shows the original path in the box and its tooltip.
        /// </summary>
        private void frmMissing_Load(object sender, EventArgs e)
        {
            int i = 0;
            foreach (MISSINGFILE file in m_listFiles)
            {
                
                // The running index picks the row, so entry 0 goes to row 1 and entry 8 to row 9;
                // entries at index 9 and above match no case and get no row or Browse button.
                switch(i)
                {
                    case 0:
                        btnBrowseFile1.Visible = true;
                        txtFile1.Visible = true;
                        txtFile1.Text = m_listFiles[0].strOriginal;
                        m_tipPaths.SetToolTip(txtFile1, m_listFiles[0].strOriginal);
                        break;

                    case 1:
                        btnBrowseFile2.Visible = true;
                        txtFile2.Visible = true;
                        txtFile2.Text = m_listFiles[1].strOriginal;
                        m_tipPaths.SetToolTip(txtFile2, m_listFiles[1].strOriginal);
                        break;

                    case 2:
                        btnBrowseFile3.Visible = true;
                        txtFile3.Visible = true;
                        txtFile3.Text = m_listFiles[2].strOriginal;
                        m_tipPaths.SetToolTip(txtFile3, m_listFiles[2].strOriginal);
                        break;

                    case 3:
                        btnBrowseFile4.Visible = true;
                        txtFile4.Visible = true;
                        txtFile4.Text = m_listFiles[3].strOriginal;
                        m_tipPaths.SetToolTip(txtFile4, m_listFiles[3].strOriginal);
                        break;

                    case 4:
                        btnBrowseFile5.Visible = true;
                        txtFile5.Visible = true;
                        txtFile5.Text = m_listFiles[4].strOriginal;
                        m_tipPaths.SetToolTip(txtFile5, m_listFiles[4].strOriginal);
                        break;

                    case 5:
                        btnBrowseFile6.Visible = true;
                        txtFile6.Visible = true;
                        txtFile6.Text = m_listFiles[5].strOriginal;
                        m_tipPaths.SetToolTip(txtFile6, m_listFiles[5].strOriginal);
                        break;

                    case 6:
                        btnBrowseFile7.Visible = true;
                        txtFile7.Visible = true;
                        txtFile7.Text = m_listFiles[6].strOriginal;
                        m_tipPaths.SetToolTip(txtFile7, m_listFiles[6].strOriginal);
                        break;

                    case 7:
                        btnBrowseFile8.Visible = true;
                        txtFile8.Visible = true;
                        txtFile8.Text = m_listFiles[7].strOriginal;
                        m_tipPaths.SetToolTip(txtFile8, m_listFiles[7].strOriginal);
                        break;

                    case 8:
                        btnBrowseFile9.Visible = true;
                        txtFile9.Visible = true;
                        txtFile9.Text = m_listFiles[8].strOriginal;
                        m_tipPaths.SetToolTip(txtFile9, m_listFiles[8].strOriginal);
                        break;
                }
                i++;
            }
        }

        /// <summary>
        /// Shared Paint handler for every flat button, drawing a light grey one-pixel border over
        /// the borderless flat style.
        /// </summary>
        private void btn_Paint(object sender, PaintEventArgs e)
        {
            Button btnSender = (Button)sender;
            Pen borderPen = new Pen(Color.FromArgb(220, 220, 220));

            // DrawRectangle covers width plus one pixels, so for a 75 by 23 button the rectangle
            // runs from (0,0) to (74,22) and stays inside the button.
            e.Graphics.DrawRectangle(borderPen, 0, 0, btnSender.Width - 1, btnSender.Height - 1);
            borderPen.Dispose();
        }

        #endregion
        #region Events

        // Browse files
        private string BrowseFile(string strFile)
        {
            // Starts the picker on the old file name and folder so the user can find a moved or
            // renamed file quickly.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.FileName = Path.GetFileName(strFile);
            openFile.CheckFileExists = true;
            openFile.CheckPathExists = true;
            openFile.Filter = "Video files (*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob)|*.mp4;*.mov;*.mpg;*.avi;*.flv;*.webm;*.mkv;*.wmv;*.ogg;*.vob|All files (*.*)|*.*";
            // GetFullPath resolves a relative original path against the current directory before
            // its folder is taken.
            openFile.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(strFile));
            openFile.Title = "Select video file";

            // Cancel yields an empty string, which the click handlers treat as "keep the current
            // value".
            string strResult = (openFile.ShowDialog() == DialogResult.Cancel) ? string.Empty : openFile.FileName;
            openFile.Dispose();
            return strResult;
        }

        /// <summary>
        /// All nine Browse handlers follow this pattern, with row n using list index n minus 1; the
        /// row is only visible when that entry exists, so the index is in range.
        /// </summary>
        private void btnBrowseFile1_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[0].strOriginal);
            // Stops here on cancel so strNew, the text box and the tooltip keep their previous
            // value.
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[0].strNew = strFile;
            txtFile1.Text = strFile;
            m_tipPaths.SetToolTip(txtFile1, strFile);
        }
        private void btnBrowseFile2_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[1].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[1].strNew = strFile;
            txtFile2.Text = strFile;
            m_tipPaths.SetToolTip(txtFile2, strFile);
        }
        private void btnBrowseFile3_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[2].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[2].strNew = strFile;
            txtFile3.Text = strFile;
            m_tipPaths.SetToolTip(txtFile3, strFile);
        }
        private void btnBrowseFile4_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[3].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[3].strNew = strFile;
            txtFile4.Text = strFile;
            m_tipPaths.SetToolTip(txtFile4, strFile);
        }
        private void btnBrowseFile5_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[4].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[4].strNew = strFile;
            txtFile5.Text = strFile;
            m_tipPaths.SetToolTip(txtFile5, strFile);
        }
        private void btnBrowseFile6_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[5].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[5].strNew = strFile;
            txtFile6.Text = strFile;
            m_tipPaths.SetToolTip(txtFile6, strFile);
        }
        private void btnBrowseFile7_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[6].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[6].strNew = strFile;
            txtFile7.Text = strFile;
            m_tipPaths.SetToolTip(txtFile7, strFile);
        }
        private void btnBrowseFile8_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[7].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[7].strNew = strFile;
            txtFile8.Text = strFile;
            m_tipPaths.SetToolTip(txtFile8, strFile);
        }
        /// <summary>
        /// Last row; its index 8 matches case 8 in frmMissing_Load.
        /// </summary>
        private void btnBrowseFile9_Click(object sender, EventArgs e)
        {
            string strFile = BrowseFile(m_listFiles[8].strOriginal);
            if (string.IsNullOrWhiteSpace(strFile)) return;
            m_listFiles[8].strNew = strFile;
            txtFile9.Text = strFile;
            m_tipPaths.SetToolTip(txtFile9, strFile);
        }


        //========
        // BUTTONS
        //========
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; CancelButton also routes the Escape
            // key here.
            DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Collects the file names of entries that have an original path but no replacement
            // yet.
            StringBuilder sbUnlocated = new StringBuilder();
            foreach (MISSINGFILE file in m_listFiles)
            {
                // Entries with a blank original path are skipped; for example original
                // "clips\a.mp4" with no strNew adds "\na.mp4\n" to the list shown to the user.
                if(!string.IsNullOrWhiteSpace(file.strOriginal) && string.IsNullOrWhiteSpace(file.strNew))
                    sbUnlocated.AppendFormat("\n{0}\n", Path.GetFileName(file.strOriginal));
            }

            // show confirmation
            if(sbUnlocated.Length > 0)
            {
                // The form is hidden while the confirmation is open and shown again only if the
                // user does not answer Yes.
                Hide();
                DialogResult result = MiscFunctions.ShowMessage(this, "Files missing", "Some of the missing video files are not located. The following video files will be deleted from the project.\n" + sbUnlocated.ToString() + "\n\nProceed?", MessageBoxButtons.YesNo, null, false, 0);
                if (result != DialogResult.Yes)
                {
                    Show();
                    // Returning without setting DialogResult leaves the dialog open so the user
                    // can still browse for the listed files.
                    return;
                }
            }

            // Reached when every entry is located or the user confirmed, and closes the modal form
            // with OK; Enter also routes here through AcceptButton.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container when disposing, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: nine rows about 26 pixels apart inside the dark panel, each a
        /// read-only borderless text box at x 15 and a Browse button at x 848, with tab order
        /// alternating button then box; the head label is created locally and never referenced
        /// again.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.panel1 = new Panel();
            this.txtFile9 = new TextBox();
            this.txtFile8 = new TextBox();
            this.txtFile7 = new TextBox();
            this.txtFile6 = new TextBox();
            this.txtFile5 = new TextBox();
            this.txtFile4 = new TextBox();
            this.txtFile3 = new TextBox();
            this.txtFile2 = new TextBox();
            this.txtFile1 = new TextBox();
            this.btnBrowseFile1 = new Button();
            this.btnBrowseFile9 = new Button();
            this.btnBrowseFile2 = new Button();
            this.btnBrowseFile8 = new Button();
            this.btnBrowseFile3 = new Button();
            this.btnBrowseFile7 = new Button();
            this.btnBrowseFile4 = new Button();
            this.btnBrowseFile6 = new Button();
            this.btnBrowseFile5 = new Button();
            Label lblHead = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHead
            // 
            lblHead.Location = new Point(12, 20);
            lblHead.Name = "lblHead";
            lblHead.Size = new Size(699, 39);
            lblHead.TabIndex = 0;
            lblHead.Text = "The following video files are not found. This can happen if you deleted, moved, or renamed your imported video files. Click the browse button to locate each video file.";
            // 
            // btnCancel
            // 
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(875, 377);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnOK
            // 
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Location = new Point(785, 377);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnOK.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(50, 50, 50);
            this.panel1.Controls.Add(this.txtFile9);
            this.panel1.Controls.Add(this.txtFile8);
            this.panel1.Controls.Add(this.txtFile7);
            this.panel1.Controls.Add(this.txtFile6);
            this.panel1.Controls.Add(this.txtFile5);
            this.panel1.Controls.Add(this.txtFile4);
            this.panel1.Controls.Add(this.txtFile3);
            this.panel1.Controls.Add(this.txtFile2);
            this.panel1.Controls.Add(this.txtFile1);
            this.panel1.Controls.Add(this.btnBrowseFile1);
            this.panel1.Controls.Add(this.btnBrowseFile9);
            this.panel1.Controls.Add(this.btnBrowseFile2);
            this.panel1.Controls.Add(this.btnBrowseFile8);
            this.panel1.Controls.Add(this.btnBrowseFile3);
            this.panel1.Controls.Add(this.btnBrowseFile7);
            this.panel1.Controls.Add(this.btnBrowseFile4);
            this.panel1.Controls.Add(this.btnBrowseFile6);
            this.panel1.Controls.Add(this.btnBrowseFile5);
            this.panel1.Location = new Point(12, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(938, 286);
            this.panel1.TabIndex = 1;
            // 
            // txtFile9
            // 
            this.txtFile9.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile9.BorderStyle = BorderStyle.None;
            this.txtFile9.ForeColor = Color.Gainsboro;
            this.txtFile9.Location = new Point(15, 230);
            this.txtFile9.Name = "txtFile9";
            this.txtFile9.ReadOnly = true;
            this.txtFile9.Size = new Size(811, 15);
            this.txtFile9.TabIndex = 17;
            this.txtFile9.Visible = false;
            this.txtFile9.WordWrap = false;
            // 
            // txtFile8
            // 
            this.txtFile8.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile8.BorderStyle = BorderStyle.None;
            this.txtFile8.ForeColor = Color.Gainsboro;
            this.txtFile8.Location = new Point(15, 203);
            this.txtFile8.Name = "txtFile8";
            this.txtFile8.ReadOnly = true;
            this.txtFile8.Size = new Size(811, 15);
            this.txtFile8.TabIndex = 15;
            this.txtFile8.Visible = false;
            this.txtFile8.WordWrap = false;
            // 
            // txtFile7
            // 
            this.txtFile7.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile7.BorderStyle = BorderStyle.None;
            this.txtFile7.ForeColor = Color.Gainsboro;
            this.txtFile7.Location = new Point(15, 175);
            this.txtFile7.Name = "txtFile7";
            this.txtFile7.ReadOnly = true;
            this.txtFile7.Size = new Size(811, 15);
            this.txtFile7.TabIndex = 13;
            this.txtFile7.Visible = false;
            this.txtFile7.WordWrap = false;
            // 
            // txtFile6
            // 
            this.txtFile6.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile6.BorderStyle = BorderStyle.None;
            this.txtFile6.ForeColor = Color.Gainsboro;
            this.txtFile6.Location = new Point(15, 148);
            this.txtFile6.Name = "txtFile6";
            this.txtFile6.ReadOnly = true;
            this.txtFile6.Size = new Size(811, 15);
            this.txtFile6.TabIndex = 11;
            this.txtFile6.Visible = false;
            this.txtFile6.WordWrap = false;
            // 
            // txtFile5
            // 
            this.txtFile5.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile5.BorderStyle = BorderStyle.None;
            this.txtFile5.ForeColor = Color.Gainsboro;
            this.txtFile5.Location = new Point(15, 122);
            this.txtFile5.Name = "txtFile5";
            this.txtFile5.ReadOnly = true;
            this.txtFile5.Size = new Size(811, 15);
            this.txtFile5.TabIndex = 9;
            this.txtFile5.Visible = false;
            this.txtFile5.WordWrap = false;
            // 
            // txtFile4
            // 
            this.txtFile4.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile4.BorderStyle = BorderStyle.None;
            this.txtFile4.ForeColor = Color.Gainsboro;
            this.txtFile4.Location = new Point(15, 96);
            this.txtFile4.Name = "txtFile4";
            this.txtFile4.ReadOnly = true;
            this.txtFile4.Size = new Size(811, 15);
            this.txtFile4.TabIndex = 7;
            this.txtFile4.Visible = false;
            this.txtFile4.WordWrap = false;
            // 
            // txtFile3
            // 
            this.txtFile3.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile3.BorderStyle = BorderStyle.None;
            this.txtFile3.ForeColor = Color.Gainsboro;
            this.txtFile3.Location = new Point(15, 70);
            this.txtFile3.Name = "txtFile3";
            this.txtFile3.ReadOnly = true;
            this.txtFile3.Size = new Size(811, 15);
            this.txtFile3.TabIndex = 5;
            this.txtFile3.Visible = false;
            this.txtFile3.WordWrap = false;
            // 
            // txtFile2
            // 
            this.txtFile2.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile2.BorderStyle = BorderStyle.None;
            this.txtFile2.ForeColor = Color.Gainsboro;
            this.txtFile2.Location = new Point(15, 44);
            this.txtFile2.Name = "txtFile2";
            this.txtFile2.ReadOnly = true;
            this.txtFile2.Size = new Size(811, 15);
            this.txtFile2.TabIndex = 3;
            this.txtFile2.Visible = false;
            this.txtFile2.WordWrap = false;
            // 
            // txtFile1
            // 
            this.txtFile1.BackColor = Color.FromArgb(50, 50, 50);
            this.txtFile1.BorderStyle = BorderStyle.None;
            this.txtFile1.ForeColor = Color.Gainsboro;
            this.txtFile1.Location = new Point(15, 18);
            this.txtFile1.Name = "txtFile1";
            this.txtFile1.ReadOnly = true;
            this.txtFile1.Size = new Size(811, 15);
            this.txtFile1.TabIndex = 1;
            this.txtFile1.WordWrap = false;
            // 
            // btnBrowseFile1
            // 
            this.btnBrowseFile1.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile1.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile1.Location = new Point(848, 14);
            this.btnBrowseFile1.Name = "btnBrowseFile1";
            this.btnBrowseFile1.Size = new Size(75, 23);
            this.btnBrowseFile1.TabIndex = 0;
            this.btnBrowseFile1.Text = "Browse";
            this.btnBrowseFile1.UseVisualStyleBackColor = true;
            this.btnBrowseFile1.Click += new EventHandler(this.btnBrowseFile1_Click);
            this.btnBrowseFile1.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile9
            // 
            this.btnBrowseFile9.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile9.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile9.Location = new Point(848, 226);
            this.btnBrowseFile9.Name = "btnBrowseFile9";
            this.btnBrowseFile9.Size = new Size(75, 23);
            this.btnBrowseFile9.TabIndex = 16;
            this.btnBrowseFile9.Text = "Browse";
            this.btnBrowseFile9.UseVisualStyleBackColor = true;
            this.btnBrowseFile9.Visible = false;
            this.btnBrowseFile9.Click += new EventHandler(this.btnBrowseFile9_Click);
            this.btnBrowseFile9.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile2
            // 
            this.btnBrowseFile2.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile2.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile2.Location = new Point(848, 40);
            this.btnBrowseFile2.Name = "btnBrowseFile2";
            this.btnBrowseFile2.Size = new Size(75, 23);
            this.btnBrowseFile2.TabIndex = 2;
            this.btnBrowseFile2.Text = "Browse";
            this.btnBrowseFile2.UseVisualStyleBackColor = true;
            this.btnBrowseFile2.Visible = false;
            this.btnBrowseFile2.Click += new EventHandler(this.btnBrowseFile2_Click);
            this.btnBrowseFile2.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile8
            // 
            this.btnBrowseFile8.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile8.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile8.Location = new Point(848, 199);
            this.btnBrowseFile8.Name = "btnBrowseFile8";
            this.btnBrowseFile8.Size = new Size(75, 23);
            this.btnBrowseFile8.TabIndex = 14;
            this.btnBrowseFile8.Text = "Browse";
            this.btnBrowseFile8.UseVisualStyleBackColor = true;
            this.btnBrowseFile8.Visible = false;
            this.btnBrowseFile8.Click += new EventHandler(this.btnBrowseFile8_Click);
            this.btnBrowseFile8.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile3
            // 
            this.btnBrowseFile3.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile3.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile3.Location = new Point(848, 66);
            this.btnBrowseFile3.Name = "btnBrowseFile3";
            this.btnBrowseFile3.Size = new Size(75, 23);
            this.btnBrowseFile3.TabIndex = 4;
            this.btnBrowseFile3.Text = "Browse";
            this.btnBrowseFile3.UseVisualStyleBackColor = true;
            this.btnBrowseFile3.Visible = false;
            this.btnBrowseFile3.Click += new EventHandler(this.btnBrowseFile3_Click);
            this.btnBrowseFile3.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile7
            // 
            this.btnBrowseFile7.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile7.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile7.Location = new Point(848, 171);
            this.btnBrowseFile7.Name = "btnBrowseFile7";
            this.btnBrowseFile7.Size = new Size(75, 23);
            this.btnBrowseFile7.TabIndex = 12;
            this.btnBrowseFile7.Text = "Browse";
            this.btnBrowseFile7.UseVisualStyleBackColor = true;
            this.btnBrowseFile7.Visible = false;
            this.btnBrowseFile7.Click += new EventHandler(this.btnBrowseFile7_Click);
            this.btnBrowseFile7.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile4
            // 
            this.btnBrowseFile4.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile4.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile4.Location = new Point(848, 92);
            this.btnBrowseFile4.Name = "btnBrowseFile4";
            this.btnBrowseFile4.Size = new Size(75, 23);
            this.btnBrowseFile4.TabIndex = 6;
            this.btnBrowseFile4.Text = "Browse";
            this.btnBrowseFile4.UseVisualStyleBackColor = true;
            this.btnBrowseFile4.Visible = false;
            this.btnBrowseFile4.Click += new EventHandler(this.btnBrowseFile4_Click);
            this.btnBrowseFile4.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile6
            // 
            this.btnBrowseFile6.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile6.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile6.Location = new Point(848, 144);
            this.btnBrowseFile6.Name = "btnBrowseFile6";
            this.btnBrowseFile6.Size = new Size(75, 23);
            this.btnBrowseFile6.TabIndex = 10;
            this.btnBrowseFile6.Text = "Browse";
            this.btnBrowseFile6.UseVisualStyleBackColor = true;
            this.btnBrowseFile6.Visible = false;
            this.btnBrowseFile6.Click += new EventHandler(this.btnBrowseFile6_Click);
            this.btnBrowseFile6.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // btnBrowseFile5
            // 
            this.btnBrowseFile5.FlatAppearance.BorderSize = 0;
            this.btnBrowseFile5.FlatStyle = FlatStyle.Flat;
            this.btnBrowseFile5.Location = new Point(848, 118);
            this.btnBrowseFile5.Name = "btnBrowseFile5";
            this.btnBrowseFile5.Size = new Size(75, 23);
            this.btnBrowseFile5.TabIndex = 8;
            this.btnBrowseFile5.Text = "Browse";
            this.btnBrowseFile5.UseVisualStyleBackColor = true;
            this.btnBrowseFile5.Visible = false;
            this.btnBrowseFile5.Click += new EventHandler(this.btnBrowseFile5_Click);
            this.btnBrowseFile5.Paint += new PaintEventHandler(this.btn_Paint);
            // 
            // frmMissing
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(962, 412);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(lblHead);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ForeColor = Color.Gainsboro;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMissing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Files not found";
            this.Load += new EventHandler(this.frmMissing_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
