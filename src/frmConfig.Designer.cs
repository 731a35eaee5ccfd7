namespace MelbeTro
{
    partial class frmConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.chkUseMidiInDevice = new System.Windows.Forms.CheckBox();
            this.cmbMidiInDevices = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTimerTick = new System.Windows.Forms.TextBox();
            this.lblTimerTick = new System.Windows.Forms.Label();
            this.chkDontSleep = new System.Windows.Forms.CheckBox();
            this.chkRestoreWindowPos = new System.Windows.Forms.CheckBox();
            this.grpSound = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFadeType = new System.Windows.Forms.ComboBox();
            this.grpTool = new System.Windows.Forms.GroupBox();
            this.cmdRefFile = new System.Windows.Forms.Button();
            this.txtWaveformTool = new System.Windows.Forms.TextBox();
            this.chkUseWaveformTool = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbWheelToVolumeAmount = new System.Windows.Forms.ComboBox();
            this.grpGeneral.SuspendLayout();
            this.grpSound.SuspendLayout();
            this.grpTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(137, 264);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(232, 264);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "キャンセル";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.chkUseMidiInDevice);
            this.grpGeneral.Controls.Add(this.cmbMidiInDevices);
            this.grpGeneral.Controls.Add(this.label1);
            this.grpGeneral.Controls.Add(this.txtTimerTick);
            this.grpGeneral.Controls.Add(this.lblTimerTick);
            this.grpGeneral.Controls.Add(this.chkDontSleep);
            this.grpGeneral.Controls.Add(this.chkRestoreWindowPos);
            this.grpGeneral.Location = new System.Drawing.Point(12, 12);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(261, 160);
            this.grpGeneral.TabIndex = 4;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "動作";
            // 
            // chkUseMidiInDevice
            // 
            this.chkUseMidiInDevice.AutoSize = true;
            this.chkUseMidiInDevice.Checked = true;
            this.chkUseMidiInDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseMidiInDevice.Location = new System.Drawing.Point(21, 105);
            this.chkUseMidiInDevice.Name = "chkUseMidiInDevice";
            this.chkUseMidiInDevice.Size = new System.Drawing.Size(161, 16);
            this.chkUseMidiInDevice.TabIndex = 10;
            this.chkUseMidiInDevice.Text = "MIDI入力デバイスを使用する";
            this.chkUseMidiInDevice.UseVisualStyleBackColor = true;
            this.chkUseMidiInDevice.CheckedChanged += new System.EventHandler(this.chkUseMidiInDevice_CheckedChanged);
            // 
            // cmbMidiInDevices
            // 
            this.cmbMidiInDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMidiInDevices.FormattingEnabled = true;
            this.cmbMidiInDevices.Location = new System.Drawing.Point(21, 127);
            this.cmbMidiInDevices.Name = "cmbMidiInDevices";
            this.cmbMidiInDevices.Size = new System.Drawing.Size(229, 20);
            this.cmbMidiInDevices.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(169, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "msec";
            // 
            // txtTimerTick
            // 
            this.txtTimerTick.Location = new System.Drawing.Point(119, 72);
            this.txtTimerTick.MaxLength = 5;
            this.txtTimerTick.Name = "txtTimerTick";
            this.txtTimerTick.Size = new System.Drawing.Size(40, 19);
            this.txtTimerTick.TabIndex = 7;
            this.txtTimerTick.Text = "100";
            this.txtTimerTick.TextChanged += new System.EventHandler(this.txtTimerTick_TextChanged);
            // 
            // lblTimerTick
            // 
            this.lblTimerTick.AutoSize = true;
            this.lblTimerTick.Location = new System.Drawing.Point(19, 76);
            this.lblTimerTick.Name = "lblTimerTick";
            this.lblTimerTick.Size = new System.Drawing.Size(89, 12);
            this.lblTimerTick.TabIndex = 6;
            this.lblTimerTick.Text = "監視タイマー間隔";
            // 
            // chkDontSleep
            // 
            this.chkDontSleep.AutoSize = true;
            this.chkDontSleep.Checked = true;
            this.chkDontSleep.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDontSleep.Location = new System.Drawing.Point(21, 44);
            this.chkDontSleep.Name = "chkDontSleep";
            this.chkDontSleep.Size = new System.Drawing.Size(229, 16);
            this.chkDontSleep.TabIndex = 5;
            this.chkDontSleep.Text = "OSのスリープやスクリーンセーバーを抑制する";
            this.chkDontSleep.UseVisualStyleBackColor = true;
            this.chkDontSleep.CheckedChanged += new System.EventHandler(this.chkDontSleep_CheckedChanged);
            // 
            // chkRestoreWindowPos
            // 
            this.chkRestoreWindowPos.AutoSize = true;
            this.chkRestoreWindowPos.Checked = true;
            this.chkRestoreWindowPos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRestoreWindowPos.Location = new System.Drawing.Point(21, 22);
            this.chkRestoreWindowPos.Name = "chkRestoreWindowPos";
            this.chkRestoreWindowPos.Size = new System.Drawing.Size(153, 16);
            this.chkRestoreWindowPos.TabIndex = 4;
            this.chkRestoreWindowPos.Text = "ウィンドウの状態を記憶する";
            this.chkRestoreWindowPos.UseVisualStyleBackColor = true;
            // 
            // grpSound
            // 
            this.grpSound.Controls.Add(this.label3);
            this.grpSound.Controls.Add(this.cmbWheelToVolumeAmount);
            this.grpSound.Controls.Add(this.checkBox1);
            this.grpSound.Controls.Add(this.label2);
            this.grpSound.Controls.Add(this.cmbFadeType);
            this.grpSound.Location = new System.Drawing.Point(279, 12);
            this.grpSound.Name = "grpSound";
            this.grpSound.Size = new System.Drawing.Size(261, 160);
            this.grpSound.TabIndex = 7;
            this.grpSound.TabStop = false;
            this.grpSound.Text = "再生";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(6, 131);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(239, 16);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "ロード時にオーディオファイルをメモリに読み込む";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "フェードタイプ";
            // 
            // cmbFadeType
            // 
            this.cmbFadeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFadeType.FormattingEnabled = true;
            this.cmbFadeType.Location = new System.Drawing.Point(21, 35);
            this.cmbFadeType.Name = "cmbFadeType";
            this.cmbFadeType.Size = new System.Drawing.Size(118, 20);
            this.cmbFadeType.TabIndex = 1;
            // 
            // grpTool
            // 
            this.grpTool.Controls.Add(this.cmdRefFile);
            this.grpTool.Controls.Add(this.txtWaveformTool);
            this.grpTool.Controls.Add(this.chkUseWaveformTool);
            this.grpTool.Location = new System.Drawing.Point(15, 178);
            this.grpTool.Name = "grpTool";
            this.grpTool.Size = new System.Drawing.Size(418, 70);
            this.grpTool.TabIndex = 8;
            this.grpTool.TabStop = false;
            this.grpTool.Text = "外部ツール";
            // 
            // cmdRefFile
            // 
            this.cmdRefFile.Location = new System.Drawing.Point(365, 40);
            this.cmdRefFile.Name = "cmdRefFile";
            this.cmdRefFile.Size = new System.Drawing.Size(38, 19);
            this.cmdRefFile.TabIndex = 7;
            this.cmdRefFile.Text = "...";
            this.cmdRefFile.UseVisualStyleBackColor = true;
            this.cmdRefFile.Click += new System.EventHandler(this.cmdRefFile_Click);
            // 
            // txtWaveformTool
            // 
            this.txtWaveformTool.Location = new System.Drawing.Point(18, 40);
            this.txtWaveformTool.Name = "txtWaveformTool";
            this.txtWaveformTool.Size = new System.Drawing.Size(341, 19);
            this.txtWaveformTool.TabIndex = 6;
            // 
            // chkUseWaveformTool
            // 
            this.chkUseWaveformTool.AutoSize = true;
            this.chkUseWaveformTool.Location = new System.Drawing.Point(18, 18);
            this.chkUseWaveformTool.Name = "chkUseWaveformTool";
            this.chkUseWaveformTool.Size = new System.Drawing.Size(177, 16);
            this.chkUseWaveformTool.TabIndex = 5;
            this.chkUseWaveformTool.Text = "外部波形編集ツールを使用する";
            this.chkUseWaveformTool.UseVisualStyleBackColor = true;
            this.chkUseWaveformTool.CheckedChanged += new System.EventHandler(this.chkUseWaveformTool_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(194, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "マウスホイール時 マスタボリューム変化量";
            // 
            // cmbWheelToVolumeAmount
            // 
            this.cmbWheelToVolumeAmount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWheelToVolumeAmount.FormattingEnabled = true;
            this.cmbWheelToVolumeAmount.Items.AddRange(new object[] {
            "特大",
            "大",
            "標準",
            "小"});
            this.cmbWheelToVolumeAmount.Location = new System.Drawing.Point(21, 76);
            this.cmbWheelToVolumeAmount.Name = "cmbWheelToVolumeAmount";
            this.cmbWheelToVolumeAmount.Size = new System.Drawing.Size(74, 20);
            this.cmbWheelToVolumeAmount.TabIndex = 12;
            // 
            // frmConfig
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(552, 298);
            this.Controls.Add(this.grpTool);
            this.Controls.Add(this.grpSound);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.frmConfig_Load);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpSound.ResumeLayout(false);
            this.grpSound.PerformLayout();
            this.grpTool.ResumeLayout(false);
            this.grpTool.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.CheckBox chkDontSleep;
        private System.Windows.Forms.CheckBox chkRestoreWindowPos;
        private System.Windows.Forms.GroupBox grpSound;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFadeType;
        private System.Windows.Forms.CheckBox chkUseMidiInDevice;
        private System.Windows.Forms.ComboBox cmbMidiInDevices;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTimerTick;
        private System.Windows.Forms.Label lblTimerTick;
        private System.Windows.Forms.GroupBox grpTool;
        private System.Windows.Forms.CheckBox chkUseWaveformTool;
        private System.Windows.Forms.TextBox txtWaveformTool;
        private System.Windows.Forms.Button cmdRefFile;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbWheelToVolumeAmount;
    }
}
