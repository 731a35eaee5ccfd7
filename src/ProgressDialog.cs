/*
 * A small fixed dialog with a message label and a progress bar, updated by the caller while
 * loading. It has no control box and does not appear in the taskbar.
 */
using System;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// 読み込み中の進捗を表示する小さな画面
    /// </summary>
    public class ProgressDialog : Form
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 読み込みはUIスレッドで行われるので、設定したらすぐに再描画する
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set
            {
                lblMessage.Text = value;
                // Refresh paints at once; a plain assignment would only be shown once the busy UI
                // thread returned to its message loop.
                this.Refresh();
            }
        }

        public int Value
        {
            get { return prgProgress.Value; }
            // ProgressBar throws if the value is outside Minimum to Maximum, which are left at 0
            // to 100 here.
            set { prgProgress.Value = value; }
        }

        #region Windows フォーム デザイナで生成されたコード

        private Label lblMessage;
        private ProgressBar prgProgress;

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(296, 20);
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new System.Drawing.Point(12, 38);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(296, 18);
            // 
            // ProgressDialog
            // 
            this.ClientSize = new System.Drawing.Size(320, 68);
            this.ControlBox = false;
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "読み込み中";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
