namespace MViewWin
{
    partial class frmEditDirector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.lblMinimum = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblCamera = new System.Windows.Forms.Label();
            this.numMS = new System.Windows.Forms.NumericUpDown();
            this.comboCamera = new System.Windows.Forms.ComboBox();
            this.comboHr = new System.Windows.Forms.ComboBox();
            this.lblMS = new System.Windows.Forms.Label();
            this.comboMin = new System.Windows.Forms.ComboBox();
            this.comboSec = new System.Windows.Forms.ComboBox();
            this.lblMinute = new System.Windows.Forms.Label();
            this.lblHr = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numMS)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(272, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Paint += new System.Windows.Forms.PaintEventHandler(this.btnCancel_Paint);
            // 
            // btnOK
            // 
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(189, 151);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Paint += new System.Windows.Forms.PaintEventHandler(this.btnOK_Paint);
            // 
            // lblMaximum
            // 
            this.lblMaximum.Location = new System.Drawing.Point(12, 114);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(225, 19);
            this.lblMaximum.TabIndex = 2;
            this.lblMaximum.Text = "Maximum";
            // 
            // lblMinimum
            // 
            this.lblMinimum.Location = new System.Drawing.Point(12, 158);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new System.Drawing.Size(101, 19);
            this.lblMinimum.TabIndex = 0;
            this.lblMinimum.Text = "Minimum";
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(134, 30);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(48, 14);
            this.lblSecond.TabIndex = 14;
            this.lblSecond.Tag = "Second";
            this.lblSecond.Text = "Second";
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new System.Drawing.Point(294, 30);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(30, 14);
            this.lblCamera.TabIndex = 18;
            this.lblCamera.Text = "Cam";
            // 
            // numMS
            // 
            this.numMS.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.numMS.ForeColor = System.Drawing.Color.Gainsboro;
            this.numMS.Location = new System.Drawing.Point(195, 48);
            this.numMS.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numMS.Name = "numMS";
            this.numMS.Size = new System.Drawing.Size(58, 22);
            this.numMS.TabIndex = 17;
            // 
            // comboCamera
            // 
            this.comboCamera.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.comboCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCamera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboCamera.ForeColor = System.Drawing.Color.Gainsboro;
            this.comboCamera.FormattingEnabled = true;
            this.comboCamera.Location = new System.Drawing.Point(294, 48);
            this.comboCamera.Name = "comboCamera";
            this.comboCamera.Size = new System.Drawing.Size(53, 22);
            this.comboCamera.TabIndex = 19;
            // 
            // comboHr
            // 
            this.comboHr.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.comboHr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboHr.ForeColor = System.Drawing.Color.Gainsboro;
            this.comboHr.FormattingEnabled = true;
            this.comboHr.Location = new System.Drawing.Point(12, 48);
            this.comboHr.Name = "comboHr";
            this.comboHr.Size = new System.Drawing.Size(53, 22);
            this.comboHr.TabIndex = 11;
            // 
            // lblMS
            // 
            this.lblMS.AutoSize = true;
            this.lblMS.Location = new System.Drawing.Point(195, 30);
            this.lblMS.Name = "lblMS";
            this.lblMS.Size = new System.Drawing.Size(63, 14);
            this.lblMS.TabIndex = 16;
            this.lblMS.Text = "Millisecond";
            // 
            // comboMin
            // 
            this.comboMin.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.comboMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboMin.ForeColor = System.Drawing.Color.Gainsboro;
            this.comboMin.FormattingEnabled = true;
            this.comboMin.Location = new System.Drawing.Point(73, 48);
            this.comboMin.Name = "comboMin";
            this.comboMin.Size = new System.Drawing.Size(53, 22);
            this.comboMin.TabIndex = 13;
            // 
            // comboSec
            // 
            this.comboSec.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.comboSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboSec.ForeColor = System.Drawing.Color.Gainsboro;
            this.comboSec.FormattingEnabled = true;
            this.comboSec.Location = new System.Drawing.Point(134, 48);
            this.comboSec.Name = "comboSec";
            this.comboSec.Size = new System.Drawing.Size(53, 22);
            this.comboSec.TabIndex = 15;
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Location = new System.Drawing.Point(73, 30);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(44, 14);
            this.lblMinute.TabIndex = 12;
            this.lblMinute.Tag = "Minute";
            this.lblMinute.Text = "Minute";
            // 
            // lblHr
            // 
            this.lblHr.AutoSize = true;
            this.lblHr.Location = new System.Drawing.Point(12, 30);
            this.lblHr.Name = "lblHr";
            this.lblHr.Size = new System.Drawing.Size(33, 14);
            this.lblHr.TabIndex = 10;
            this.lblHr.Tag = "Hour";
            this.lblHr.Text = "Hour";
            // 
            // frmEditDirector
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(359, 186);
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.lblCamera);
            this.Controls.Add(this.numMS);
            this.Controls.Add(this.comboCamera);
            this.Controls.Add(this.comboHr);
            this.Controls.Add(this.lblMS);
            this.Controls.Add(this.comboMin);
            this.Controls.Add(this.comboSec);
            this.Controls.Add(this.lblMinute);
            this.Controls.Add(this.lblHr);
            this.Controls.Add(this.lblMinimum);
            this.Controls.Add(this.lblMaximum);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditDirector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit switch point";
            this.Load += new System.EventHandler(this.frmEditDirector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numMS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.Label lblMinimum;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.Label lblCamera;
        private System.Windows.Forms.NumericUpDown numMS;
        private System.Windows.Forms.ComboBox comboCamera;
        private System.Windows.Forms.ComboBox comboHr;
        private System.Windows.Forms.Label lblMS;
        private System.Windows.Forms.ComboBox comboMin;
        private System.Windows.Forms.ComboBox comboSec;
        private System.Windows.Forms.Label lblMinute;
        private System.Windows.Forms.Label lblHr;
    }
}
