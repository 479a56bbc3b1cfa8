using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    partial class frmTrial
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
            lblTrial = new Label();
            lblLicense = new Label();
            btnRegister = new Button();
            btnContinue = new Button();
            txtKey = new TextBox();
            btnEnterKey = new Button();
            grpLicense = new GroupBox();
            grpLicense.SuspendLayout();
            SuspendLayout();
            // 
            // lblTrial
            // 
            lblTrial.Location = new Point(12, 25);
            lblTrial.Name = "lblTrial";
            lblTrial.Size = new Size(516, 46);
            lblTrial.TabIndex = 0;
            lblTrial.Text = "You are currently running a 30-day trial version.";
            // 
            // lblLicense
            // 
            lblLicense.Location = new Point(20, 35);
            lblLicense.Name = "lblLicense";
            lblLicense.Size = new Size(122, 19);
            lblLicense.TabIndex = 0;
            lblLicense.Text = "License Key";
            lblLicense.TextAlign = ContentAlignment.TopRight;
            // 
            // btnRegister
            // 
            btnRegister.FlatAppearance.BorderSize = 0;
            btnRegister.FlatStyle = FlatStyle.Flat;
            btnRegister.Location = new Point(419, 149);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new Size(109, 30);
            btnRegister.TabIndex = 2;
            btnRegister.Text = "&Register";
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.Click += btnRegister_Click;
            btnRegister.Paint += btnRegister_Paint;
            // 
            // btnContinue
            // 
            btnContinue.FlatAppearance.BorderSize = 0;
            btnContinue.FlatStyle = FlatStyle.Flat;
            btnContinue.Location = new Point(419, 197);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new Size(109, 30);
            btnContinue.TabIndex = 3;
            btnContinue.Text = "&Continue Trial";
            btnContinue.UseVisualStyleBackColor = true;
            btnContinue.Click += btnContinue_Click;
            btnContinue.Paint += btnContinue_Paint;
            // 
            // txtKey
            // 
            txtKey.BackColor = Color.FromArgb(64, 64, 64);
            txtKey.ForeColor = Color.Gainsboro;
            txtKey.Location = new Point(148, 32);
            txtKey.Name = "txtKey";
            txtKey.Size = new Size(105, 22);
            txtKey.TabIndex = 1;
            // 
            // btnEnterKey
            // 
            btnEnterKey.FlatAppearance.BorderSize = 0;
            btnEnterKey.FlatStyle = FlatStyle.Flat;
            btnEnterKey.Location = new Point(262, 28);
            btnEnterKey.Name = "btnEnterKey";
            btnEnterKey.Size = new Size(94, 30);
            btnEnterKey.TabIndex = 2;
            btnEnterKey.Text = "Re&gister";
            btnEnterKey.UseVisualStyleBackColor = true;
            btnEnterKey.Click += btnEnterKey_Click;
            btnEnterKey.Paint += btnEnterKey_Paint;
            // 
            // grpLicense
            // 
            grpLicense.Controls.Add(txtKey);
            grpLicense.Controls.Add(lblLicense);
            grpLicense.Controls.Add(btnEnterKey);
            grpLicense.Location = new Point(12, 74);
            grpLicense.Name = "grpLicense";
            grpLicense.Size = new Size(385, 75);
            grpLicense.TabIndex = 1;
            grpLicense.TabStop = false;
            grpLicense.Text = "Enter License Key";
            // 
            // frmTrial
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(64, 64, 64);
            ClientSize = new Size(540, 239);
            ControlBox = false;
            Controls.Add(grpLicense);
            Controls.Add(lblTrial);
            Controls.Add(btnContinue);
            Controls.Add(btnRegister);
            Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            ForeColor = Color.Gainsboro;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTrial";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "License";
            FormClosing += frmTrial_FormClosing;
            Load += frmTrial_Load;
            KeyDown += frmTrial_KeyDown;
            grpLicense.ResumeLayout(false);
            grpLicense.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnEnterKey;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.GroupBox grpLicense;
        private System.Windows.Forms.Label lblTrial;
    }
}
