using System;
using System.Windows.Forms;

namespace MelbeTro
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdUp = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.dgvQueSheet = new System.Windows.Forms.DataGridView();
            this.colQueID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colQueNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTrigger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgress = new System.Windows.Forms.DataGridViewImageColumn();
            this.colVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.波形編集ツールWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpDetail = new System.Windows.Forms.TableLayoutPanel();
            this.tabDetail = new System.Windows.Forms.TabControl();
            this.pageDetail = new System.Windows.Forms.TabPage();
            this.tpkLength = new MelbeTro.TimePicker();
            this.lblLength = new System.Windows.Forms.Label();
            this.cmdRefFile = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtQueNo = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblQueNo = new System.Windows.Forms.Label();
            this.pageTrigger = new System.Windows.Forms.TabPage();
            this.grpFadeOut = new System.Windows.Forms.GroupBox();
            this.cmdClearPadFadeOut = new System.Windows.Forms.Button();
            this.txtPadFadeOut = new System.Windows.Forms.TextBox();
            this.lblPadFadeOut = new System.Windows.Forms.Label();
            this.txtFadeOutTime = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmdClearKeyFadeOut = new System.Windows.Forms.Button();
            this.txtKeyFadeOut = new System.Windows.Forms.TextBox();
            this.lblNoteNameFadeOut = new System.Windows.Forms.Label();
            this.cmdClearMidiFadeOut = new System.Windows.Forms.Button();
            this.txtMidiFadeOut = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.grpFadeIn = new System.Windows.Forms.GroupBox();
            this.cmdClearPadFadeIn = new System.Windows.Forms.Button();
            this.txtPadFadeIn = new System.Windows.Forms.TextBox();
            this.lblPadFadeIn = new System.Windows.Forms.Label();
            this.txtFadeInTime = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdClearKeyFadeIn = new System.Windows.Forms.Button();
            this.txtKeyFadeIn = new System.Windows.Forms.TextBox();
            this.lblNoteNameFadeIn = new System.Windows.Forms.Label();
            this.cmdClearMidiFadeIn = new System.Windows.Forms.Button();
            this.txtMidiFadeIn = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.grpPause = new System.Windows.Forms.GroupBox();
            this.cmdClearPadPause = new System.Windows.Forms.Button();
            this.txtPadPause = new System.Windows.Forms.TextBox();
            this.lblPadPause = new System.Windows.Forms.Label();
            this.lblNoteNamePause = new System.Windows.Forms.Label();
            this.cmdClearMidiPause = new System.Windows.Forms.Button();
            this.txtMidiPause = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmdClearKeyPause = new System.Windows.Forms.Button();
            this.txtKeyPause = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.grpPlay = new System.Windows.Forms.GroupBox();
            this.cmdClearPadPlay = new System.Windows.Forms.Button();
            this.txtPadPlay = new System.Windows.Forms.TextBox();
            this.lblPadPlay = new System.Windows.Forms.Label();
            this.lblNoteNamePlay = new System.Windows.Forms.Label();
            this.cmdClearMidiPlay = new System.Windows.Forms.Button();
            this.txtMidiPlay = new System.Windows.Forms.TextBox();
            this.lblMidiPlay = new System.Windows.Forms.Label();
            this.cmdClearKeyPlay = new System.Windows.Forms.Button();
            this.txtKeyPlay = new System.Windows.Forms.TextBox();
            this.lblKeyPlay = new System.Windows.Forms.Label();
            this.pagePlayCond = new System.Windows.Forms.TabPage();
            this.cmdWaveformPlayPos = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSkipOver = new System.Windows.Forms.Label();
            this.lblDelayBy = new System.Windows.Forms.Label();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trbVolume = new MelbeTro.MiniFaderTrackbar();
            this.trbPan = new MelbeTro.H_FaderTrackbar();
            this.tpkEndPos = new MelbeTro.TimePicker();
            this.tpkSkipOver = new MelbeTro.TimePicker();
            this.tpkDelayBy = new MelbeTro.TimePicker();
            this.pnlMasterVolume = new System.Windows.Forms.Panel();
            this.faderMasterVolume = new MelbeTro.MiniFaderTrackbar();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSeparater = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.cmdExec = new System.Windows.Forms.Button();
            this.pnlLevelMeter = new System.Windows.Forms.Panel();
            this.lblMeterLeft = new System.Windows.Forms.Label();
            this.lblMeterRight = new System.Windows.Forms.Label();
            this.picLevelRight = new System.Windows.Forms.PictureBox();
            this.picLevelLeft = new System.Windows.Forms.PictureBox();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アクティブキューAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バーチャルパッドVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.キーボード表示KToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ツールCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Windows音量ミキサーVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.キューNoふり直しToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgMidiConStatus = new System.Windows.Forms.PictureBox();
            this.lblMidiConStatus = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueSheet)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.tlpDetail.SuspendLayout();
            this.tabDetail.SuspendLayout();
            this.pageDetail.SuspendLayout();
            this.pageTrigger.SuspendLayout();
            this.grpFadeOut.SuspendLayout();
            this.grpFadeIn.SuspendLayout();
            this.grpPause.SuspendLayout();
            this.grpPlay.SuspendLayout();
            this.pagePlayCond.SuspendLayout();
            this.pnlMasterVolume.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnlLevelMeter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLevelRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevelLeft)).BeginInit();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMidiConStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Location = new System.Drawing.Point(12, 71);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.cmdDown);
            this.splitContainer.Panel1.Controls.Add(this.cmdUp);
            this.splitContainer.Panel1.Controls.Add(this.cmdRemove);
            this.splitContainer.Panel1.Controls.Add(this.cmdAdd);
            this.splitContainer.Panel1.Controls.Add(this.dgvQueSheet);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tlpDetail);
            this.splitContainer.Panel2MinSize = 260;
            this.splitContainer.Size = new System.Drawing.Size(763, 505);
            this.splitContainer.SplitterDistance = 217;
            this.splitContainer.TabIndex = 1;
            // 
            // cmdDown
            // 
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmdDown.Location = new System.Drawing.Point(738, 196);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(16, 16);
            this.cmdDown.TabIndex = 4;
            this.cmdDown.Text = "▼";
            this.toolTip.SetToolTip(this.cmdDown, "選択されているキューの順序を1つ下のキューと入れ替えます");
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdUp
            // 
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmdUp.Location = new System.Drawing.Point(738, 181);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(16, 16);
            this.cmdUp.TabIndex = 3;
            this.cmdUp.Text = "▲";
            this.toolTip.SetToolTip(this.cmdUp, "選択されているキューの順序を1つ上のキューと入れ替えます");
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRemove.Location = new System.Drawing.Point(81, 186);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(67, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "削除";
            this.toolTip.SetToolTip(this.cmdRemove, "選択しているキューを削除します");
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAdd.Location = new System.Drawing.Point(8, 186);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(67, 23);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "追加";
            this.toolTip.SetToolTip(this.cmdAdd, "新しいキューを追加します");
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // dgvQueSheet
            // 
            this.dgvQueSheet.AllowDrop = true;
            this.dgvQueSheet.AllowUserToAddRows = false;
            this.dgvQueSheet.AllowUserToDeleteRows = false;
            this.dgvQueSheet.AllowUserToResizeRows = false;
            this.dgvQueSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvQueSheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQueSheet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colQueID,
            this.colStatusImage,
            this.colQueNo,
            this.colTitle,
            this.colTrigger,
            this.colProgress,
            this.colVolume,
            this.colPan});
            this.dgvQueSheet.ContextMenuStrip = this.contextMenuStrip;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvQueSheet.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvQueSheet.Location = new System.Drawing.Point(0, -2);
            this.dgvQueSheet.MultiSelect = false;
            this.dgvQueSheet.Name = "dgvQueSheet";
            this.dgvQueSheet.ReadOnly = true;
            this.dgvQueSheet.RowHeadersVisible = false;
            this.dgvQueSheet.RowTemplate.Height = 21;
            this.dgvQueSheet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQueSheet.Size = new System.Drawing.Size(759, 182);
            this.dgvQueSheet.TabIndex = 0;
            this.dgvQueSheet.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQueSheet_CellDoubleClick);
            this.dgvQueSheet.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQueSheet_CellMouseDown);
            this.dgvQueSheet.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQueSheet_CellMouseMove);
            this.dgvQueSheet.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQueSheet_CellMouseUp);
            this.dgvQueSheet.CurrentCellChanged += new System.EventHandler(this.dgvQueSheet_CurrentCellChanged);
            this.dgvQueSheet.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvQueSheet_RowPostPaint);
            this.dgvQueSheet.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvQueSheet_DragDrop);
            this.dgvQueSheet.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvQueSheet_DragEnter);
            this.dgvQueSheet.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvQueSheet_DragOver);
            this.dgvQueSheet.DragLeave += new System.EventHandler(this.dgvQueSheet_DragLeave);
            // 
            // colQueID
            // 
            this.colQueID.HeaderText = "ID";
            this.colQueID.Name = "colQueID";
            this.colQueID.ReadOnly = true;
            this.colQueID.Visible = false;
            // 
            // colStatusImage
            // 
            this.colStatusImage.HeaderText = "";
            this.colStatusImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colStatusImage.Name = "colStatusImage";
            this.colStatusImage.ReadOnly = true;
            this.colStatusImage.Width = 50;
            // 
            // colQueNo
            // 
            this.colQueNo.HeaderText = "No.";
            this.colQueNo.Name = "colQueNo";
            this.colQueNo.ReadOnly = true;
            this.colQueNo.Width = 50;
            // 
            // colTitle
            // 
            this.colTitle.HeaderText = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.Width = 200;
            // 
            // colTrigger
            // 
            this.colTrigger.HeaderText = "Trigger";
            this.colTrigger.Name = "colTrigger";
            this.colTrigger.ReadOnly = true;
            // 
            // colProgress
            // 
            this.colProgress.HeaderText = "Progress";
            this.colProgress.MinimumWidth = 110;
            this.colProgress.Name = "colProgress";
            this.colProgress.ReadOnly = true;
            this.colProgress.Width = 140;
            // 
            // colVolume
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colVolume.DefaultCellStyle = dataGridViewCellStyle2;
            this.colVolume.HeaderText = "Volume";
            this.colVolume.Name = "colVolume";
            this.colVolume.ReadOnly = true;
            this.colVolume.Width = 60;
            // 
            // colPan
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPan.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPan.HeaderText = "Pan";
            this.colPan.Name = "colPan";
            this.colPan.ReadOnly = true;
            this.colPan.Width = 60;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.波形編集ツールWToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(165, 26);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // 波形編集ツールWToolStripMenuItem
            // 
            this.波形編集ツールWToolStripMenuItem.Name = "波形編集ツールWToolStripMenuItem";
            this.波形編集ツールWToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.波形編集ツールWToolStripMenuItem.Text = "波形編集ツール(&W)";
            this.波形編集ツールWToolStripMenuItem.Click += new System.EventHandler(this.波形編集ツールWToolStripMenuItem_Click);
            // 
            // tlpDetail
            // 
            this.tlpDetail.ColumnCount = 2;
            this.tlpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tlpDetail.Controls.Add(this.tabDetail, 0, 0);
            this.tlpDetail.Controls.Add(this.pnlMasterVolume, 1, 0);
            this.tlpDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetail.Location = new System.Drawing.Point(0, 0);
            this.tlpDetail.Name = "tlpDetail";
            this.tlpDetail.RowCount = 1;
            this.tlpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetail.Size = new System.Drawing.Size(759, 280);
            this.tlpDetail.TabIndex = 0;
            // 
            // tabDetail
            // 
            this.tabDetail.Controls.Add(this.pageDetail);
            this.tabDetail.Controls.Add(this.pageTrigger);
            this.tabDetail.Controls.Add(this.pagePlayCond);
            this.tabDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetail.Location = new System.Drawing.Point(3, 3);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.SelectedIndex = 0;
            this.tabDetail.Size = new System.Drawing.Size(665, 274);
            this.tabDetail.TabIndex = 1;
            // 
            // pageDetail
            // 
            this.pageDetail.Controls.Add(this.tpkLength);
            this.pageDetail.Controls.Add(this.lblLength);
            this.pageDetail.Controls.Add(this.cmdRefFile);
            this.pageDetail.Controls.Add(this.txtFileName);
            this.pageDetail.Controls.Add(this.txtTitle);
            this.pageDetail.Controls.Add(this.txtQueNo);
            this.pageDetail.Controls.Add(this.lblFileName);
            this.pageDetail.Controls.Add(this.lblTitle);
            this.pageDetail.Controls.Add(this.lblQueNo);
            this.pageDetail.Location = new System.Drawing.Point(4, 22);
            this.pageDetail.Name = "pageDetail";
            this.pageDetail.Padding = new System.Windows.Forms.Padding(3);
            this.pageDetail.Size = new System.Drawing.Size(657, 248);
            this.pageDetail.TabIndex = 0;
            this.pageDetail.Text = "詳細";
            this.pageDetail.UseVisualStyleBackColor = true;
            // 
            // tpkLength
            // 
            this.tpkLength.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpkLength.Location = new System.Drawing.Point(77, 93);
            this.tpkLength.Margin = new System.Windows.Forms.Padding(4);
            this.tpkLength.Name = "tpkLength";
            this.tpkLength.ReadOnly = true;
            this.tpkLength.Size = new System.Drawing.Size(126, 24);
            this.tpkLength.TabIndex = 33;
            this.toolTip.SetToolTip(this.tpkLength, "音声ファイルの長さです");
            this.tpkLength.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(42, 100);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(25, 12);
            this.lblLength.TabIndex = 7;
            this.lblLength.Text = "長さ";
            // 
            // cmdRefFile
            // 
            this.cmdRefFile.Location = new System.Drawing.Point(483, 64);
            this.cmdRefFile.Name = "cmdRefFile";
            this.cmdRefFile.Size = new System.Drawing.Size(38, 19);
            this.cmdRefFile.TabIndex = 6;
            this.cmdRefFile.Text = "...";
            this.toolTip.SetToolTip(this.cmdRefFile, "音声ファイルの位置を指定します");
            this.cmdRefFile.UseVisualStyleBackColor = true;
            this.cmdRefFile.Click += new System.EventHandler(this.cmdRefFile_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(77, 64);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(397, 19);
            this.txtFileName.TabIndex = 5;
            this.toolTip.SetToolTip(this.txtFileName, "このキューの音声ファイルです");
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(77, 39);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(267, 19);
            this.txtTitle.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtTitle, "このキューのタイトルです");
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // txtQueNo
            // 
            this.txtQueNo.Location = new System.Drawing.Point(77, 14);
            this.txtQueNo.MaxLength = 5;
            this.txtQueNo.Name = "txtQueNo";
            this.txtQueNo.Size = new System.Drawing.Size(36, 19);
            this.txtQueNo.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtQueNo, "任意に使用できる番号です");
            this.txtQueNo.TextChanged += new System.EventHandler(this.txtQueNo_TextChanged);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(16, 67);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(51, 12);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "ファイル名";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(27, 42);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(40, 12);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "タイトル";
            // 
            // lblQueNo
            // 
            this.lblQueNo.AutoSize = true;
            this.lblQueNo.Location = new System.Drawing.Point(20, 17);
            this.lblQueNo.Name = "lblQueNo";
            this.lblQueNo.Size = new System.Drawing.Size(47, 12);
            this.lblQueNo.TabIndex = 0;
            this.lblQueNo.Text = "キューNo";
            // 
            // pageTrigger
            // 
            this.pageTrigger.Controls.Add(this.grpFadeOut);
            this.pageTrigger.Controls.Add(this.grpFadeIn);
            this.pageTrigger.Controls.Add(this.grpPause);
            this.pageTrigger.Controls.Add(this.grpPlay);
            this.pageTrigger.Location = new System.Drawing.Point(4, 22);
            this.pageTrigger.Name = "pageTrigger";
            this.pageTrigger.Padding = new System.Windows.Forms.Padding(3);
            this.pageTrigger.Size = new System.Drawing.Size(657, 248);
            this.pageTrigger.TabIndex = 1;
            this.pageTrigger.Text = "トリガー";
            this.pageTrigger.UseVisualStyleBackColor = true;
            // 
            // grpFadeOut
            // 
            this.grpFadeOut.Controls.Add(this.cmdClearPadFadeOut);
            this.grpFadeOut.Controls.Add(this.txtPadFadeOut);
            this.grpFadeOut.Controls.Add(this.lblPadFadeOut);
            this.grpFadeOut.Controls.Add(this.txtFadeOutTime);
            this.grpFadeOut.Controls.Add(this.label18);
            this.grpFadeOut.Controls.Add(this.label19);
            this.grpFadeOut.Controls.Add(this.cmdClearKeyFadeOut);
            this.grpFadeOut.Controls.Add(this.txtKeyFadeOut);
            this.grpFadeOut.Controls.Add(this.lblNoteNameFadeOut);
            this.grpFadeOut.Controls.Add(this.cmdClearMidiFadeOut);
            this.grpFadeOut.Controls.Add(this.txtMidiFadeOut);
            this.grpFadeOut.Controls.Add(this.label21);
            this.grpFadeOut.Controls.Add(this.label22);
            this.grpFadeOut.Location = new System.Drawing.Point(253, 130);
            this.grpFadeOut.Name = "grpFadeOut";
            this.grpFadeOut.Size = new System.Drawing.Size(216, 112);
            this.grpFadeOut.TabIndex = 35;
            this.grpFadeOut.TabStop = false;
            this.grpFadeOut.Text = "フェードアウト(FO)";
            this.toolTip.SetToolTip(this.grpFadeOut, "フェードアウトのトリガーを設定します");
            // 
            // cmdClearPadFadeOut
            // 
            this.cmdClearPadFadeOut.Location = new System.Drawing.Point(166, 61);
            this.cmdClearPadFadeOut.Name = "cmdClearPadFadeOut";
            this.cmdClearPadFadeOut.Size = new System.Drawing.Size(40, 19);
            this.cmdClearPadFadeOut.TabIndex = 51;
            this.cmdClearPadFadeOut.TabStop = false;
            this.cmdClearPadFadeOut.Text = "クリア";
            this.cmdClearPadFadeOut.UseVisualStyleBackColor = true;
            this.cmdClearPadFadeOut.Click += new System.EventHandler(this.cmdClearPadClick);
            // 
            // txtPadFadeOut
            // 
            this.txtPadFadeOut.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtPadFadeOut.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPadFadeOut.Location = new System.Drawing.Point(71, 61);
            this.txtPadFadeOut.Name = "txtPadFadeOut";
            this.txtPadFadeOut.ReadOnly = true;
            this.txtPadFadeOut.Size = new System.Drawing.Size(42, 19);
            this.txtPadFadeOut.TabIndex = 50;
            this.txtPadFadeOut.TabStop = false;
            this.txtPadFadeOut.TextChanged += new System.EventHandler(this.txtPadFadeOut_TextChanged);
            this.txtPadFadeOut.Enter += new System.EventHandler(this.txtPad_Enter);
            this.txtPadFadeOut.Leave += new System.EventHandler(this.txtPad_Leave);
            // 
            // lblPadFadeOut
            // 
            this.lblPadFadeOut.AutoSize = true;
            this.lblPadFadeOut.Location = new System.Drawing.Point(4, 64);
            this.lblPadFadeOut.Name = "lblPadFadeOut";
            this.lblPadFadeOut.Size = new System.Drawing.Size(62, 12);
            this.lblPadFadeOut.TabIndex = 49;
            this.lblPadFadeOut.Text = "Virtual Pad";
            // 
            // txtFadeOutTime
            // 
            this.txtFadeOutTime.BackColor = System.Drawing.Color.White;
            this.txtFadeOutTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFadeOutTime.Location = new System.Drawing.Point(71, 86);
            this.txtFadeOutTime.Name = "txtFadeOutTime";
            this.txtFadeOutTime.Size = new System.Drawing.Size(46, 19);
            this.txtFadeOutTime.TabIndex = 43;
            this.txtFadeOutTime.TabStop = false;
            this.txtFadeOutTime.TextChanged += new System.EventHandler(this.txtFadeOutTime_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(116, 89);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 12);
            this.label18.TabIndex = 45;
            this.label18.Text = "msec";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 89);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(55, 12);
            this.label19.TabIndex = 44;
            this.label19.Text = "FadeTime";
            // 
            // cmdClearKeyFadeOut
            // 
            this.cmdClearKeyFadeOut.Location = new System.Drawing.Point(167, 14);
            this.cmdClearKeyFadeOut.Name = "cmdClearKeyFadeOut";
            this.cmdClearKeyFadeOut.Size = new System.Drawing.Size(40, 19);
            this.cmdClearKeyFadeOut.TabIndex = 42;
            this.cmdClearKeyFadeOut.TabStop = false;
            this.cmdClearKeyFadeOut.Text = "クリア";
            this.cmdClearKeyFadeOut.UseVisualStyleBackColor = true;
            this.cmdClearKeyFadeOut.Click += new System.EventHandler(this.cmdClearTriggerKey_Click);
            // 
            // txtKeyFadeOut
            // 
            this.txtKeyFadeOut.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtKeyFadeOut.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtKeyFadeOut.Location = new System.Drawing.Point(71, 14);
            this.txtKeyFadeOut.Name = "txtKeyFadeOut";
            this.txtKeyFadeOut.ReadOnly = true;
            this.txtKeyFadeOut.Size = new System.Drawing.Size(42, 19);
            this.txtKeyFadeOut.TabIndex = 41;
            this.txtKeyFadeOut.TabStop = false;
            this.txtKeyFadeOut.TextChanged += new System.EventHandler(this.txtKeyFadeOut_TextChanged);
            this.txtKeyFadeOut.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKeyFadeOut.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // lblNoteNameFadeOut
            // 
            this.lblNoteNameFadeOut.AutoSize = true;
            this.lblNoteNameFadeOut.Location = new System.Drawing.Point(121, 42);
            this.lblNoteNameFadeOut.Name = "lblNoteNameFadeOut";
            this.lblNoteNameFadeOut.Size = new System.Drawing.Size(0, 12);
            this.lblNoteNameFadeOut.TabIndex = 40;
            // 
            // cmdClearMidiFadeOut
            // 
            this.cmdClearMidiFadeOut.Location = new System.Drawing.Point(167, 39);
            this.cmdClearMidiFadeOut.Name = "cmdClearMidiFadeOut";
            this.cmdClearMidiFadeOut.Size = new System.Drawing.Size(40, 19);
            this.cmdClearMidiFadeOut.TabIndex = 39;
            this.cmdClearMidiFadeOut.TabStop = false;
            this.cmdClearMidiFadeOut.Text = "クリア";
            this.cmdClearMidiFadeOut.UseVisualStyleBackColor = true;
            this.cmdClearMidiFadeOut.Click += new System.EventHandler(this.cmdClearMidiClick);
            // 
            // txtMidiFadeOut
            // 
            this.txtMidiFadeOut.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtMidiFadeOut.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMidiFadeOut.Location = new System.Drawing.Point(71, 39);
            this.txtMidiFadeOut.Name = "txtMidiFadeOut";
            this.txtMidiFadeOut.ReadOnly = true;
            this.txtMidiFadeOut.Size = new System.Drawing.Size(42, 19);
            this.txtMidiFadeOut.TabIndex = 38;
            this.txtMidiFadeOut.TabStop = false;
            this.txtMidiFadeOut.TextChanged += new System.EventHandler(this.txtMidiFadeOut_TextChanged);
            this.txtMidiFadeOut.Enter += new System.EventHandler(this.txtMidi_Enter);
            this.txtMidiFadeOut.Leave += new System.EventHandler(this.txtMidi_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 42);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(56, 12);
            this.label21.TabIndex = 37;
            this.label21.Text = "MIDI Note";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 17);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 12);
            this.label22.TabIndex = 27;
            this.label22.Text = "Keyboard";
            // 
            // grpFadeIn
            // 
            this.grpFadeIn.Controls.Add(this.cmdClearPadFadeIn);
            this.grpFadeIn.Controls.Add(this.txtPadFadeIn);
            this.grpFadeIn.Controls.Add(this.lblPadFadeIn);
            this.grpFadeIn.Controls.Add(this.txtFadeInTime);
            this.grpFadeIn.Controls.Add(this.label17);
            this.grpFadeIn.Controls.Add(this.label16);
            this.grpFadeIn.Controls.Add(this.cmdClearKeyFadeIn);
            this.grpFadeIn.Controls.Add(this.txtKeyFadeIn);
            this.grpFadeIn.Controls.Add(this.lblNoteNameFadeIn);
            this.grpFadeIn.Controls.Add(this.cmdClearMidiFadeIn);
            this.grpFadeIn.Controls.Add(this.txtMidiFadeIn);
            this.grpFadeIn.Controls.Add(this.label14);
            this.grpFadeIn.Controls.Add(this.label15);
            this.grpFadeIn.Location = new System.Drawing.Point(253, 6);
            this.grpFadeIn.Name = "grpFadeIn";
            this.grpFadeIn.Size = new System.Drawing.Size(216, 118);
            this.grpFadeIn.TabIndex = 34;
            this.grpFadeIn.TabStop = false;
            this.grpFadeIn.Text = "フェードイン(FI)";
            this.toolTip.SetToolTip(this.grpFadeIn, "フェードインのトリガーを設定します");
            // 
            // cmdClearPadFadeIn
            // 
            this.cmdClearPadFadeIn.Location = new System.Drawing.Point(166, 64);
            this.cmdClearPadFadeIn.Name = "cmdClearPadFadeIn";
            this.cmdClearPadFadeIn.Size = new System.Drawing.Size(40, 19);
            this.cmdClearPadFadeIn.TabIndex = 48;
            this.cmdClearPadFadeIn.TabStop = false;
            this.cmdClearPadFadeIn.Text = "クリア";
            this.cmdClearPadFadeIn.UseVisualStyleBackColor = true;
            this.cmdClearPadFadeIn.Click += new System.EventHandler(this.cmdClearPadClick);
            // 
            // txtPadFadeIn
            // 
            this.txtPadFadeIn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtPadFadeIn.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPadFadeIn.Location = new System.Drawing.Point(71, 64);
            this.txtPadFadeIn.Name = "txtPadFadeIn";
            this.txtPadFadeIn.ReadOnly = true;
            this.txtPadFadeIn.Size = new System.Drawing.Size(42, 19);
            this.txtPadFadeIn.TabIndex = 47;
            this.txtPadFadeIn.TabStop = false;
            this.txtPadFadeIn.TextChanged += new System.EventHandler(this.txtPadFadeIn_TextChanged);
            this.txtPadFadeIn.Enter += new System.EventHandler(this.txtPad_Enter);
            this.txtPadFadeIn.Leave += new System.EventHandler(this.txtPad_Leave);
            // 
            // lblPadFadeIn
            // 
            this.lblPadFadeIn.AutoSize = true;
            this.lblPadFadeIn.Location = new System.Drawing.Point(4, 67);
            this.lblPadFadeIn.Name = "lblPadFadeIn";
            this.lblPadFadeIn.Size = new System.Drawing.Size(62, 12);
            this.lblPadFadeIn.TabIndex = 46;
            this.lblPadFadeIn.Text = "Virtual Pad";
            // 
            // txtFadeInTime
            // 
            this.txtFadeInTime.BackColor = System.Drawing.Color.White;
            this.txtFadeInTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtFadeInTime.Location = new System.Drawing.Point(71, 89);
            this.txtFadeInTime.Name = "txtFadeInTime";
            this.txtFadeInTime.Size = new System.Drawing.Size(46, 19);
            this.txtFadeInTime.TabIndex = 43;
            this.txtFadeInTime.TabStop = false;
            this.txtFadeInTime.TextChanged += new System.EventHandler(this.txtFadeInTime_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(116, 92);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 12);
            this.label17.TabIndex = 45;
            this.label17.Text = "msec";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 92);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 12);
            this.label16.TabIndex = 44;
            this.label16.Text = "FadeTime";
            // 
            // cmdClearKeyFadeIn
            // 
            this.cmdClearKeyFadeIn.Location = new System.Drawing.Point(167, 14);
            this.cmdClearKeyFadeIn.Name = "cmdClearKeyFadeIn";
            this.cmdClearKeyFadeIn.Size = new System.Drawing.Size(40, 19);
            this.cmdClearKeyFadeIn.TabIndex = 42;
            this.cmdClearKeyFadeIn.TabStop = false;
            this.cmdClearKeyFadeIn.Text = "クリア";
            this.cmdClearKeyFadeIn.UseVisualStyleBackColor = true;
            this.cmdClearKeyFadeIn.Click += new System.EventHandler(this.cmdClearTriggerKey_Click);
            // 
            // txtKeyFadeIn
            // 
            this.txtKeyFadeIn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtKeyFadeIn.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtKeyFadeIn.Location = new System.Drawing.Point(71, 14);
            this.txtKeyFadeIn.Name = "txtKeyFadeIn";
            this.txtKeyFadeIn.ReadOnly = true;
            this.txtKeyFadeIn.Size = new System.Drawing.Size(42, 19);
            this.txtKeyFadeIn.TabIndex = 41;
            this.txtKeyFadeIn.TabStop = false;
            this.txtKeyFadeIn.TextChanged += new System.EventHandler(this.txtKeyFadeIn_TextChanged);
            this.txtKeyFadeIn.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKeyFadeIn.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // lblNoteNameFadeIn
            // 
            this.lblNoteNameFadeIn.AutoSize = true;
            this.lblNoteNameFadeIn.Location = new System.Drawing.Point(121, 42);
            this.lblNoteNameFadeIn.Name = "lblNoteNameFadeIn";
            this.lblNoteNameFadeIn.Size = new System.Drawing.Size(0, 12);
            this.lblNoteNameFadeIn.TabIndex = 40;
            // 
            // cmdClearMidiFadeIn
            // 
            this.cmdClearMidiFadeIn.Location = new System.Drawing.Point(167, 39);
            this.cmdClearMidiFadeIn.Name = "cmdClearMidiFadeIn";
            this.cmdClearMidiFadeIn.Size = new System.Drawing.Size(40, 19);
            this.cmdClearMidiFadeIn.TabIndex = 39;
            this.cmdClearMidiFadeIn.TabStop = false;
            this.cmdClearMidiFadeIn.Text = "クリア";
            this.cmdClearMidiFadeIn.UseVisualStyleBackColor = true;
            this.cmdClearMidiFadeIn.Click += new System.EventHandler(this.cmdClearMidiClick);
            // 
            // txtMidiFadeIn
            // 
            this.txtMidiFadeIn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtMidiFadeIn.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMidiFadeIn.Location = new System.Drawing.Point(71, 39);
            this.txtMidiFadeIn.Name = "txtMidiFadeIn";
            this.txtMidiFadeIn.ReadOnly = true;
            this.txtMidiFadeIn.Size = new System.Drawing.Size(42, 19);
            this.txtMidiFadeIn.TabIndex = 38;
            this.txtMidiFadeIn.TabStop = false;
            this.txtMidiFadeIn.TextChanged += new System.EventHandler(this.txtMidiFadeIn_TextChanged);
            this.txtMidiFadeIn.Enter += new System.EventHandler(this.txtMidi_Enter);
            this.txtMidiFadeIn.Leave += new System.EventHandler(this.txtMidi_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 12);
            this.label14.TabIndex = 37;
            this.label14.Text = "MIDI Note";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "Keyboard";
            // 
            // grpPause
            // 
            this.grpPause.Controls.Add(this.cmdClearPadPause);
            this.grpPause.Controls.Add(this.txtPadPause);
            this.grpPause.Controls.Add(this.lblPadPause);
            this.grpPause.Controls.Add(this.lblNoteNamePause);
            this.grpPause.Controls.Add(this.cmdClearMidiPause);
            this.grpPause.Controls.Add(this.txtMidiPause);
            this.grpPause.Controls.Add(this.label11);
            this.grpPause.Controls.Add(this.cmdClearKeyPause);
            this.grpPause.Controls.Add(this.txtKeyPause);
            this.grpPause.Controls.Add(this.label12);
            this.grpPause.Location = new System.Drawing.Point(17, 109);
            this.grpPause.Name = "grpPause";
            this.grpPause.Size = new System.Drawing.Size(216, 92);
            this.grpPause.TabIndex = 33;
            this.grpPause.TabStop = false;
            this.grpPause.Text = "一時停止/再生(PS)";
            this.toolTip.SetToolTip(this.grpPause, "一時停止/再生のトリガーを設定します");
            // 
            // cmdClearPadPause
            // 
            this.cmdClearPadPause.Location = new System.Drawing.Point(166, 64);
            this.cmdClearPadPause.Name = "cmdClearPadPause";
            this.cmdClearPadPause.Size = new System.Drawing.Size(40, 19);
            this.cmdClearPadPause.TabIndex = 43;
            this.cmdClearPadPause.TabStop = false;
            this.cmdClearPadPause.Text = "クリア";
            this.cmdClearPadPause.UseVisualStyleBackColor = true;
            this.cmdClearPadPause.Click += new System.EventHandler(this.cmdClearPadClick);
            // 
            // txtPadPause
            // 
            this.txtPadPause.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtPadPause.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPadPause.Location = new System.Drawing.Point(71, 64);
            this.txtPadPause.Name = "txtPadPause";
            this.txtPadPause.ReadOnly = true;
            this.txtPadPause.Size = new System.Drawing.Size(42, 19);
            this.txtPadPause.TabIndex = 42;
            this.txtPadPause.TabStop = false;
            this.txtPadPause.TextChanged += new System.EventHandler(this.txtPadPause_TextChanged);
            this.txtPadPause.Enter += new System.EventHandler(this.txtPad_Enter);
            this.txtPadPause.Leave += new System.EventHandler(this.txtPad_Leave);
            // 
            // lblPadPause
            // 
            this.lblPadPause.AutoSize = true;
            this.lblPadPause.Location = new System.Drawing.Point(4, 67);
            this.lblPadPause.Name = "lblPadPause";
            this.lblPadPause.Size = new System.Drawing.Size(62, 12);
            this.lblPadPause.TabIndex = 41;
            this.lblPadPause.Text = "Virtual Pad";
            // 
            // lblNoteNamePause
            // 
            this.lblNoteNamePause.AutoSize = true;
            this.lblNoteNamePause.Location = new System.Drawing.Point(121, 42);
            this.lblNoteNamePause.Name = "lblNoteNamePause";
            this.lblNoteNamePause.Size = new System.Drawing.Size(0, 12);
            this.lblNoteNamePause.TabIndex = 40;
            // 
            // cmdClearMidiPause
            // 
            this.cmdClearMidiPause.Location = new System.Drawing.Point(167, 39);
            this.cmdClearMidiPause.Name = "cmdClearMidiPause";
            this.cmdClearMidiPause.Size = new System.Drawing.Size(40, 19);
            this.cmdClearMidiPause.TabIndex = 39;
            this.cmdClearMidiPause.TabStop = false;
            this.cmdClearMidiPause.Text = "クリア";
            this.cmdClearMidiPause.UseVisualStyleBackColor = true;
            this.cmdClearMidiPause.Click += new System.EventHandler(this.cmdClearMidiClick);
            // 
            // txtMidiPause
            // 
            this.txtMidiPause.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtMidiPause.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMidiPause.Location = new System.Drawing.Point(71, 39);
            this.txtMidiPause.Name = "txtMidiPause";
            this.txtMidiPause.ReadOnly = true;
            this.txtMidiPause.Size = new System.Drawing.Size(42, 19);
            this.txtMidiPause.TabIndex = 38;
            this.txtMidiPause.TabStop = false;
            this.txtMidiPause.TextChanged += new System.EventHandler(this.txtMidiPause_TextChanged);
            this.txtMidiPause.Enter += new System.EventHandler(this.txtMidi_Enter);
            this.txtMidiPause.Leave += new System.EventHandler(this.txtMidi_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "MIDI Note";
            // 
            // cmdClearKeyPause
            // 
            this.cmdClearKeyPause.Location = new System.Drawing.Point(166, 14);
            this.cmdClearKeyPause.Name = "cmdClearKeyPause";
            this.cmdClearKeyPause.Size = new System.Drawing.Size(40, 19);
            this.cmdClearKeyPause.TabIndex = 29;
            this.cmdClearKeyPause.TabStop = false;
            this.cmdClearKeyPause.Text = "クリア";
            this.cmdClearKeyPause.UseVisualStyleBackColor = true;
            this.cmdClearKeyPause.Click += new System.EventHandler(this.cmdClearTriggerKey_Click);
            // 
            // txtKeyPause
            // 
            this.txtKeyPause.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtKeyPause.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtKeyPause.Location = new System.Drawing.Point(71, 14);
            this.txtKeyPause.Name = "txtKeyPause";
            this.txtKeyPause.ReadOnly = true;
            this.txtKeyPause.Size = new System.Drawing.Size(42, 19);
            this.txtKeyPause.TabIndex = 28;
            this.txtKeyPause.TabStop = false;
            this.txtKeyPause.TextChanged += new System.EventHandler(this.txtKeyPause_TextChanged);
            this.txtKeyPause.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKeyPause.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 12);
            this.label12.TabIndex = 27;
            this.label12.Text = "Keyboard";
            // 
            // grpPlay
            // 
            this.grpPlay.Controls.Add(this.cmdClearPadPlay);
            this.grpPlay.Controls.Add(this.txtPadPlay);
            this.grpPlay.Controls.Add(this.lblPadPlay);
            this.grpPlay.Controls.Add(this.lblNoteNamePlay);
            this.grpPlay.Controls.Add(this.cmdClearMidiPlay);
            this.grpPlay.Controls.Add(this.txtMidiPlay);
            this.grpPlay.Controls.Add(this.lblMidiPlay);
            this.grpPlay.Controls.Add(this.cmdClearKeyPlay);
            this.grpPlay.Controls.Add(this.txtKeyPlay);
            this.grpPlay.Controls.Add(this.lblKeyPlay);
            this.grpPlay.Location = new System.Drawing.Point(17, 6);
            this.grpPlay.Name = "grpPlay";
            this.grpPlay.Size = new System.Drawing.Size(216, 92);
            this.grpPlay.TabIndex = 31;
            this.grpPlay.TabStop = false;
            this.grpPlay.Text = "再生/停止(SS)";
            this.toolTip.SetToolTip(this.grpPlay, "再生/停止のトリガーを設定します");
            // 
            // cmdClearPadPlay
            // 
            this.cmdClearPadPlay.Location = new System.Drawing.Point(166, 64);
            this.cmdClearPadPlay.Name = "cmdClearPadPlay";
            this.cmdClearPadPlay.Size = new System.Drawing.Size(40, 19);
            this.cmdClearPadPlay.TabIndex = 39;
            this.cmdClearPadPlay.TabStop = false;
            this.cmdClearPadPlay.Text = "クリア";
            this.cmdClearPadPlay.UseVisualStyleBackColor = true;
            this.cmdClearPadPlay.Click += new System.EventHandler(this.cmdClearPadClick);
            // 
            // txtPadPlay
            // 
            this.txtPadPlay.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtPadPlay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPadPlay.Location = new System.Drawing.Point(71, 64);
            this.txtPadPlay.Name = "txtPadPlay";
            this.txtPadPlay.ReadOnly = true;
            this.txtPadPlay.Size = new System.Drawing.Size(42, 19);
            this.txtPadPlay.TabIndex = 38;
            this.txtPadPlay.TabStop = false;
            this.txtPadPlay.TextChanged += new System.EventHandler(this.txtPadPlay_TextChanged);
            this.txtPadPlay.Enter += new System.EventHandler(this.txtPad_Enter);
            this.txtPadPlay.Leave += new System.EventHandler(this.txtPad_Leave);
            // 
            // lblPadPlay
            // 
            this.lblPadPlay.AutoSize = true;
            this.lblPadPlay.Location = new System.Drawing.Point(4, 67);
            this.lblPadPlay.Name = "lblPadPlay";
            this.lblPadPlay.Size = new System.Drawing.Size(62, 12);
            this.lblPadPlay.TabIndex = 37;
            this.lblPadPlay.Text = "Virtual Pad";
            // 
            // lblNoteNamePlay
            // 
            this.lblNoteNamePlay.AutoSize = true;
            this.lblNoteNamePlay.Location = new System.Drawing.Point(121, 42);
            this.lblNoteNamePlay.Name = "lblNoteNamePlay";
            this.lblNoteNamePlay.Size = new System.Drawing.Size(0, 12);
            this.lblNoteNamePlay.TabIndex = 35;
            // 
            // cmdClearMidiPlay
            // 
            this.cmdClearMidiPlay.Location = new System.Drawing.Point(167, 39);
            this.cmdClearMidiPlay.Name = "cmdClearMidiPlay";
            this.cmdClearMidiPlay.Size = new System.Drawing.Size(40, 19);
            this.cmdClearMidiPlay.TabIndex = 36;
            this.cmdClearMidiPlay.TabStop = false;
            this.cmdClearMidiPlay.Text = "クリア";
            this.cmdClearMidiPlay.UseVisualStyleBackColor = true;
            this.cmdClearMidiPlay.Click += new System.EventHandler(this.cmdClearMidiClick);
            // 
            // txtMidiPlay
            // 
            this.txtMidiPlay.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtMidiPlay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMidiPlay.Location = new System.Drawing.Point(71, 39);
            this.txtMidiPlay.Name = "txtMidiPlay";
            this.txtMidiPlay.ReadOnly = true;
            this.txtMidiPlay.Size = new System.Drawing.Size(42, 19);
            this.txtMidiPlay.TabIndex = 35;
            this.txtMidiPlay.TabStop = false;
            this.txtMidiPlay.TextChanged += new System.EventHandler(this.txtMidiPlay_TextChanged);
            this.txtMidiPlay.Enter += new System.EventHandler(this.txtMidi_Enter);
            this.txtMidiPlay.Leave += new System.EventHandler(this.txtMidi_Leave);
            // 
            // lblMidiPlay
            // 
            this.lblMidiPlay.AutoSize = true;
            this.lblMidiPlay.Location = new System.Drawing.Point(10, 42);
            this.lblMidiPlay.Name = "lblMidiPlay";
            this.lblMidiPlay.Size = new System.Drawing.Size(56, 12);
            this.lblMidiPlay.TabIndex = 34;
            this.lblMidiPlay.Text = "MIDI Note";
            // 
            // cmdClearKeyPlay
            // 
            this.cmdClearKeyPlay.Location = new System.Drawing.Point(166, 14);
            this.cmdClearKeyPlay.Name = "cmdClearKeyPlay";
            this.cmdClearKeyPlay.Size = new System.Drawing.Size(40, 19);
            this.cmdClearKeyPlay.TabIndex = 33;
            this.cmdClearKeyPlay.TabStop = false;
            this.cmdClearKeyPlay.Text = "クリア";
            this.cmdClearKeyPlay.UseVisualStyleBackColor = true;
            this.cmdClearKeyPlay.Click += new System.EventHandler(this.cmdClearTriggerKey_Click);
            // 
            // txtKeyPlay
            // 
            this.txtKeyPlay.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtKeyPlay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtKeyPlay.Location = new System.Drawing.Point(71, 14);
            this.txtKeyPlay.Name = "txtKeyPlay";
            this.txtKeyPlay.ReadOnly = true;
            this.txtKeyPlay.Size = new System.Drawing.Size(42, 19);
            this.txtKeyPlay.TabIndex = 32;
            this.txtKeyPlay.TabStop = false;
            this.txtKeyPlay.TextChanged += new System.EventHandler(this.txtKeyPlay_TextChanged);
            this.txtKeyPlay.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKeyPlay.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // lblKeyPlay
            // 
            this.lblKeyPlay.AutoSize = true;
            this.lblKeyPlay.Location = new System.Drawing.Point(14, 17);
            this.lblKeyPlay.Name = "lblKeyPlay";
            this.lblKeyPlay.Size = new System.Drawing.Size(52, 12);
            this.lblKeyPlay.TabIndex = 31;
            this.lblKeyPlay.Text = "Keyboard";
            // 
            // pagePlayCond
            // 
            this.pagePlayCond.Controls.Add(this.cmdWaveformPlayPos);
            this.pagePlayCond.Controls.Add(this.label7);
            this.pagePlayCond.Controls.Add(this.lblSkipOver);
            this.pagePlayCond.Controls.Add(this.lblDelayBy);
            this.pagePlayCond.Controls.Add(this.chkLoop);
            this.pagePlayCond.Controls.Add(this.label2);
            this.pagePlayCond.Controls.Add(this.label1);
            this.pagePlayCond.Controls.Add(this.trbVolume);
            this.pagePlayCond.Controls.Add(this.trbPan);
            this.pagePlayCond.Controls.Add(this.tpkEndPos);
            this.pagePlayCond.Controls.Add(this.tpkSkipOver);
            this.pagePlayCond.Controls.Add(this.tpkDelayBy);
            this.pagePlayCond.Location = new System.Drawing.Point(4, 22);
            this.pagePlayCond.Name = "pagePlayCond";
            this.pagePlayCond.Size = new System.Drawing.Size(657, 248);
            this.pagePlayCond.TabIndex = 2;
            this.pagePlayCond.Text = "再生";
            this.pagePlayCond.UseVisualStyleBackColor = true;
            // 
            // cmdWaveformPlayPos
            // 
            this.cmdWaveformPlayPos.Location = new System.Drawing.Point(356, 76);
            this.cmdWaveformPlayPos.Name = "cmdWaveformPlayPos";
            this.cmdWaveformPlayPos.Size = new System.Drawing.Size(104, 20);
            this.cmdWaveformPlayPos.TabIndex = 54;
            this.cmdWaveformPlayPos.TabStop = false;
            this.cmdWaveformPlayPos.Text = "波形で指定する";
            this.toolTip.SetToolTip(this.cmdWaveformPlayPos, "波形を見ながら再生位置を指定します");
            this.cmdWaveformPlayPos.UseVisualStyleBackColor = true;
            this.cmdWaveformPlayPos.Click += new System.EventHandler(this.cmdWaveformPlayPos_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(433, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 39;
            this.label7.Text = "～";
            // 
            // lblSkipOver
            // 
            this.lblSkipOver.AutoSize = true;
            this.lblSkipOver.Location = new System.Drawing.Point(297, 80);
            this.lblSkipOver.Name = "lblSkipOver";
            this.lblSkipOver.Size = new System.Drawing.Size(53, 12);
            this.lblSkipOver.TabIndex = 36;
            this.lblSkipOver.Text = "再生位置";
            // 
            // lblDelayBy
            // 
            this.lblDelayBy.AutoSize = true;
            this.lblDelayBy.Location = new System.Drawing.Point(297, 13);
            this.lblDelayBy.Name = "lblDelayBy";
            this.lblDelayBy.Size = new System.Drawing.Size(117, 12);
            this.lblDelayBy.TabIndex = 35;
            this.lblDelayBy.Text = "指定時間後に再生する";
            // 
            // chkLoop
            // 
            this.chkLoop.AutoSize = true;
            this.chkLoop.Location = new System.Drawing.Point(299, 160);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Size = new System.Drawing.Size(77, 16);
            this.chkLoop.TabIndex = 18;
            this.chkLoop.Text = "ループ再生";
            this.toolTip.SetToolTip(this.chkLoop, "チェックONにすることでループ再生します");
            this.chkLoop.UseVisualStyleBackColor = true;
            this.chkLoop.CheckedChanged += new System.EventHandler(this.chkLoop_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(176, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Pan";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Volume";
            this.toolTip.SetToolTip(this.label1, "このキューの再生ボリュームです\r\nダブルクリックで 0.0dbに設定されます");
            // 
            // trbVolume
            // 
            this.trbVolume.BackColor = System.Drawing.SystemColors.Control;
            this.trbVolume.Decivel = 0F;
            this.trbVolume.Location = new System.Drawing.Point(12, 30);
            this.trbVolume.Name = "trbVolume";
            this.trbVolume.Size = new System.Drawing.Size(68, 211);
            this.trbVolume.TabIndex = 41;
            this.trbVolume.Volume = 1F;
            this.trbVolume.ValueChanged += new System.EventHandler(this.trbVolume_ValueChanged);
            // 
            // trbPan
            // 
            this.trbPan.BackColor = System.Drawing.SystemColors.Control;
            this.trbPan.Location = new System.Drawing.Point(125, 30);
            this.trbPan.Name = "trbPan";
            this.trbPan.PanValue = 0F;
            this.trbPan.Size = new System.Drawing.Size(130, 89);
            this.trbPan.TabIndex = 40;
            this.toolTip.SetToolTip(this.trbPan, "このキューの左右バランスです\r\nダブルクリックで 中央(0)に設定されます");
            this.trbPan.ValueChanged += new System.EventHandler(this.trbPan_ValueChanged);
            // 
            // tpkEndPos
            // 
            this.tpkEndPos.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpkEndPos.Location = new System.Drawing.Point(455, 107);
            this.tpkEndPos.Margin = new System.Windows.Forms.Padding(4);
            this.tpkEndPos.Name = "tpkEndPos";
            this.tpkEndPos.ReadOnly = false;
            this.tpkEndPos.Size = new System.Drawing.Size(126, 24);
            this.tpkEndPos.TabIndex = 37;
            this.tpkEndPos.Value = System.TimeSpan.Parse("00:00:00");
            this.tpkEndPos.ValueChanged += new System.EventHandler(this.tpkEndPos_ValueChanged_1);
            // 
            // tpkSkipOver
            // 
            this.tpkSkipOver.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpkSkipOver.Location = new System.Drawing.Point(309, 107);
            this.tpkSkipOver.Margin = new System.Windows.Forms.Padding(4);
            this.tpkSkipOver.Name = "tpkSkipOver";
            this.tpkSkipOver.ReadOnly = false;
            this.tpkSkipOver.Size = new System.Drawing.Size(126, 24);
            this.tpkSkipOver.TabIndex = 32;
            this.tpkSkipOver.Value = System.TimeSpan.Parse("00:00:00");
            this.tpkSkipOver.ValueChanged += new System.EventHandler(this.tpkSkipOver_ValueChanged);
            // 
            // tpkDelayBy
            // 
            this.tpkDelayBy.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpkDelayBy.Location = new System.Drawing.Point(308, 28);
            this.tpkDelayBy.Margin = new System.Windows.Forms.Padding(4);
            this.tpkDelayBy.Name = "tpkDelayBy";
            this.tpkDelayBy.ReadOnly = false;
            this.tpkDelayBy.Size = new System.Drawing.Size(126, 24);
            this.tpkDelayBy.TabIndex = 24;
            this.tpkDelayBy.Value = System.TimeSpan.Parse("00:00:00");
            this.tpkDelayBy.ValueChanged += new System.EventHandler(this.tpkDelayBy_ValueChanged);
            // 
            // pnlMasterVolume
            // 
            this.pnlMasterVolume.Controls.Add(this.faderMasterVolume);
            this.pnlMasterVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMasterVolume.Location = new System.Drawing.Point(674, 3);
            this.pnlMasterVolume.Name = "pnlMasterVolume";
            this.pnlMasterVolume.Size = new System.Drawing.Size(82, 274);
            this.pnlMasterVolume.TabIndex = 2;
            // 
            // faderMasterVolume
            // 
            this.faderMasterVolume.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.faderMasterVolume.Decivel = 0F;
            this.faderMasterVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.faderMasterVolume.Location = new System.Drawing.Point(0, 0);
            this.faderMasterVolume.MinimumSize = new System.Drawing.Size(0, 260);
            this.faderMasterVolume.Name = "faderMasterVolume";
            this.faderMasterVolume.Size = new System.Drawing.Size(82, 274);
            this.faderMasterVolume.TabIndex = 1;
            this.toolTip.SetToolTip(this.faderMasterVolume, "マスタボリュームです\r\nダブルクリックで 0.0dbに設定されます");
            this.faderMasterVolume.Volume = 1F;
            this.faderMasterVolume.ValueChanged += new System.EventHandler(this.faderMasterVolume_ValueChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelStatus,
            this.tsSeparater,
            this.tsProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 579);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(787, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // tsLabelStatus
            // 
            this.tsLabelStatus.Name = "tsLabelStatus";
            this.tsLabelStatus.Size = new System.Drawing.Size(57, 17);
            this.tsLabelStatus.Text = "編集モード";
            // 
            // tsSeparater
            // 
            this.tsSeparater.Name = "tsSeparater";
            this.tsSeparater.Size = new System.Drawing.Size(715, 17);
            this.tsSeparater.Spring = true;
            // 
            // tsProgress
            // 
            this.tsProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsProgress.Name = "tsProgress";
            this.tsProgress.Size = new System.Drawing.Size(140, 16);
            this.tsProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.tsProgress.Visible = false;
            // 
            // cmdExec
            // 
            this.cmdExec.BackColor = System.Drawing.Color.Red;
            this.cmdExec.Font = new System.Drawing.Font("Segoe UI Symbol", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdExec.ForeColor = System.Drawing.Color.White;
            this.cmdExec.Location = new System.Drawing.Point(15, 31);
            this.cmdExec.Name = "cmdExec";
            this.cmdExec.Size = new System.Drawing.Size(80, 32);
            this.cmdExec.TabIndex = 4;
            this.cmdExec.Text = "開始";
            this.toolTip.SetToolTip(this.cmdExec, "再生モードと編集モードを切り替えます");
            this.cmdExec.UseVisualStyleBackColor = false;
            this.cmdExec.Click += new System.EventHandler(this.cmdExec_Click);
            // 
            // pnlLevelMeter
            // 
            this.pnlLevelMeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLevelMeter.Controls.Add(this.lblMeterLeft);
            this.pnlLevelMeter.Controls.Add(this.lblMeterRight);
            this.pnlLevelMeter.Controls.Add(this.picLevelRight);
            this.pnlLevelMeter.Controls.Add(this.picLevelLeft);
            this.pnlLevelMeter.Location = new System.Drawing.Point(511, 31);
            this.pnlLevelMeter.Name = "pnlLevelMeter";
            this.pnlLevelMeter.Size = new System.Drawing.Size(264, 30);
            this.pnlLevelMeter.TabIndex = 6;
            this.toolTip.SetToolTip(this.pnlLevelMeter, "OSのレベルメーターです");
            // 
            // lblMeterLeft
            // 
            this.lblMeterLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMeterLeft.AutoSize = true;
            this.lblMeterLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblMeterLeft.Location = new System.Drawing.Point(5, 0);
            this.lblMeterLeft.Name = "lblMeterLeft";
            this.lblMeterLeft.Size = new System.Drawing.Size(11, 12);
            this.lblMeterLeft.TabIndex = 10;
            this.lblMeterLeft.Text = "L";
            // 
            // lblMeterRight
            // 
            this.lblMeterRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMeterRight.AutoSize = true;
            this.lblMeterRight.BackColor = System.Drawing.Color.Transparent;
            this.lblMeterRight.Location = new System.Drawing.Point(4, 13);
            this.lblMeterRight.Name = "lblMeterRight";
            this.lblMeterRight.Size = new System.Drawing.Size(13, 12);
            this.lblMeterRight.TabIndex = 11;
            this.lblMeterRight.Text = "R";
            // 
            // picLevelRight
            // 
            this.picLevelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLevelRight.ErrorImage = null;
            this.picLevelRight.Location = new System.Drawing.Point(19, 15);
            this.picLevelRight.Name = "picLevelRight";
            this.picLevelRight.Size = new System.Drawing.Size(238, 8);
            this.picLevelRight.TabIndex = 7;
            this.picLevelRight.TabStop = false;
            this.toolTip.SetToolTip(this.picLevelRight, "OSのレベルメーターです");
            // 
            // picLevelLeft
            // 
            this.picLevelLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLevelLeft.ErrorImage = null;
            this.picLevelLeft.Location = new System.Drawing.Point(19, 3);
            this.picLevelLeft.Name = "picLevelLeft";
            this.picLevelLeft.Size = new System.Drawing.Size(238, 8);
            this.picLevelLeft.TabIndex = 6;
            this.picLevelLeft.TabStop = false;
            this.toolTip.SetToolTip(this.picLevelLeft, "OSのレベルメーターです");
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成NToolStripMenuItem,
            this.開くOToolStripMenuItem,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem,
            this.toolStripSeparator1,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 新規作成NToolStripMenuItem
            // 
            this.新規作成NToolStripMenuItem.Name = "新規作成NToolStripMenuItem";
            this.新規作成NToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.新規作成NToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.新規作成NToolStripMenuItem.Text = "新規(&N)";
            this.新規作成NToolStripMenuItem.Click += new System.EventHandler(this.新規作成NToolStripMenuItem_Click);
            // 
            // 開くOToolStripMenuItem
            // 
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.開くOToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.開くOToolStripMenuItem.Text = "開く(&O)...";
            this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
            // 
            // 上書き保存SToolStripMenuItem
            // 
            this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
            this.上書き保存SToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.上書き保存SToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.上書き保存SToolStripMenuItem.Text = "上書き保存(&S)";
            this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
            // 
            // 名前を付けて保存AToolStripMenuItem
            // 
            this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
            this.名前を付けて保存AToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.名前を付けて保存AToolStripMenuItem.Text = "名前を付けて保存(&A)";
            this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.表示VToolStripMenuItem,
            this.ツールCToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size(787, 24);
            this.menuStrip.TabIndex = 10;
            // 
            // 表示VToolStripMenuItem
            // 
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.アクティブキューAToolStripMenuItem,
            this.バーチャルパッドVToolStripMenuItem,
            this.キーボード表示KToolStripMenuItem});
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            // 
            // アクティブキューAToolStripMenuItem
            // 
            this.アクティブキューAToolStripMenuItem.Name = "アクティブキューAToolStripMenuItem";
            this.アクティブキューAToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.アクティブキューAToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.アクティブキューAToolStripMenuItem.Text = "アクティブキュー(&A)";
            this.アクティブキューAToolStripMenuItem.Click += new System.EventHandler(this.アクティブキューAToolStripMenuItem_Click);
            // 
            // バーチャルパッドVToolStripMenuItem
            // 
            this.バーチャルパッドVToolStripMenuItem.Name = "バーチャルパッドVToolStripMenuItem";
            this.バーチャルパッドVToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.バーチャルパッドVToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.バーチャルパッドVToolStripMenuItem.Text = "バーチャルパッド(&V)";
            this.バーチャルパッドVToolStripMenuItem.Click += new System.EventHandler(this.バーチャルパッドVToolStripMenuItem_Click);
            // 
            // キーボード表示KToolStripMenuItem
            // 
            this.キーボード表示KToolStripMenuItem.Name = "キーボード表示KToolStripMenuItem";
            this.キーボード表示KToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control)));
            this.キーボード表示KToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.キーボード表示KToolStripMenuItem.Text = "キーボード割当(&K)";
            this.キーボード表示KToolStripMenuItem.Click += new System.EventHandler(this.キーボード表示KToolStripMenuItem_Click);
            // 
            // ツールCToolStripMenuItem
            // 
            this.ツールCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定CToolStripMenuItem,
            this.toolStripSeparator2,
            this.Windows音量ミキサーVToolStripMenuItem,
            this.キューNoふり直しToolStripMenuItem});
            this.ツールCToolStripMenuItem.Name = "ツールCToolStripMenuItem";
            this.ツールCToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.ツールCToolStripMenuItem.Text = "ツール(&T)";
            // 
            // 設定CToolStripMenuItem
            // 
            this.設定CToolStripMenuItem.Name = "設定CToolStripMenuItem";
            this.設定CToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.設定CToolStripMenuItem.Text = "設定(&C)";
            this.設定CToolStripMenuItem.Click += new System.EventHandler(this.設定CToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(194, 6);
            // 
            // Windows音量ミキサーVToolStripMenuItem
            // 
            this.Windows音量ミキサーVToolStripMenuItem.Name = "Windows音量ミキサーVToolStripMenuItem";
            this.Windows音量ミキサーVToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.Windows音量ミキサーVToolStripMenuItem.Text = "Windows音量ミキサー(&V)...";
            this.Windows音量ミキサーVToolStripMenuItem.Click += new System.EventHandler(this.Windows音量ミキサーVToolStripMenuItem_Click);
            // 
            // キューNoふり直しToolStripMenuItem
            // 
            this.キューNoふり直しToolStripMenuItem.Name = "キューNoふり直しToolStripMenuItem";
            this.キューNoふり直しToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.キューNoふり直しToolStripMenuItem.Text = "キューNo.ふり直し(&Q)...";
            this.キューNoふり直しToolStripMenuItem.Click += new System.EventHandler(this.キューNoふり直しToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutAToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // aboutAToolStripMenuItem
            // 
            this.aboutAToolStripMenuItem.Name = "aboutAToolStripMenuItem";
            this.aboutAToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.aboutAToolStripMenuItem.Text = "About(A)...";
            this.aboutAToolStripMenuItem.Click += new System.EventHandler(this.aboutAToolStripMenuItem_Click);
            // 
            // imgMidiConStatus
            // 
            this.imgMidiConStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgMidiConStatus.Image = ((System.Drawing.Image)(resources.GetObject("imgMidiConStatus.Image")));
            this.imgMidiConStatus.Location = new System.Drawing.Point(486, 31);
            this.imgMidiConStatus.Name = "imgMidiConStatus";
            this.imgMidiConStatus.Size = new System.Drawing.Size(12, 12);
            this.imgMidiConStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgMidiConStatus.TabIndex = 14;
            this.imgMidiConStatus.TabStop = false;
            this.toolTip.SetToolTip(this.imgMidiConStatus, "MIDI機器の接続状態を表します");
            // 
            // lblMidiConStatus
            // 
            this.lblMidiConStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMidiConStatus.AutoSize = true;
            this.lblMidiConStatus.Location = new System.Drawing.Point(432, 31);
            this.lblMidiConStatus.Name = "lblMidiConStatus";
            this.lblMidiConStatus.Size = new System.Drawing.Size(52, 12);
            this.lblMidiConStatus.TabIndex = 13;
            this.lblMidiConStatus.Text = "MIDI接続";
            this.toolTip.SetToolTip(this.lblMidiConStatus, "MIDI機器の接続状態を表します");
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 601);
            this.Controls.Add(this.imgMidiConStatus);
            this.Controls.Add(this.lblMidiConStatus);
            this.Controls.Add(this.pnlLevelMeter);
            this.Controls.Add(this.cmdExec);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.Text = "GSound";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueSheet)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.tlpDetail.ResumeLayout(false);
            this.tabDetail.ResumeLayout(false);
            this.pageDetail.ResumeLayout(false);
            this.pageDetail.PerformLayout();
            this.pageTrigger.ResumeLayout(false);
            this.grpFadeOut.ResumeLayout(false);
            this.grpFadeOut.PerformLayout();
            this.grpFadeIn.ResumeLayout(false);
            this.grpFadeIn.PerformLayout();
            this.grpPause.ResumeLayout(false);
            this.grpPause.PerformLayout();
            this.grpPlay.ResumeLayout(false);
            this.grpPlay.PerformLayout();
            this.pagePlayCond.ResumeLayout(false);
            this.pagePlayCond.PerformLayout();
            this.pnlMasterVolume.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlLevelMeter.ResumeLayout(false);
            this.pnlLevelMeter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLevelRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevelLeft)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMidiConStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SplitContainer splitContainer;
        private DataGridView dgvQueSheet;
        private Button cmdAdd;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tsLabelStatus;
        private Button cmdExec;
        private Button cmdRemove;
        private Button cmdUp;
        private Button cmdDown;
        private Panel pnlLevelMeter;
        private PictureBox picLevelRight;
        private PictureBox picLevelLeft;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private ToolStripMenuItem 新規作成NToolStripMenuItem;
        private ToolStripMenuItem 開くOToolStripMenuItem;
        private ToolStripMenuItem 上書き保存SToolStripMenuItem;
        private ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 終了XToolStripMenuItem;
        private MenuStrip menuStrip;
        private ToolStripMenuItem ヘルプToolStripMenuItem;
        private ToolStripMenuItem aboutAToolStripMenuItem;
        private Label lblMeterLeft;
        private Label lblMeterRight;
        private ToolStripMenuItem 表示VToolStripMenuItem;
        private ToolStripMenuItem アクティブキューAToolStripMenuItem;
        private ToolStripMenuItem バーチャルパッドVToolStripMenuItem;
        private ToolStripMenuItem ツールCToolStripMenuItem;
        private TableLayoutPanel tlpDetail;
        private TabControl tabDetail;
        private TabPage pageDetail;
        private Button cmdRefFile;
        private TextBox txtFileName;
        private TextBox txtTitle;
        private TextBox txtQueNo;
        private Label lblFileName;
        private Label lblTitle;
        private Label lblQueNo;
        private TabPage pageTrigger;
        private TabPage pagePlayCond;
        private Label label7;
        private Label lblSkipOver;
        private Label lblDelayBy;
        private CheckBox chkLoop;
        private Label label2;
        private Label label1;
        private TimePicker tpkEndPos;
        private TimePicker tpkSkipOver;
        private TimePicker tpkDelayBy;
        private Panel pnlMasterVolume;
        private MiniFaderTrackbar faderMasterVolume;
        private GroupBox grpPlay;
        private Button cmdClearMidiPlay;
        private TextBox txtMidiPlay;
        private Label lblMidiPlay;
        private Button cmdClearKeyPlay;
        private TextBox txtKeyPlay;
        private Label lblKeyPlay;
        private Label lblNoteNamePlay;
        private GroupBox grpPause;
        private Label lblNoteNamePause;
        private Button cmdClearMidiPause;
        private TextBox txtMidiPause;
        private Label label11;
        private Button cmdClearKeyPause;
        private TextBox txtKeyPause;
        private Label label12;
        private GroupBox grpFadeIn;
        private Label label17;
        private Label label16;
        private TextBox txtFadeInTime;
        private Button cmdClearKeyFadeIn;
        private TextBox txtKeyFadeIn;
        private Label lblNoteNameFadeIn;
        private Button cmdClearMidiFadeIn;
        private TextBox txtMidiFadeIn;
        private Label label14;
        private Label label15;
        private GroupBox grpFadeOut;
        private Label label18;
        private Label label19;
        private TextBox txtFadeOutTime;
        private Button cmdClearKeyFadeOut;
        private TextBox txtKeyFadeOut;
        private Label lblNoteNameFadeOut;
        private Button cmdClearMidiFadeOut;
        private TextBox txtMidiFadeOut;
        private Label label21;
        private Label label22;
        private ToolStripMenuItem 設定CToolStripMenuItem;
        private TimePicker tpkLength;
        private Label lblLength;
        private ToolStripMenuItem Windows音量ミキサーVToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem キューNoふり直しToolStripMenuItem;
        private Button cmdClearPadPlay;
        private TextBox txtPadPlay;
        private Label lblPadPlay;
        private Button cmdClearPadPause;
        private TextBox txtPadPause;
        private Label lblPadPause;
        private Button cmdClearPadFadeIn;
        private TextBox txtPadFadeIn;
        private Label lblPadFadeIn;
        private Button cmdClearPadFadeOut;
        private TextBox txtPadFadeOut;
        private Label lblPadFadeOut;
        private ToolStripProgressBar tsProgress;
        private ToolStripStatusLabel tsSeparater;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 波形編集ツールWToolStripMenuItem;
        private H_FaderTrackbar trbPan;
        private MiniFaderTrackbar trbVolume;
        private Button cmdWaveformPlayPos;
        private PictureBox imgMidiConStatus;
        private Label lblMidiConStatus;
        private ToolStripMenuItem キーボード表示KToolStripMenuItem;
        private ToolTip toolTip;
        private DataGridViewTextBoxColumn colQueID;
        private DataGridViewImageColumn colStatusImage;
        private DataGridViewTextBoxColumn colQueNo;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colTrigger;
        private DataGridViewImageColumn colProgress;
        private DataGridViewTextBoxColumn colVolume;
        private DataGridViewTextBoxColumn colPan;
    }
}
