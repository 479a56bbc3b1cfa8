namespace MViewWin
{
    partial class frmOptions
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
            this.btnSave = new System.Windows.Forms.Button();
            this.comboVideos = new System.Windows.Forms.ComboBox();
            this.comboBitrateVid = new System.Windows.Forms.ComboBox();
            this.comboBitrateAudio = new System.Windows.Forms.ComboBox();
            this.comboAudioSamplerate = new System.Windows.Forms.ComboBox();
            this.txtStillTime = new System.Windows.Forms.TextBox();
            this.grpDefaults = new System.Windows.Forms.GroupBox();
            this.comboEncoder = new System.Windows.Forms.ComboBox();
            this.chkAdvVideoOpt = new System.Windows.Forms.CheckBox();
            this.comboPreprocess = new System.Windows.Forms.ComboBox();
            this.chkMedQResize = new System.Windows.Forms.CheckBox();
            this.chkRndDir = new System.Windows.Forms.CheckBox();
            this.comboOutSize = new System.Windows.Forms.ComboBox();
            this.btnResetDefaults = new System.Windows.Forms.Button();
            this.chkOutDuration = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label lblNumber = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblBitrateVid = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblBitrateAudio = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblSampleAudio = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblStillTime = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblOutputSize = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblStillSeconds = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPreprocess = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblEncoder = new System.Windows.Forms.Label();
            this.grpDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Location = new System.Drawing.Point(74, 172);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(38, 13);
            lblNumber.TabIndex = 9;
            lblNumber.Text = "Videos";
            // 
            // lblBitrateVid
            // 
            lblBitrateVid.AutoSize = true;
            lblBitrateVid.Location = new System.Drawing.Point(44, 58);
            lblBitrateVid.Name = "lblBitrateVid";
            lblBitrateVid.Size = new System.Drawing.Size(68, 13);
            lblBitrateVid.TabIndex = 3;
            lblBitrateVid.Text = "Bitrate video";
            // 
            // lblBitrateAudio
            // 
            lblBitrateAudio.AutoSize = true;
            lblBitrateAudio.Location = new System.Drawing.Point(44, 97);
            lblBitrateAudio.Name = "lblBitrateAudio";
            lblBitrateAudio.Size = new System.Drawing.Size(68, 13);
            lblBitrateAudio.TabIndex = 5;
            lblBitrateAudio.Text = "Bitrate audio";
            // 
            // lblSampleAudio
            // 
            lblSampleAudio.AutoSize = true;
            lblSampleAudio.Location = new System.Drawing.Point(19, 135);
            lblSampleAudio.Name = "lblSampleAudio";
            lblSampleAudio.Size = new System.Drawing.Size(93, 13);
            lblSampleAudio.TabIndex = 7;
            lblSampleAudio.Text = "Audio sample rate";
            // 
            // lblStillTime
            // 
            lblStillTime.AutoSize = true;
            lblStillTime.Location = new System.Drawing.Point(35, 23);
            lblStillTime.Name = "lblStillTime";
            lblStillTime.Size = new System.Drawing.Size(77, 13);
            lblStillTime.TabIndex = 0;
            lblStillTime.Text = "Still image time";
            // 
            // lblOutputSize
            // 
            lblOutputSize.AutoSize = true;
            lblOutputSize.Location = new System.Drawing.Point(50, 208);
            lblOutputSize.Name = "lblOutputSize";
            lblOutputSize.Size = new System.Drawing.Size(62, 13);
            lblOutputSize.TabIndex = 11;
            lblOutputSize.Text = "Output size";
            // 
            // lblStillSeconds
            // 
            lblStillSeconds.AutoSize = true;
            lblStillSeconds.Location = new System.Drawing.Point(222, 23);
            lblStillSeconds.Name = "lblStillSeconds";
            lblStillSeconds.Size = new System.Drawing.Size(54, 13);
            lblStillSeconds.TabIndex = 2;
            lblStillSeconds.Text = "(seconds)";
            // 
            // lblPreprocess
            // 
            lblPreprocess.AutoSize = true;
            lblPreprocess.Location = new System.Drawing.Point(50, 241);
            lblPreprocess.Name = "lblPreprocess";
            lblPreprocess.Size = new System.Drawing.Size(60, 13);
            lblPreprocess.TabIndex = 13;
            lblPreprocess.Text = "Preprocess";
            // 
            // lblEncoder
            // 
            lblEncoder.AutoSize = true;
            lblEncoder.Location = new System.Drawing.Point(64, 360);
            lblEncoder.Name = "lblEncoder";
            lblEncoder.Size = new System.Drawing.Size(46, 13);
            lblEncoder.TabIndex = 18;
            lblEncoder.Text = "Encoder";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(278, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(197, 432);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // comboVideos
            // 
            this.comboVideos.FormattingEnabled = true;
            this.comboVideos.Location = new System.Drawing.Point(118, 169);
            this.comboVideos.MaxLength = 2;
            this.comboVideos.Name = "comboVideos";
            this.comboVideos.Size = new System.Drawing.Size(121, 21);
            this.comboVideos.TabIndex = 10;
            // 
            // comboBitrateVid
            // 
            this.comboBitrateVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBitrateVid.FormattingEnabled = true;
            this.comboBitrateVid.Location = new System.Drawing.Point(118, 55);
            this.comboBitrateVid.Name = "comboBitrateVid";
            this.comboBitrateVid.Size = new System.Drawing.Size(121, 21);
            this.comboBitrateVid.TabIndex = 4;
            // 
            // comboBitrateAudio
            // 
            this.comboBitrateAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBitrateAudio.FormattingEnabled = true;
            this.comboBitrateAudio.Location = new System.Drawing.Point(118, 94);
            this.comboBitrateAudio.Name = "comboBitrateAudio";
            this.comboBitrateAudio.Size = new System.Drawing.Size(121, 21);
            this.comboBitrateAudio.TabIndex = 6;
            // 
            // comboAudioSamplerate
            // 
            this.comboAudioSamplerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAudioSamplerate.FormattingEnabled = true;
            this.comboAudioSamplerate.Location = new System.Drawing.Point(118, 132);
            this.comboAudioSamplerate.Name = "comboAudioSamplerate";
            this.comboAudioSamplerate.Size = new System.Drawing.Size(121, 21);
            this.comboAudioSamplerate.TabIndex = 8;
            // 
            // txtStillTime
            // 
            this.txtStillTime.Location = new System.Drawing.Point(118, 20);
            this.txtStillTime.MaxLength = 5;
            this.txtStillTime.Name = "txtStillTime";
            this.txtStillTime.Size = new System.Drawing.Size(98, 21);
            this.txtStillTime.TabIndex = 1;
            // 
            // grpDefaults
            // 
            this.grpDefaults.Controls.Add(this.chkOutDuration);
            this.grpDefaults.Controls.Add(lblEncoder);
            this.grpDefaults.Controls.Add(this.comboEncoder);
            this.grpDefaults.Controls.Add(this.chkAdvVideoOpt);
            this.grpDefaults.Controls.Add(this.comboPreprocess);
            this.grpDefaults.Controls.Add(lblPreprocess);
            this.grpDefaults.Controls.Add(this.chkMedQResize);
            this.grpDefaults.Controls.Add(this.chkRndDir);
            this.grpDefaults.Controls.Add(lblStillSeconds);
            this.grpDefaults.Controls.Add(this.comboOutSize);
            this.grpDefaults.Controls.Add(lblOutputSize);
            this.grpDefaults.Controls.Add(this.comboBitrateVid);
            this.grpDefaults.Controls.Add(this.comboVideos);
            this.grpDefaults.Controls.Add(lblNumber);
            this.grpDefaults.Controls.Add(this.txtStillTime);
            this.grpDefaults.Controls.Add(lblStillTime);
            this.grpDefaults.Controls.Add(lblBitrateVid);
            this.grpDefaults.Controls.Add(lblBitrateAudio);
            this.grpDefaults.Controls.Add(this.comboAudioSamplerate);
            this.grpDefaults.Controls.Add(this.comboBitrateAudio);
            this.grpDefaults.Controls.Add(lblSampleAudio);
            this.grpDefaults.Location = new System.Drawing.Point(25, 12);
            this.grpDefaults.Name = "grpDefaults";
            this.grpDefaults.Size = new System.Drawing.Size(306, 392);
            this.grpDefaults.TabIndex = 0;
            this.grpDefaults.TabStop = false;
            this.grpDefaults.Text = "Defaults";
            // 
            // comboEncoder
            // 
            this.comboEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEncoder.FormattingEnabled = true;
            this.comboEncoder.Location = new System.Drawing.Point(118, 357);
            this.comboEncoder.Name = "comboEncoder";
            this.comboEncoder.Size = new System.Drawing.Size(121, 21);
            this.comboEncoder.TabIndex = 19;
            // 
            // chkAdvVideoOpt
            // 
            this.chkAdvVideoOpt.AutoSize = true;
            this.chkAdvVideoOpt.Location = new System.Drawing.Point(118, 313);
            this.chkAdvVideoOpt.Name = "chkAdvVideoOpt";
            this.chkAdvVideoOpt.Size = new System.Drawing.Size(141, 17);
            this.chkAdvVideoOpt.TabIndex = 17;
            this.chkAdvVideoOpt.Text = "Advanced Video options";
            this.chkAdvVideoOpt.UseVisualStyleBackColor = true;
            // 
            // comboPreprocess
            // 
            this.comboPreprocess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreprocess.FormattingEnabled = true;
            this.comboPreprocess.Location = new System.Drawing.Point(118, 238);
            this.comboPreprocess.MaxLength = 1;
            this.comboPreprocess.Name = "comboPreprocess";
            this.comboPreprocess.Size = new System.Drawing.Size(121, 21);
            this.comboPreprocess.TabIndex = 14;
            // 
            // chkMedQResize
            // 
            this.chkMedQResize.AutoSize = true;
            this.chkMedQResize.Location = new System.Drawing.Point(118, 290);
            this.chkMedQResize.Name = "chkMedQResize";
            this.chkMedQResize.Size = new System.Drawing.Size(151, 17);
            this.chkMedQResize.TabIndex = 16;
            this.chkMedQResize.Text = "Med Q intermediate resize";
            this.chkMedQResize.UseVisualStyleBackColor = true;
            // 
            // chkRndDir
            // 
            this.chkRndDir.AutoSize = true;
            this.chkRndDir.Location = new System.Drawing.Point(118, 267);
            this.chkRndDir.Name = "chkRndDir";
            this.chkRndDir.Size = new System.Drawing.Size(106, 17);
            this.chkRndDir.TabIndex = 15;
            this.chkRndDir.Text = "Random Director";
            this.chkRndDir.UseVisualStyleBackColor = true;
            // 
            // comboOutSize
            // 
            this.comboOutSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOutSize.FormattingEnabled = true;
            this.comboOutSize.Location = new System.Drawing.Point(118, 205);
            this.comboOutSize.MaxLength = 1;
            this.comboOutSize.Name = "comboOutSize";
            this.comboOutSize.Size = new System.Drawing.Size(121, 21);
            this.comboOutSize.TabIndex = 12;
            // 
            // btnResetDefaults
            // 
            this.btnResetDefaults.Location = new System.Drawing.Point(40, 432);
            this.btnResetDefaults.Name = "btnResetDefaults";
            this.btnResetDefaults.Size = new System.Drawing.Size(97, 23);
            this.btnResetDefaults.TabIndex = 1;
            this.btnResetDefaults.Text = "&Reset defaults";
            this.btnResetDefaults.UseVisualStyleBackColor = true;
            this.btnResetDefaults.Click += new System.EventHandler(this.btnResetDefaults_Click);
            // 
            // chkOutDuration
            // 
            this.chkOutDuration.AutoSize = true;
            this.chkOutDuration.Location = new System.Drawing.Point(118, 336);
            this.chkOutDuration.Name = "chkOutDuration";
            this.chkOutDuration.Size = new System.Drawing.Size(103, 17);
            this.chkOutDuration.TabIndex = 20;
            this.chkOutDuration.Text = "Output duration";
            this.chkOutDuration.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(365, 467);
            this.Controls.Add(this.btnResetDefaults);
            this.Controls.Add(this.grpDefaults);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.grpDefaults.ResumeLayout(false);
            this.grpDefaults.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox comboVideos;
        private System.Windows.Forms.ComboBox comboBitrateVid;
        private System.Windows.Forms.ComboBox comboBitrateAudio;
        private System.Windows.Forms.ComboBox comboAudioSamplerate;
        private System.Windows.Forms.TextBox txtStillTime;
        private System.Windows.Forms.GroupBox grpDefaults;
        private System.Windows.Forms.Button btnResetDefaults;
        private System.Windows.Forms.ComboBox comboOutSize;
        private System.Windows.Forms.CheckBox chkRndDir;
        private System.Windows.Forms.CheckBox chkMedQResize;
        private System.Windows.Forms.ComboBox comboPreprocess;
        private System.Windows.Forms.CheckBox chkAdvVideoOpt;
        private System.Windows.Forms.ComboBox comboEncoder;
        private System.Windows.Forms.CheckBox chkOutDuration;
    }
}
