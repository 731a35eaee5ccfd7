namespace MelbeTro
{
    partial class frmKeyboard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKeyboard));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.lblQueInfo = new System.Windows.Forms.Label();
            this.chkMostTop = new System.Windows.Forms.CheckBox();
            this.noteKeyboard = new MelbeTro.NoteKeyboard();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.lblQueInfo);
            this.splitContainer.Panel1.Controls.Add(this.chkMostTop);
            this.splitContainer.Panel1MinSize = 32;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.noteKeyboard);
            this.splitContainer.Size = new System.Drawing.Size(1030, 443);
            this.splitContainer.SplitterDistance = 32;
            this.splitContainer.TabIndex = 0;
            // 
            // lblQueInfo
            // 
            this.lblQueInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblQueInfo.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblQueInfo.Location = new System.Drawing.Point(4, 4);
            this.lblQueInfo.Name = "lblQueInfo";
            this.lblQueInfo.Size = new System.Drawing.Size(924, 28);
            this.lblQueInfo.TabIndex = 11;
            // 
            // chkMostTop
            // 
            this.chkMostTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMostTop.AutoSize = true;
            this.chkMostTop.BackColor = System.Drawing.SystemColors.Control;
            this.chkMostTop.Location = new System.Drawing.Point(934, 3);
            this.chkMostTop.Name = "chkMostTop";
            this.chkMostTop.Size = new System.Drawing.Size(93, 16);
            this.chkMostTop.TabIndex = 10;
            this.chkMostTop.Text = "最前面に表示";
            this.chkMostTop.UseVisualStyleBackColor = false;
            this.chkMostTop.CheckedChanged += new System.EventHandler(this.chkMostTop_CheckedChanged);
            // 
            // noteKeyboard
            // 
            this.noteKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteKeyboard.Font = new System.Drawing.Font("Meiryo UI", 9.75F);
            this.noteKeyboard.Location = new System.Drawing.Point(0, 0);
            this.noteKeyboard.Name = "noteKeyboard";
            this.noteKeyboard.Size = new System.Drawing.Size(1030, 407);
            this.noteKeyboard.TabIndex = 13;
            this.noteKeyboard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.noteKeyboard_MouseClick);
            // 
            // frmKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 443);
            this.Controls.Add(this.splitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1038, 470);
            this.Name = "frmKeyboard";
            this.Text = "キーボード割当";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKeyboard_FormClosing);
            this.Load += new System.EventHandler(this.frmKeyboard_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer;
        private NoteKeyboard noteKeyboard;
        private System.Windows.Forms.CheckBox chkMostTop;
        private System.Windows.Forms.Label lblQueInfo;
    }
}
