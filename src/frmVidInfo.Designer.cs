namespace MViewWin
{
    partial class frmVidInfo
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
            this.btnName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtFileSize = new System.Windows.Forms.TextBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.txtVidSize = new System.Windows.Forms.TextBox();
            this.lblVidSize = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.txtVidCodec = new System.Windows.Forms.TextBox();
            this.lblVidCodec = new System.Windows.Forms.Label();
            this.txtAudioCodec = new System.Windows.Forms.TextBox();
            this.lblAudioCodec = new System.Windows.Forms.Label();
            this.txtFrameRate = new System.Windows.Forms.TextBox();
            this.lblFrameRate = new System.Windows.Forms.Label();
            this.txtVidBitrate = new System.Windows.Forms.TextBox();
            this.lblVidBitrate = new System.Windows.Forms.Label();
            this.txtAudioBitrate = new System.Windows.Forms.TextBox();
            this.lblAudioBitrate = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnName
            // 
            this.btnName.Location = new System.Drawing.Point(12, 38);
            this.btnName.Name = "btnName";
            this.btnName.Size = new System.Drawing.Size(127, 21);
            this.btnName.TabIndex = 0;
            this.btnName.Text = "Name";
            this.btnName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Location = new System.Drawing.Point(145, 38);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(221, 21);
            this.txtName.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(291, 332);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // txtFileSize
            // 
            this.txtFileSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtFileSize.Location = new System.Drawing.Point(145, 65);
            this.txtFileSize.Name = "txtFileSize";
            this.txtFileSize.ReadOnly = true;
            this.txtFileSize.Size = new System.Drawing.Size(221, 21);
            this.txtFileSize.TabIndex = 3;
            // 
            // lblFileSize
            // 
            this.lblFileSize.Location = new System.Drawing.Point(12, 65);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(127, 21);
            this.lblFileSize.TabIndex = 2;
            this.lblFileSize.Text = "File size";
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVidSize
            // 
            this.txtVidSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtVidSize.Location = new System.Drawing.Point(145, 92);
            this.txtVidSize.Name = "txtVidSize";
            this.txtVidSize.ReadOnly = true;
            this.txtVidSize.Size = new System.Drawing.Size(221, 21);
            this.txtVidSize.TabIndex = 5;
            // 
            // lblVidSize
            // 
            this.lblVidSize.Location = new System.Drawing.Point(12, 92);
            this.lblVidSize.Name = "lblVidSize";
            this.lblVidSize.Size = new System.Drawing.Size(127, 21);
            this.lblVidSize.TabIndex = 4;
            this.lblVidSize.Text = "Video size";
            this.lblVidSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLength
            // 
            this.txtLength.BackColor = System.Drawing.SystemColors.Window;
            this.txtLength.Location = new System.Drawing.Point(145, 119);
            this.txtLength.Name = "txtLength";
            this.txtLength.ReadOnly = true;
            this.txtLength.Size = new System.Drawing.Size(221, 21);
            this.txtLength.TabIndex = 7;
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(12, 119);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(127, 21);
            this.lblLength.TabIndex = 6;
            this.lblLength.Text = "Length";
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVidCodec
            // 
            this.txtVidCodec.BackColor = System.Drawing.SystemColors.Window;
            this.txtVidCodec.Location = new System.Drawing.Point(145, 146);
            this.txtVidCodec.Name = "txtVidCodec";
            this.txtVidCodec.ReadOnly = true;
            this.txtVidCodec.Size = new System.Drawing.Size(221, 21);
            this.txtVidCodec.TabIndex = 9;
            // 
            // lblVidCodec
            // 
            this.lblVidCodec.Location = new System.Drawing.Point(12, 146);
            this.lblVidCodec.Name = "lblVidCodec";
            this.lblVidCodec.Size = new System.Drawing.Size(127, 21);
            this.lblVidCodec.TabIndex = 8;
            this.lblVidCodec.Text = "Video codec";
            this.lblVidCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAudioCodec
            // 
            this.txtAudioCodec.BackColor = System.Drawing.SystemColors.Window;
            this.txtAudioCodec.Location = new System.Drawing.Point(145, 173);
            this.txtAudioCodec.Name = "txtAudioCodec";
            this.txtAudioCodec.ReadOnly = true;
            this.txtAudioCodec.Size = new System.Drawing.Size(221, 21);
            this.txtAudioCodec.TabIndex = 11;
            // 
            // lblAudioCodec
            // 
            this.lblAudioCodec.Location = new System.Drawing.Point(12, 173);
            this.lblAudioCodec.Name = "lblAudioCodec";
            this.lblAudioCodec.Size = new System.Drawing.Size(127, 21);
            this.lblAudioCodec.TabIndex = 10;
            this.lblAudioCodec.Text = "Audio codec";
            this.lblAudioCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFrameRate
            // 
            this.txtFrameRate.BackColor = System.Drawing.SystemColors.Window;
            this.txtFrameRate.Location = new System.Drawing.Point(145, 200);
            this.txtFrameRate.Name = "txtFrameRate";
            this.txtFrameRate.ReadOnly = true;
            this.txtFrameRate.Size = new System.Drawing.Size(221, 21);
            this.txtFrameRate.TabIndex = 13;
            // 
            // lblFrameRate
            // 
            this.lblFrameRate.Location = new System.Drawing.Point(12, 200);
            this.lblFrameRate.Name = "lblFrameRate";
            this.lblFrameRate.Size = new System.Drawing.Size(127, 21);
            this.lblFrameRate.TabIndex = 12;
            this.lblFrameRate.Text = "Frame rate";
            this.lblFrameRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVidBitrate
            // 
            this.txtVidBitrate.BackColor = System.Drawing.SystemColors.Window;
            this.txtVidBitrate.Location = new System.Drawing.Point(145, 227);
            this.txtVidBitrate.Name = "txtVidBitrate";
            this.txtVidBitrate.ReadOnly = true;
            this.txtVidBitrate.Size = new System.Drawing.Size(221, 21);
            this.txtVidBitrate.TabIndex = 15;
            // 
            // lblVidBitrate
            // 
            this.lblVidBitrate.Location = new System.Drawing.Point(12, 227);
            this.lblVidBitrate.Name = "lblVidBitrate";
            this.lblVidBitrate.Size = new System.Drawing.Size(127, 21);
            this.lblVidBitrate.TabIndex = 14;
            this.lblVidBitrate.Text = "Video bitrate";
            this.lblVidBitrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAudioBitrate
            // 
            this.txtAudioBitrate.BackColor = System.Drawing.SystemColors.Window;
            this.txtAudioBitrate.Location = new System.Drawing.Point(145, 254);
            this.txtAudioBitrate.Name = "txtAudioBitrate";
            this.txtAudioBitrate.ReadOnly = true;
            this.txtAudioBitrate.Size = new System.Drawing.Size(221, 21);
            this.txtAudioBitrate.TabIndex = 17;
            // 
            // lblAudioBitrate
            // 
            this.lblAudioBitrate.Location = new System.Drawing.Point(12, 254);
            this.lblAudioBitrate.Name = "lblAudioBitrate";
            this.lblAudioBitrate.Size = new System.Drawing.Size(127, 21);
            this.lblAudioBitrate.TabIndex = 16;
            this.lblAudioBitrate.Text = "Audio bitrate";
            this.lblAudioBitrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilePath.Location = new System.Drawing.Point(145, 281);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(221, 21);
            this.txtFilePath.TabIndex = 19;
            // 
            // lblFilePath
            // 
            this.lblFilePath.Location = new System.Drawing.Point(12, 281);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(127, 21);
            this.lblFilePath.TabIndex = 18;
            this.lblFilePath.Text = "File path";
            this.lblFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmVidInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(378, 367);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.txtAudioBitrate);
            this.Controls.Add(this.lblAudioBitrate);
            this.Controls.Add(this.txtVidBitrate);
            this.Controls.Add(this.lblVidBitrate);
            this.Controls.Add(this.txtFrameRate);
            this.Controls.Add(this.lblFrameRate);
            this.Controls.Add(this.txtAudioCodec);
            this.Controls.Add(this.lblAudioCodec);
            this.Controls.Add(this.txtVidCodec);
            this.Controls.Add(this.lblVidCodec);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.txtVidSize);
            this.Controls.Add(this.lblVidSize);
            this.Controls.Add(this.txtFileSize);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnName);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVidInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Video info";
            this.Load += new System.EventHandler(this.frmVidInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label btnName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtFileSize;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.TextBox txtVidSize;
        private System.Windows.Forms.Label lblVidSize;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.TextBox txtVidCodec;
        private System.Windows.Forms.Label lblVidCodec;
        private System.Windows.Forms.TextBox txtAudioCodec;
        private System.Windows.Forms.Label lblAudioCodec;
        private System.Windows.Forms.TextBox txtFrameRate;
        private System.Windows.Forms.Label lblFrameRate;
        private System.Windows.Forms.TextBox txtVidBitrate;
        private System.Windows.Forms.Label lblVidBitrate;
        private System.Windows.Forms.TextBox txtAudioBitrate;
        private System.Windows.Forms.Label lblAudioBitrate;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label lblFilePath;
    }
}
