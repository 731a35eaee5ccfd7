/*
 * Shows every cue that is not stopped as one drawn image per row, with Pause and Stop buttons
 * painted inside each image. UpdateAllPlayStatusNotifyFunction takes the sound manager's
 * now-playing list, sorts it by start time and rebuilds the grid; CreateActiveQueBitmap paints
 * each row, reading the pressed flags in m_ButtonState by row index. The mouse handlers mark a
 * painted button as pressed on MouseDown, then on MouseUp look up the cue by the ID in its hidden
 * cell and ask SoundManager to pause or stop it. m_ButtonState must be filled by SetupControls
 * during Load before any row is painted, and m_bLoading keeps refreshes out until then. Window
 * bounds and the top-most choice are restored on load and saved on closing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NAudio.Wave;
using NAudio.Utils;
using NAudio.Dsp;
using NAudio.FileFormats;
using NAudio.FileFormats.Wav;
using NAudio.FileFormats.Mp3;
using NAudio.Codecs;
using NAudio.Wave.SampleProviders;
using NAudio.Wave.Compression;

namespace MelbeTro
{
    public partial class frmActiveQue : Form
    {
        /// <summary>
        /// Pressed state of one row's two painted buttons; CreateActiveQueBitmap draws the pushed
        /// or normal icon from these flags.
        /// </summary>
        public class PushButtonState
        {
            public bool PausePushed;
            public bool StopPushed;
        }
        /// <summary>
        /// Length of m_ButtonState and the cap on rows added per refresh.
        /// </summary>
        private const int MAX_QUES = 255;
        private const string FONT_NAME = "Meiryo UI";

        /// <summary>
        /// True while Load runs, so a refresh triggered meanwhile (for example by restoring Size,
        /// which raises Resize) returns before m_ButtonState is filled.
        /// </summary>
        private bool m_bLoading = false;

        frmMain m_ParentWnd;
        /// <summary>
        /// Indexed by grid row, not by cue ID, so a pressed flag belongs to a row position. Entries
        /// are null until SetupControls creates them.
        /// </summary>
        PushButtonState[] m_ButtonState = new PushButtonState[MAX_QUES];


        /// <summary>
        /// Window message id sent by BeginControlUpdate and EndControlUpdate.
        /// </summary>
        const int WM_SETREDRAW = 11;

        /// <summary>
        /// The parent is kept so command keys can be handed to it.
        /// </summary>
        public frmActiveQue( frmMain parent )
        {
            m_ParentWnd = parent;

            InitializeComponent();
        }

        /// <summary>
        /// Releases the six resource bitmaps held in fields when the form object is finalized.
        /// </summary>
        ~frmActiveQue()
        {
            bmpSmallPauseIconPushed.Dispose();
            bmpSmallPauseIcon.Dispose();
            bmpSmallStopIconPushed.Dispose();
            bmpSmallStopIcon.Dispose();
            bmpPause.Dispose();
            bmpPlay.Dispose();
        }

        /// <summary>
        /// user32 SendMessage, used by BeginControlUpdate and EndControlUpdate to switch painting
        /// off and on.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg,
                                IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Saved bounds and TopMost are applied only when restoring is enabled in the config and
        /// the saved size has nonzero width and height; a zero in either is treated as nothing to
        /// restore.
        /// </summary>
        private void frmActiveQue_Load(object sender, EventArgs e)
        {
            m_bLoading = true;

            if (ConfigManager.GetInstance().IsRestoreWindow)
            {
                if (Properties.Settings.Default.ActiveQueFormSize.Width != 0 && Properties.Settings.Default.ActiveQueFormSize.Height != 0)
                {
                    this.Location = Properties.Settings.Default.ActiveQueFormLocation;
                    this.Size = Properties.Settings.Default.ActiveQueFormSize;

                    this.TopMost = Properties.Settings.Default.ActiveQueFormTopMost;
                    // Setting Checked raises CheckedChanged, which assigns the same value to
                    // TopMost again.
                    chkMostTop.Checked = this.TopMost;
                }
            }

            // Runs after the bounds restore and before m_bLoading is cleared, so the first real
            // refresh finds every m_ButtonState entry created.
            SetupControls();

            m_bLoading = false;
        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds is stored instead, so the next
        /// load reopens at the normal-state position and size.
        /// </summary>
        private void frmActiveQue_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ActiveQueFormLocation = this.Location;
                Properties.Settings.Default.ActiveQueFormSize = this.Size;
            }
            else
            {
                Properties.Settings.Default.ActiveQueFormLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.ActiveQueFormSize = this.RestoreBounds.Size;
            }
            Properties.Settings.Default.ActiveQueFormTopMost = this.TopMost;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// With NullValue set to null, an image cell with no value paints nothing instead of the
        /// image column's default error image. The method always returns true.
        /// </summary>
        private bool SetupControls()
        {
            ((System.Windows.Forms.DataGridViewImageColumn)(this.dgvActiveQue.Columns["colPlayStatus"])).DefaultCellStyle.NullValue = null;

            for (int i = 0; i < m_ButtonState.Length; i++)
            {
                m_ButtonState[i] = new PushButtonState();
            }

            return true;
        }
        /// <summary>
        /// Every command key goes to the main form's handler and its result is returned. When that
        /// handler reports the key as handled, KeyDown is not raised for it, so Escape reaches
        /// frmActiveQue_KeyDown only when the main form does not consume it.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            return m_ParentWnd.MainFormProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// wParam 0 stops the control from repainting. Each call must be paired with
        /// EndControlUpdate, or the control stays unpainted.
        /// </summary>
        public static void BeginControlUpdate(Control control)
        {
            SendMessage(new HandleRef(control, control.Handle),
                      WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// wParam 1 turns painting back on; Invalidate then repaints whatever changed while
        /// painting was off.
        /// </summary>
        public static void EndControlUpdate(Control control)
        {
            SendMessage(new HandleRef(control, control.Handle),
                      WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
            control.Invalidate();
        }

        /// <summary>
        /// Comparison for List.Sort. A cue with no start time sorts before any cue that has one.
        /// For example, A without a start time and B with one gives -1, so A is listed first. Two
        /// cues without start times compare as equal.
        /// </summary>
        public static int StartTimeCompareFunch(QueItem lhs, QueItem rhs)
        {
            // 一方のValueがHasValue == falseなら
            // Value同士で比較せず帰る。
            if( !lhs.StartTime.HasValue && !rhs.StartTime.HasValue) 
            {
                return ( 0);
            }
            if (!lhs.StartTime.HasValue) 
            {
                return (-1);
            }
            if (!rhs.StartTime.HasValue) 
            {
                return (1);
            }
            return( lhs.StartTime.Value.CompareTo( rhs.StartTime.Value));
        }

        public void UpdateAllPlayStatusNotifyFunction()
        {
            if (m_bLoading) return;

            try
            {
                // Sorting works on a copy, so the order of the manager's own list is left
                // unchanged.
                List<QueItem> list = new List<QueItem>(SoundManager.GetInstance().NowPlayingQueList);

                list.Sort(StartTimeCompareFunch);

                // Every refresh rebuilds the grid from scratch in start-time order, so a row index
                // identifies a cue only until the next refresh; the hidden colQueID cell carries
                // the cue identity. The cell images of the previous refresh are released with
                // their rows.
                List<Image> lstOldImages = new List<Image>();
                foreach (DataGridViewRow oldRow in dgvActiveQue.Rows)
                {
                    lstOldImages.Add(oldRow.Cells[dgvActiveQue.Columns["colPlayStatus"].Index].Value as Image);
                }
                dgvActiveQue.Rows.Clear();
                foreach (Image oldImage in lstOldImages)
                {
                    if (oldImage != null) oldImage.Dispose();
                }
                // Holds the longest remaining time among all listed cues that have a reader. This
                // includes stopped cues, because the check below sits outside the status test. For
                // example, remaining times 1:20 and 0:45 show as -01:20.
                TimeSpan tsInQueMax = new TimeSpan(0);
                int iRow = 0;
                foreach (QueItem item in list)
                {
                    // Rows returned by Rows.Add are indices into m_ButtonState, which holds
                    // MAX_QUES entries; the loop ends before a row past that bound is added.
                    if (MAX_QUES <= dgvActiveQue.Rows.Count) break;
                    // Stopped cues add no row, and the Stopped case below does nothing, so the
                    // reset value of 0 is never written to.
                    iRow = 0;
                    // Only cues that are not stopped get a row, so lblSoundInQue shows the count
                    // of those rows.
                    if (item.PlayStatus != Status.Stopped)
                    {
                        // 行を追加
                        DataGridViewRow row = new DataGridViewRow();
                        row.CreateCells(dgvActiveQue);
                        row.Height = ROW_HEIGHT;
                        iRow = dgvActiveQue.Rows.Add(row);
                        // The cue ID is stored as text; the mouse handlers parse it back and fetch
                        // the cue from QueSheetManager.
                        dgvActiveQue[dgvActiveQue.Columns["colQueID"].Index, iRow].Value = item.QueID.ToString();
                    }

                    // Playing, Paused and Error rows are painted the same way. The colours depend
                    // on the WavePlayer's PlaybackState, not on PlayStatus.
                    switch (item.PlayStatus)
                    {
                        case Status.Stopped:
                            break;

                        case Status.Playing:
                            // 更新
                            this.dgvActiveQue.Rows[iRow].Cells[dgvActiveQue.Columns["colPlayStatus"].Index].Value
                                = CreateActiveQueBitmap(item, iRow);
                            break;

                        case Status.Paused:
                            this.dgvActiveQue.Rows[iRow].Cells[dgvActiveQue.Columns["colPlayStatus"].Index].Value
                                = CreateActiveQueBitmap(item, iRow);
                            break;
                        case Status.Error:
                            this.dgvActiveQue.Rows[iRow].Cells[dgvActiveQue.Columns["colPlayStatus"].Index].Value
                                = CreateActiveQueBitmap(item, iRow);
                            break;

                    }
                    if (item.Reader != null)
                    {
                        TimeSpan tsInQue = item.Reader.TotalTime - item.Reader.CurrentTime;
                        if (tsInQueMax < tsInQue)
                        {
                            tsInQueMax = tsInQue;
                        }
                    }
                }

                lblSoundInQue.Text = this.dgvActiveQue.Rows.Count.ToString();
                // The mm\:ss format drops hours: a remaining time of 1:05:30 is shown as -05:30.
                lblRemainTime.Text = string.Format("-{0}", tsInQueMax.ToString(@"mm\:ss"));
                ChangeAllPauseButtonBitmap();
            }
            catch (Exception ex)
            {
                // Any exception is traced and swallowed, so the grid keeps whatever rows were
                // built before it occurred.
                Trace.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Gives a painted button its pushed look. The rectangles are in cell coordinates, so the
        /// row offset ROW_HEIGHT * RowIndex is subtracted from Y. For example, row 2 with e.Y = 130
        /// gives 130 - 108 = 22, which is inside the 15–39 band; with X between 2 and 25 that
        /// counts as the Pause button.
        /// </summary>
        private void dgvActiveQue_MouseDown(object sender, MouseEventArgs e)
        {
            var hit = dgvActiveQue.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.Cell) return;

            Rectangle rctPause = new System.Drawing.Rectangle(2, 15, BUTTON_SIZE, BUTTON_SIZE);
            // The Stop button sits against the right edge of the column. With a width of 386 it
            // covers x 360 to 383.
            Rectangle rctStop = new System.Drawing.Rectangle(dgvActiveQue.Columns["colPlayStatus"].Width - BUTTON_SIZE - 2, 15, BUTTON_SIZE, BUTTON_SIZE);

            if (rctPause.Contains(e.X, e.Y - (ROW_HEIGHT * hit.RowIndex)))
            {
                // Sets the flag first, so the redraw that follows picks the pushed icon.
                m_ButtonState[hit.RowIndex].PausePushed = true;

                int iQueID = int.Parse(dgvActiveQue[dgvActiveQue.Columns["colQueID"].Index, hit.RowIndex].Value.ToString());
                QueItem item = QueSheetManager.GetInstance().GetQueItemFromID(iQueID);
                dgvActiveQue[dgvActiveQue.Columns["colPlayStatus"].Index, hit.RowIndex].Value
                    = CreateActiveQueBitmap(item, hit.RowIndex);
            }
            else
            {
                // A press anywhere else in the row clears the flag.
                m_ButtonState[hit.RowIndex].PausePushed = false;
            }
            if (rctStop.Contains(e.X, e.Y - (ROW_HEIGHT * hit.RowIndex)))
            {
                m_ButtonState[hit.RowIndex].StopPushed = true;

                int iQueID = int.Parse(dgvActiveQue[dgvActiveQue.Columns["colQueID"].Index, hit.RowIndex].Value.ToString());
                QueItem item = QueSheetManager.GetInstance().GetQueItemFromID(iQueID);
                dgvActiveQue[dgvActiveQue.Columns["colPlayStatus"].Index, hit.RowIndex].Value
                    = CreateActiveQueBitmap(item, hit.RowIndex);
            }
            else
            {
                m_ButtonState[hit.RowIndex].StopPushed = false;
            }
        }

        /// <summary>
        /// Both flags are cleared before any redraw, so the row is repainted with normal icons. The
        /// action depends only on where the button is released, not on where it was pressed.
        /// </summary>
        private void dgvActiveQue_MouseUp(object sender, MouseEventArgs e)
        {
            var hit = dgvActiveQue.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.Cell) return;

            m_ButtonState[hit.RowIndex].PausePushed = false;
            m_ButtonState[hit.RowIndex].StopPushed = false;

            Rectangle rctPause = new System.Drawing.Rectangle(2, 15, BUTTON_SIZE, BUTTON_SIZE);
            Rectangle rctStop = new System.Drawing.Rectangle(dgvActiveQue.Columns["colPlayStatus"].Width - BUTTON_SIZE - 2, 15, BUTTON_SIZE, BUTTON_SIZE);

            if (rctPause.Contains(e.X, e.Y - (ROW_HEIGHT * hit.RowIndex)))
            {
                int iQueID = int.Parse(dgvActiveQue[dgvActiveQue.Columns["colQueID"].Index, hit.RowIndex].Value.ToString());
                QueItem item = QueSheetManager.GetInstance().GetQueItemFromID(iQueID);
                dgvActiveQue[dgvActiveQue.Columns["colPlayStatus"].Index, hit.RowIndex].Value
                    = CreateActiveQueBitmap(item, hit.RowIndex);

                System.Diagnostics.Trace.WriteLine("Pause Button pushed.");
                SoundManager.GetInstance().PauseQueItem(item);
            }
            if (rctStop.Contains(e.X, e.Y - (ROW_HEIGHT * hit.RowIndex)))
            {
                int iQueID = int.Parse(dgvActiveQue[dgvActiveQue.Columns["colQueID"].Index, hit.RowIndex].Value.ToString());
                QueItem item = QueSheetManager.GetInstance().GetQueItemFromID(iQueID);
                dgvActiveQue[dgvActiveQue.Columns["colPlayStatus"].Index, hit.RowIndex].Value
                    = CreateActiveQueBitmap(item, hit.RowIndex);

                System.Diagnostics.Trace.WriteLine("Stop Button pushed.");
                SoundManager.GetInstance().StopQueItem(item);
            }
        }

        /// <summary>
        /// Escape stops every cue. KeyPreview is set, so the form sees this key before the focused
        /// control.
        /// </summary>
        private void frmActiveQue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                SoundManager.GetInstance().StopAllQueItem();
            }

        }

        //*****************************************************************
        // 全停止
        //*****************************************************************
        private void cmdAllStop_Click(object sender, EventArgs e)
        {
            SoundManager.GetInstance().StopAllQueItem();
        }


        /// <summary>
        /// If any cue is playing, only the playing cues are passed to PauseQueItem; otherwise every
        /// cue in the list is passed. For example, with A playing and B paused only A is passed,
        /// and with both paused both are passed. This matches the Pause or Play icon chosen by
        /// ChangeAllPauseButtonBitmap.
        /// </summary>
        private void cmdAllPause_Click(object sender, EventArgs e)
        {
            bool bPlaying = false;
            foreach (QueItem item in SoundManager.GetInstance().NowPlayingQueList)
            {
                if (item.WavePlayer.PlaybackState == PlaybackState.Playing)
                {
                    bPlaying = true;
                    break;
                }
            }
            foreach (QueItem item in SoundManager.GetInstance().NowPlayingQueList)
            {
                if (bPlaying)
                {
                    if (item.WavePlayer.PlaybackState == PlaybackState.Playing)
                    {
                        SoundManager.GetInstance().PauseQueItem(item);
                    }
                }
                else
                {
                    SoundManager.GetInstance().PauseQueItem(item);
                }
            }
        }

        /// <summary>
        /// Shows the Pause icon when any cue is playing or the list is empty, and the Play icon
        /// otherwise. The loop breaks early, so iCountActive only tells an empty list from a
        /// non-empty one.
        /// </summary>
        private void ChangeAllPauseButtonBitmap()
        {
            bool bPlaying = false;
            int iCountActive = 0;
            foreach (QueItem item in SoundManager.GetInstance().NowPlayingQueList)
            {
                iCountActive++;
                if (item.WavePlayer.PlaybackState == PlaybackState.Playing)
                {
                    bPlaying = true;
                    break;
                }
            }
            if (bPlaying || iCountActive == 0)
            {
                cmdAllPause.BackgroundImage = bmpPause;
            }
            else
            {
                cmdAllPause.BackgroundImage = bmpPlay;
            }
        }

        /// <summary>
        /// The status column fills the grid's width, so each resize rebuilds the rows and redraws
        /// the images at the new width.
        /// </summary>
        private void frmActiveQue_Resize(object sender, EventArgs e)
        {
            UpdateAllPlayStatusNotifyFunction();
        }

        /// <summary>
        /// These constants are shared by the painting and the mouse hit tests. ROW_HEIGHT matches
        /// the designer's row template height of 54, and changing one without the other shifts
        /// where clicks land.
        /// </summary>
        const int BUTTON_SIZE = 24;
        const int ROW_HEIGHT = 54;

        /// <summary>
        /// Icons are loaded once per form and drawn onto the cell images. Each cell image is a
        /// separate bitmap created by CreateActiveQueBitmap.
        /// </summary>
        Bitmap bmpSmallPauseIconPushed = Properties.Resources.SmallPauseIconPushed;
        Bitmap bmpSmallPauseIcon = Properties.Resources.SmallPauseIcon;
        Bitmap bmpSmallStopIconPushed = Properties.Resources.SmallStopIconPushed;
        Bitmap bmpSmallStopIcon = Properties.Resources.SmallStopIcon;
        Bitmap bmpPause = Properties.Resources.Pause;
        Bitmap bmpPlay = Properties.Resources.Play;

        /// <summary>
        /// Returns null when the grid has no rows or the cue lacks a reader or player. The size
        /// comes from row 0 and the column width, since every row is ROW_HEIGHT tall. Progress is
        /// Position divided by Length; for example, 1,000,000 of 4,000,000 at a width of 386 gives
        /// iProg 96, with green to the left of it, grey to the right and a 3-pixel marker line at
        /// the boundary.
        /// </summary>
        private Bitmap CreateActiveQueBitmap(QueItem item, int iRowIndex)
        {
            if (dgvActiveQue.Rows.Count == 0) return null;
            if (item.Reader == null) return null;
            if (item.WavePlayer == null) return null;

            Brush brushTitle;
            Brush brushTimer;
            Color colorProg;
            // Paused cues get reddish text and an orange marker; every other state gets white,
            // lime and green-yellow.
            if (item.WavePlayer.PlaybackState == PlaybackState.Paused)
            {
                brushTitle = Brushes.PaleVioletRed;
                brushTimer = Brushes.PaleVioletRed;
                colorProg = Color.DarkOrange;
            }
            else
            {
                brushTitle = Brushes.White;
                brushTimer = Brushes.Lime;
                colorProg = Color.GreenYellow;
            }

            DataGridViewRow row = dgvActiveQue.Rows[0];
            DataGridViewColumn column = dgvActiveQue.Columns["colPlayStatus"];

            Bitmap bitmapCell = new Bitmap(column.Width, row.Height);
            Graphics graphics = Graphics.FromImage(bitmapCell);

            double dLen = item.Reader.Length;
            double dPos = item.Reader.Position;
            double dProg = dPos / dLen;

            var iProg = (int)(column.Width * dProg);
            graphics.FillRectangle(Brushes.MediumSeaGreen, new Rectangle(0, 0, iProg, row.Height));
            graphics.FillRectangle(Brushes.DimGray, new Rectangle(iProg, 0, column.Width, row.Height));

            using (Pen penProg = new Pen(colorProg, 3))
                graphics.DrawLine(penProg, iProg, 0, iProg, row.Height);

            Pen pen = new Pen(Color.Black, 2);
            graphics.DrawRectangle(pen, new Rectangle(0, 0, column.Width - 1, row.Height - 1));
            pen.Dispose();

            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            using (Font font = new Font(FONT_NAME, 16, FontStyle.Bold, GraphicsUnit.Point))
            {
                // The title sits bottom-aligned in the upper half, starting at x 40 to clear the
                // Pause icon.
                Rectangle rectTitle = new Rectangle(40, 2, column.Width, row.Height / 2);
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Far;
                graphics.DrawString(item.Title, font, brushTitle, rectTitle, format);

                // Elapsed time goes in the lower half, in a box half the column wide.
                Rectangle rectTimer = new Rectangle(40, row.Height / 2, column.Width / 2, row.Height / 2);
                string time = string.Format("{0}", item.Reader.CurrentTime.ToString(@"mm\:ss"));
                format.Alignment = StringAlignment.Near;
                graphics.DrawString(time, font, brushTimer, rectTimer, format);

                using (Font font2 = new Font(FONT_NAME, 12, FontStyle.Regular, GraphicsUnit.Point))
                {
                    // The fade line appears only when the cue is not at full volume and is centred
                    // across the full width. Any state other than fading in or fading out shows
                    // "Silent".
                    if (item.FadeInOutProvider.fadeState != FadeInOutSampleProviderEx.FadeState.FullVolume)
                    {
                        Rectangle rectMsg = new Rectangle(0, row.Height / 2, column.Width, row.Height / 2);
                        string strMessage = "" ;
                        if (item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingIn)
                        {
                            strMessage = "FI " + string.Format("{0}", item.FadeInOutProvider.FadeTime.ToString(@"mm\:ss"));

                        }
                        else if (item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingOut)
                        {
                            strMessage = "FO " + string.Format("{0}", item.FadeInOutProvider.FadeTime.ToString(@"mm\:ss"));

                        }
                        else
                        {
                            strMessage = "Silent";

                        }

                        format.Alignment = StringAlignment.Center;
                        graphics.DrawString(strMessage, font2, brushTimer, rectMsg, format);
                    }
                }

                // The remaining time is right-aligned in a box ending 40 pixels before the right
                // edge, which leaves room for the Stop icon starting 26 pixels from that edge.
                Rectangle rectRemain = new Rectangle(column.Width - 220, row.Height / 2, 180, row.Height / 2);
                TimeSpan tsRemain = item.Reader.TotalTime - item.Reader.CurrentTime;
                string strRemain = string.Format("-{0}", tsRemain.ToString(@"mm\:ss"));
                format.Alignment = StringAlignment.Far;
                graphics.DrawString(strRemain, font, brushTimer, rectRemain, format);

                format.Dispose();
            }
            const int buttonY = 15;
            Image imgPause;
            Image imgStop;
            // The row index selects the pressed flags, so it must be below MAX_QUES, which the
            // refresh loop keeps.
            if (m_ButtonState[iRowIndex].PausePushed)
            {
                imgPause = bmpSmallPauseIconPushed;
            }
            else
            {
                imgPause = bmpSmallPauseIcon;
            }
            graphics.DrawImage(imgPause, 2, buttonY, BUTTON_SIZE, BUTTON_SIZE);

            if (m_ButtonState[iRowIndex].StopPushed)
            {
                imgStop = bmpSmallStopIconPushed;
            }
            else
            {
                imgStop = bmpSmallStopIcon;
            }
            graphics.DrawImage(imgStop, column.Width - BUTTON_SIZE - 2, buttonY, BUTTON_SIZE, BUTTON_SIZE);
            graphics.Dispose();

            return bitmapCell;
        }

        /// <summary>
        /// The checkbox drives TopMost, and FormClosing saves the resulting value.
        /// </summary>
        private void chkMostTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkMostTop.Checked;
        }
    }
}
