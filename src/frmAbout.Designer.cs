namespace MViewWin
{
    partial class frmAbout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Label lbPara1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblAbout = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblRegister = new System.Windows.Forms.Label();
            this.flowPnlPara2 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkPlayer = new System.Windows.Forms.LinkLabel();
            lbPara1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPara1_2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblVisit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelThirdParty = new System.Windows.Forms.Label();
            this.flowPnlPara2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPara1
            // 
            lbPara1.AutoSize = true;
            lbPara1.Location = new System.Drawing.Point(0, 0);
            lbPara1.Margin = new System.Windows.Forms.Padding(0);
            lbPara1.Name = "lbPara1";
            lbPara1.Size = new System.Drawing.Size(469, 56);
            lbPara1.TabIndex = 0;
            lbPara1.Text = resources.GetString("lbPara1.Text");
            // 
            // lblPara1_2
            // 
            lblPara1_2.AutoSize = true;
            lblPara1_2.Location = new System.Drawing.Point(190, 56);
            lblPara1_2.Margin = new System.Windows.Forms.Padding(0);
            lblPara1_2.Name = "lblPara1_2";
            lblPara1_2.Size = new System.Drawing.Size(76, 14);
            lblPara1_2.TabIndex = 3;
            lblPara1_2.Text = "for a license.";
            // 
            // lblVisit
            // 
            lblVisit.AutoSize = true;
            lblVisit.Location = new System.Drawing.Point(0, 56);
            lblVisit.Margin = new System.Windows.Forms.Padding(0);
            lblVisit.Name = "lblVisit";
            lblVisit.Size = new System.Drawing.Size(33, 14);
            lblVisit.TabIndex = 1;
            lblVisit.Text = "Visit ";
            // 
            // labelThirdParty
            // 
            labelThirdParty.AutoSize = true;
            labelThirdParty.Location = new System.Drawing.Point(12, 169);
            labelThirdParty.Name = "labelThirdParty";
            labelThirdParty.Size = new System.Drawing.Size(356, 70);
            labelThirdParty.TabIndex = 5;
            labelThirdParty.Text = resources.GetString("labelThirdParty.Text");
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(420, 276);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Paint += new System.Windows.Forms.PaintEventHandler(this.btnClose_Paint);
            // 
            // lblAbout
            // 
            this.lblAbout.Location = new System.Drawing.Point(12, 43);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new System.Drawing.Size(409, 21);
            this.lblAbout.TabIndex = 2;
            this.lblAbout.Text = "(c) WelriDor LLC. All rights reserved.";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(469, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "title";
            // 
            // lblRegister
            // 
            this.lblRegister.Location = new System.Drawing.Point(15, 263);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(328, 28);
            this.lblRegister.TabIndex = 4;
            this.lblRegister.Text = "License ...";
            // 
            // flowPnlPara2
            // 
            this.flowPnlPara2.Controls.Add(lbPara1);
            this.flowPnlPara2.Controls.Add(lblVisit);
            this.flowPnlPara2.Controls.Add(this.linkPlayer);
            this.flowPnlPara2.Controls.Add(lblPara1_2);
            this.flowPnlPara2.Location = new System.Drawing.Point(12, 71);
            this.flowPnlPara2.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlPara2.Name = "flowPnlPara2";
            this.flowPnlPara2.Size = new System.Drawing.Size(483, 87);
            this.flowPnlPara2.TabIndex = 3;
            // 
            // linkPlayer
            // 
            this.linkPlayer.AutoSize = true;
            this.linkPlayer.LinkColor = System.Drawing.Color.CornflowerBlue;
            this.linkPlayer.Location = new System.Drawing.Point(33, 56);
            this.linkPlayer.Margin = new System.Windows.Forms.Padding(0);
            this.linkPlayer.Name = "linkPlayer";
            this.linkPlayer.Size = new System.Drawing.Size(157, 14);
            this.linkPlayer.TabIndex = 2;
            this.linkPlayer.TabStop = true;
            this.linkPlayer.Text = "www.player-site.example";
            this.linkPlayer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPlayer_LinkClicked);
            // 
            // frmAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(507, 311);
            this.Controls.Add(labelThirdParty);
            this.Controls.Add(this.flowPnlPara2);
            this.Controls.Add(this.lblRegister);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAbout_KeyDown);
            this.flowPnlPara2.ResumeLayout(false);
            this.flowPnlPara2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblAbout;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblRegister;
        private System.Windows.Forms.FlowLayoutPanel flowPnlPara2;
        private System.Windows.Forms.LinkLabel linkPlayer;
    }
}
