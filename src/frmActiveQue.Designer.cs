namespace MelbeTro
{
    partial class frmActiveQue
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActiveQue));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.lblRemainTime = new System.Windows.Forms.Label();
            this.lblSoundInQue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAllStop = new System.Windows.Forms.Button();
            this.cmdAllPause = new System.Windows.Forms.Button();
            this.dgvActiveQue = new System.Windows.Forms.DataGridView();
            this.colPlayStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.colQueID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkMostTop = new System.Windows.Forms.CheckBox();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActiveQue)).BeginInit();
            this.tblLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.chkMostTop);
            this.pnlControl.Controls.Add(this.lblRemainTime);
            this.pnlControl.Controls.Add(this.lblSoundInQue);
            this.pnlControl.Controls.Add(this.label1);
            this.pnlControl.Controls.Add(this.label2);
            this.pnlControl.Controls.Add(this.cmdAllStop);
            this.pnlControl.Controls.Add(this.cmdAllPause);
            this.pnlControl.Location = new System.Drawing.Point(3, 3);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(386, 44);
            this.pnlControl.TabIndex = 1;
            // 
            // lblRemainTime
            // 
            this.lblRemainTime.AutoSize = true;
            this.lblRemainTime.Location = new System.Drawing.Point(196, 26);
            this.lblRemainTime.Name = "lblRemainTime";
            this.lblRemainTime.Size = new System.Drawing.Size(37, 12);
            this.lblRemainTime.TabIndex = 5;
            this.lblRemainTime.Text = "-00:00";
            // 
            // lblSoundInQue
            // 
            this.lblSoundInQue.AutoSize = true;
            this.lblSoundInQue.Location = new System.Drawing.Point(216, 6);
            this.lblSoundInQue.Name = "lblSoundInQue";
            this.lblSoundInQue.Size = new System.Drawing.Size(17, 12);
            this.lblSoundInQue.TabIndex = 4;
            this.lblSoundInQue.Text = "16";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(131, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "現在再生中";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(171, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "残り";
            // 
            // cmdAllStop
            // 
            this.cmdAllStop.BackColor = System.Drawing.Color.White;
            this.cmdAllStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdAllStop.BackgroundImage")));
            this.cmdAllStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmdAllStop.Location = new System.Drawing.Point(50, 3);
            this.cmdAllStop.Name = "cmdAllStop";
            this.cmdAllStop.Size = new System.Drawing.Size(40, 40);
            this.cmdAllStop.TabIndex = 1;
            this.cmdAllStop.UseVisualStyleBackColor = false;
            this.cmdAllStop.Click += new System.EventHandler(this.cmdAllStop_Click);
            // 
            // cmdAllPause
            // 
            this.cmdAllPause.BackColor = System.Drawing.Color.White;
            this.cmdAllPause.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdAllPause.BackgroundImage")));
            this.cmdAllPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdAllPause.Location = new System.Drawing.Point(4, 3);
            this.cmdAllPause.Name = "cmdAllPause";
            this.cmdAllPause.Size = new System.Drawing.Size(40, 40);
            this.cmdAllPause.TabIndex = 0;
            this.cmdAllPause.UseVisualStyleBackColor = false;
            this.cmdAllPause.Click += new System.EventHandler(this.cmdAllPause_Click);
            // 
            // dgvActiveQue
            // 
            this.dgvActiveQue.AllowUserToAddRows = false;
            this.dgvActiveQue.AllowUserToDeleteRows = false;
            this.dgvActiveQue.AllowUserToResizeColumns = false;
            this.dgvActiveQue.AllowUserToResizeRows = false;
            this.dgvActiveQue.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvActiveQue.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvActiveQue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActiveQue.ColumnHeadersVisible = false;
            this.dgvActiveQue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlayStatus,
            this.colQueID});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActiveQue.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvActiveQue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvActiveQue.Location = new System.Drawing.Point(3, 53);
            this.dgvActiveQue.MultiSelect = false;
            this.dgvActiveQue.Name = "dgvActiveQue";
            this.dgvActiveQue.ReadOnly = true;
            this.dgvActiveQue.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvActiveQue.RowHeadersVisible = false;
            this.dgvActiveQue.RowTemplate.Height = 54;
            this.dgvActiveQue.RowTemplate.ReadOnly = true;
            this.dgvActiveQue.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActiveQue.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvActiveQue.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActiveQue.ShowCellErrors = false;
            this.dgvActiveQue.ShowCellToolTips = false;
            this.dgvActiveQue.ShowEditingIcon = false;
            this.dgvActiveQue.ShowRowErrors = false;
            this.dgvActiveQue.Size = new System.Drawing.Size(386, 317);
            this.dgvActiveQue.TabIndex = 0;
            this.dgvActiveQue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvActiveQue_MouseDown);
            this.dgvActiveQue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvActiveQue_MouseUp);
            // 
            // colPlayStatus
            // 
            this.colPlayStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPlayStatus.HeaderText = "";
            this.colPlayStatus.Name = "colPlayStatus";
            this.colPlayStatus.ReadOnly = true;
            this.colPlayStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colQueID
            // 
            this.colQueID.HeaderText = "";
            this.colQueID.Name = "colQueID";
            this.colQueID.ReadOnly = true;
            this.colQueID.Visible = false;
            // 
            // tblLayoutPanel
            // 
            this.tblLayoutPanel.ColumnCount = 1;
            this.tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanel.Controls.Add(this.dgvActiveQue, 0, 1);
            this.tblLayoutPanel.Controls.Add(this.pnlControl, 0, 0);
            this.tblLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanel.Name = "tblLayoutPanel";
            this.tblLayoutPanel.RowCount = 2;
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPanel.Size = new System.Drawing.Size(392, 373);
            this.tblLayoutPanel.TabIndex = 0;
            // 
            // chkMostTop
            // 
            this.chkMostTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMostTop.AutoSize = true;
            this.chkMostTop.BackColor = System.Drawing.SystemColors.Control;
            this.chkMostTop.Location = new System.Drawing.Point(284, 6);
            this.chkMostTop.Name = "chkMostTop";
            this.chkMostTop.Size = new System.Drawing.Size(93, 16);
            this.chkMostTop.TabIndex = 10;
            this.chkMostTop.Text = "最前面に表示";
            this.chkMostTop.UseVisualStyleBackColor = false;
            this.chkMostTop.CheckedChanged += new System.EventHandler(this.chkMostTop_CheckedChanged);
            // 
            // frmActiveQue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 373);
            this.Controls.Add(this.tblLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(360, 200);
            this.Name = "frmActiveQue";
            this.Text = "アクティブキュー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmActiveQue_FormClosing);
            this.Load += new System.EventHandler(this.frmActiveQue_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmActiveQue_KeyDown);
            this.Resize += new System.EventHandler(this.frmActiveQue_Resize);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActiveQue)).EndInit();
            this.tblLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Label lblRemainTime;
        private System.Windows.Forms.Label lblSoundInQue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdAllStop;
        private System.Windows.Forms.Button cmdAllPause;
        private System.Windows.Forms.DataGridView dgvActiveQue;
        private System.Windows.Forms.DataGridViewImageColumn colPlayStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQueID;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPanel;
        private System.Windows.Forms.CheckBox chkMostTop;
    }
}
