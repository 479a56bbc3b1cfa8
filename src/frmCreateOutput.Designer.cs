namespace MViewWin
{
    partial class frmCreateOutput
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
            System.Windows.Forms.Label lblInfo;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateOutput));
            this.btnStartDir = new System.Windows.Forms.Button();
            this.flowPnlInfo = new System.Windows.Forms.FlowLayoutPanel();
            lblInfo = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblHead1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblInfo2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblHead2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblInfo3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblHead3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblInfo4 = new System.Windows.Forms.Label();
            this.flowPnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.Location = new System.Drawing.Point(3, 0);
            lblInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(564, 42);
            lblInfo.TabIndex = 0;
            lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // lblHead1
            // 
            lblHead1.AutoSize = true;
            lblHead1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblHead1.Location = new System.Drawing.Point(3, 52);
            lblHead1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            lblHead1.Name = "lblHead1";
            lblHead1.Size = new System.Drawing.Size(245, 14);
            lblHead1.TabIndex = 1;
            lblHead1.Text = "Sharing for standard online streaming:";
            // 
            // lblInfo2
            // 
            lblInfo2.AutoSize = true;
            lblInfo2.Location = new System.Drawing.Point(3, 69);
            lblInfo2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            lblInfo2.Name = "lblInfo2";
            lblInfo2.Size = new System.Drawing.Size(565, 28);
            lblInfo2.TabIndex = 2;
            lblInfo2.Text = "Upload the player folder with all its files onto a web server or cloud for online streaming. The URL where your audience can access the Player will be similar to www.mydomain.com/player/playme.html.";
            // 
            // lblHead2
            // 
            lblHead2.AutoSize = true;
            lblHead2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblHead2.Location = new System.Drawing.Point(3, 107);
            lblHead2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            lblHead2.Name = "lblHead2";
            lblHead2.Size = new System.Drawing.Size(171, 14);
            lblHead2.TabIndex = 3;
            lblHead2.Text = "Sharing for offline playing:";
            // 
            // lblInfo3
            // 
            lblInfo3.AutoSize = true;
            lblInfo3.Location = new System.Drawing.Point(3, 124);
            lblInfo3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            lblInfo3.Name = "lblInfo3";
            lblInfo3.Size = new System.Drawing.Size(564, 56);
            lblInfo3.TabIndex = 4;
            lblInfo3.Text = resources.GetString("lblInfo3.Text");
            // 
            // lblHead3
            // 
            lblHead3.AutoSize = true;
            lblHead3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblHead3.Location = new System.Drawing.Point(3, 190);
            lblHead3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            lblHead3.Name = "lblHead3";
            lblHead3.Size = new System.Drawing.Size(325, 14);
            lblHead3.TabIndex = 5;
            lblHead3.Text = "Sharing for embedded online streaming - advanced:";
            // 
            // lblInfo4
            // 
            lblInfo4.AutoSize = true;
            lblInfo4.Location = new System.Drawing.Point(3, 207);
            lblInfo4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            lblInfo4.Name = "lblInfo4";
            lblInfo4.Size = new System.Drawing.Size(561, 56);
            lblInfo4.TabIndex = 6;
            lblInfo4.Text = resources.GetString("lblInfo4.Text");
            // 
            // btnStartDir
            // 
            this.btnStartDir.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStartDir.FlatAppearance.BorderSize = 0;
            this.btnStartDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartDir.Location = new System.Drawing.Point(433, 387);
            this.btnStartDir.Name = "btnStartDir";
            this.btnStartDir.Size = new System.Drawing.Size(147, 23);
            this.btnStartDir.TabIndex = 0;
            this.btnStartDir.Text = "Open player folder";
            this.btnStartDir.UseVisualStyleBackColor = true;
            this.btnStartDir.Click += new System.EventHandler(this.btnStartDir_Click);
            this.btnStartDir.Paint += new System.Windows.Forms.PaintEventHandler(this.btnStartDir_Paint);
            // 
            // flowPnlInfo
            // 
            this.flowPnlInfo.Controls.Add(lblInfo);
            this.flowPnlInfo.Controls.Add(lblHead1);
            this.flowPnlInfo.Controls.Add(lblInfo2);
            this.flowPnlInfo.Controls.Add(lblHead2);
            this.flowPnlInfo.Controls.Add(lblInfo3);
            this.flowPnlInfo.Controls.Add(lblHead3);
            this.flowPnlInfo.Controls.Add(lblInfo4);
            this.flowPnlInfo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPnlInfo.Location = new System.Drawing.Point(12, 12);
            this.flowPnlInfo.Name = "flowPnlInfo";
            this.flowPnlInfo.Size = new System.Drawing.Size(571, 369);
            this.flowPnlInfo.TabIndex = 1;
            // 
            // frmCreateOutput
            // 
            this.AcceptButton = this.btnStartDir;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(594, 422);
            this.Controls.Add(this.flowPnlInfo);
            this.Controls.Add(this.btnStartDir);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateOutput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SwitchView Video Player generated";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCreateOutput_KeyDown);
            this.flowPnlInfo.ResumeLayout(false);
            this.flowPnlInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnStartDir;
        private System.Windows.Forms.FlowLayoutPanel flowPnlInfo;
    }
}
