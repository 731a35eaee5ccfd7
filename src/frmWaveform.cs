/*
 * Shows a Waveform control for one cue item in a dialog, with play, stop and zoom buttons, a
 * horizontal scrollbar over the file's length in milliseconds, and labels that the control fills
 * through the Notify methods. The constructor wires the control to this form and gives it the mode
 * and item. Only then does it size the scrollbar, because the sizing reads the item's reader.
 * Zooming halves or doubles MagRate and then resizes the scrollbar, and closing stops playback and
 * releases the control's objects. OK and Cancel only set DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// 波形を表示して、マウスで再生開始位置と終了位置を指定する画面
    /// </summary>
    public class frmWaveform : Form
    {
        /// <summary>
        /// Minutes, seconds and milliseconds with escaped separators, so 65.25 s shows as 01:05.250
        /// and whole hours are not shown.
        /// </summary>
        private const string TIME_FORMAT = @"mm\:ss\.fff";

        public frmWaveform(QueItem item, Mode mode)
        {
            InitializeComponent();

            // item の設定でファイルを読み込み、mode に応じてカーソル位置をこの画面に通知してくる
            waveform.SetOwner(this);
            waveform.mode = mode;
            waveform.item = item;
            UpdateScrollBar();
        }

        public Waveform GetWaveFormControl()
        {
            return waveform;
        }

        #region Waveformからの通知

        public void NotifyCusorFromPos(TimeSpan ts)
        {
            lblCursorFrom.Text = "開始 " + ts.ToString(TIME_FORMAT);
        }

        /// <summary>
        /// -1msec は終端まで
        /// </summary>
        public void NotifyCusorToPos(TimeSpan ts)
        {
            // Any negative span, not only -1 ms, shows the end-of-file text.
            if (ts.TotalMilliseconds < 0)
            {
                lblCursorTo.Text = "終了 終端";
                return;
            }
            lblCursorTo.Text = "終了 " + ts.ToString(TIME_FORMAT);
        }

        public void NotifyPlayTime(TimeSpan ts)
        {
            lblPlayTime.Text = "再生 " + ts.ToString(TIME_FORMAT);
        }

        public void NotifyPlayStop()
        {
            cmdPlay.Enabled = true;
        }

        #endregion

        /// <summary>
        /// 拡大率が変わったらスクロールの範囲を表示幅に合わせる
        /// </summary>
        private void UpdateScrollBar()
        {
            if (waveform.item == null || waveform.item.Reader == null)
            {
                hsbPosition.Enabled = false;
                return;
            }
            // Kept at least 1 so LargeChange and SmallChange stay positive: a 5000 ms view gives
            // 5000 and 500, and a 5 ms view gives 5 and 1.
            int nDispMilliSec = Math.Max(1, waveform.GetDispMilliSec());
            hsbPosition.Minimum = 0;
            hsbPosition.Maximum = (int)waveform.item.Reader.TotalTime.TotalMilliseconds;
            hsbPosition.LargeChange = nDispMilliSec;
            hsbPosition.SmallChange = Math.Max(1, nDispMilliSec / 10);
            // Clamped so a start past the file's end cannot exceed Maximum.
            hsbPosition.Value = Math.Min(waveform.DispStartPos, hsbPosition.Maximum);
            hsbPosition.Enabled = true;
        }

        private void hsbPosition_Scroll(object sender, ScrollEventArgs e)
        {
            // The scrollbar value is in milliseconds, the same unit as DispStartPos.
            waveform.DispStartPos = e.NewValue;
            waveform.Invalidate();
        }

        private void cmdPlay_Click(object sender, EventArgs e)
        {
            waveform.Play();
            // Stays disabled until NotifyPlayStop enables it again.
            cmdPlay.Enabled = false;
        }

        private void cmdStop_Click(object sender, EventArgs e)
        {
            waveform.Stop();
        }

        private void cmdZoomIn_Click(object sender, EventArgs e)
        {
            waveform.MagRate = waveform.MagRate / 2;
            UpdateScrollBar();
        }

        private void cmdZoomOut_Click(object sender, EventArgs e)
        {
            waveform.MagRate = waveform.MagRate * 2;
            UpdateScrollBar();
        }

        /// <summary>
        /// 呼び出し元はこの画面を破棄しないので、閉じる時に再生を止めてオブジェクトを開放する
        /// </summary>
        private void frmWaveform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stop comes before FinalizeObjects so playback has ended before the objects are
            // released.
            waveform.Stop();
            waveform.FinalizeObjects();
        }

        #region Windows フォーム デザイナで生成されたコード

        private Waveform waveform;
        private Panel pnlControl;
        private HScrollBar hsbPosition;
        private Button cmdPlay;
        private Button cmdStop;
        private Button cmdZoomIn;
        private Button cmdZoomOut;
        private Label lblCursorFrom;
        private Label lblCursorTo;
        private Label lblPlayTime;
        private Button cmdOK;
        private Button cmdCancel;

        private void InitializeComponent()
        {
            this.waveform = new MelbeTro.Waveform();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.hsbPosition = new System.Windows.Forms.HScrollBar();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.cmdStop = new System.Windows.Forms.Button();
            this.cmdZoomIn = new System.Windows.Forms.Button();
            this.cmdZoomOut = new System.Windows.Forms.Button();
            this.lblCursorFrom = new System.Windows.Forms.Label();
            this.lblCursorTo = new System.Windows.Forms.Label();
            this.lblPlayTime = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // waveform
            // 
            this.waveform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waveform.Name = "waveform";
            this.waveform.TabIndex = 0;
            // 
            // hsbPosition
            // 
            this.hsbPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsbPosition.Name = "hsbPosition";
            this.hsbPosition.Size = new System.Drawing.Size(784, 17);
            this.hsbPosition.TabIndex = 0;
            this.hsbPosition.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbPosition_Scroll);
            // 
            // cmdPlay
            // 
            this.cmdPlay.Image = Properties.Resources.PlayIcon;
            this.cmdPlay.Location = new System.Drawing.Point(8, 22);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(40, 40);
            this.cmdPlay.TabIndex = 1;
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // cmdStop
            // 
            this.cmdStop.Image = Properties.Resources.StopIcon;
            this.cmdStop.Location = new System.Drawing.Point(52, 22);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new System.Drawing.Size(40, 40);
            this.cmdStop.TabIndex = 2;
            this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
            // 
            // cmdZoomIn
            // 
            this.cmdZoomIn.Image = Properties.Resources.ZoomIn;
            this.cmdZoomIn.Location = new System.Drawing.Point(104, 22);
            this.cmdZoomIn.Name = "cmdZoomIn";
            this.cmdZoomIn.Size = new System.Drawing.Size(40, 40);
            this.cmdZoomIn.TabIndex = 3;
            this.cmdZoomIn.Click += new System.EventHandler(this.cmdZoomIn_Click);
            // 
            // cmdZoomOut
            // 
            this.cmdZoomOut.Image = Properties.Resources.ZoomOut;
            this.cmdZoomOut.Location = new System.Drawing.Point(148, 22);
            this.cmdZoomOut.Name = "cmdZoomOut";
            this.cmdZoomOut.Size = new System.Drawing.Size(40, 40);
            this.cmdZoomOut.TabIndex = 4;
            this.cmdZoomOut.Click += new System.EventHandler(this.cmdZoomOut_Click);
            // 
            // lblCursorFrom
            // 
            this.lblCursorFrom.AutoSize = true;
            this.lblCursorFrom.Location = new System.Drawing.Point(200, 24);
            this.lblCursorFrom.Name = "lblCursorFrom";
            this.lblCursorFrom.Text = "開始 00:00.000";
            // 
            // lblCursorTo
            // 
            this.lblCursorTo.AutoSize = true;
            this.lblCursorTo.Location = new System.Drawing.Point(200, 44);
            this.lblCursorTo.Name = "lblCursorTo";
            this.lblCursorTo.Text = "終了 終端";
            // 
            // lblPlayTime
            // 
            this.lblPlayTime.AutoSize = true;
            this.lblPlayTime.Location = new System.Drawing.Point(340, 24);
            this.lblPlayTime.Name = "lblPlayTime";
            this.lblPlayTime.Text = "再生 00:00.000";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(616, 30);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(699, 30);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "キャンセル";
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.cmdCancel);
            this.pnlControl.Controls.Add(this.cmdOK);
            this.pnlControl.Controls.Add(this.lblPlayTime);
            this.pnlControl.Controls.Add(this.lblCursorTo);
            this.pnlControl.Controls.Add(this.lblCursorFrom);
            this.pnlControl.Controls.Add(this.cmdZoomOut);
            this.pnlControl.Controls.Add(this.cmdZoomIn);
            this.pnlControl.Controls.Add(this.cmdStop);
            this.pnlControl.Controls.Add(this.cmdPlay);
            this.pnlControl.Controls.Add(this.hsbPosition);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(784, 68);
            this.pnlControl.TabIndex = 1;
            // 
            // frmWaveform
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.waveform);
            this.Controls.Add(this.pnlControl);
            this.MinimizeBox = false;
            this.Name = "frmWaveform";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "波形で指定する";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWaveform_FormClosed);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);
            // The control gets its size now, before the constructor loads the file into it.
            this.PerformLayout();
        }

        #endregion
    }
}
