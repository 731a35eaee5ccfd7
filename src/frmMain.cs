/*
 * Main window of a player for lists of audio cues: a grid lists the cues, the tabbed panel below
 * edits the selected cue, and the form switches between an editing mode and a playing mode.
 * Selection drives the data path. dgvQueSheet_CurrentCellChanged writes the boxes back into the
 * previously shown cue with SaveDisplayInfoToQueItem and loads the new one with
 * UpdateSelectedQueItemInfo, while each box's change handler also stores its value straight into
 * m_SelectedQueItem, most of them redrawing that cue's row. Grid rows find their cue through the
 * hidden colQueID cell and QueSheetManager; saving or dragging rows renumbers those IDs to row
 * order. Keyboard hook, MIDI and virtual pad input fill the focused trigger box in editing mode
 * and go to QueSheetManager in playing mode. UpdateAllPlayStatus, handed out as a delegate,
 * refreshes icons, progress bars, the level meter and the child windows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using NAudio.Midi;
using NAudio.Wave;

namespace MelbeTro
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Font of the time text drawn into each progress bitmap by CreatePlayingBitmap.
        /// </summary>
        private const string FONT_NAME = "Meiryo UI";

        /// <summary>
        /// Built by SetupControls from tabDetail's pages. Every show or hide of the detail pages
        /// goes through it, so nothing may show or hide them before frmMain_Load has run
        /// SetupControls.
        /// </summary>
        private TabPageManager m_TabMan;
        /// <summary>
        /// Child windows: each is null until first opened. A closed modeless form is disposed, so
        /// every use checks IsDisposed before deciding to reuse it or create a new one.
        /// </summary>
        private frmActiveQue m_wndActiveQue;
        private frmVirtualPad m_wndVirtualPad;
        private frmKeyboard m_wndKeyboard;
        /// <summary>
        /// True while RestoreGrid rebuilds the rows, so that dgvQueSheet_CurrentCellChanged ignores
        /// the current-cell moves that adding rows causes.
        /// </summary>
        private bool m_bEditingDataGridView;
        /// <summary>
        /// Editing or playing, assigned only in ChangeSystemStatus. The drag handlers,
        /// NotifyMidiNoteOn and UpdateControlsStatus branch on it.
        /// </summary>
        private SystemStatus m_Status;
        /// <summary>
        /// Open MIDI input, or null. SetupMidiInputDevice replaces it and frmMain_FormClosing stops
        /// and releases it.
        /// </summary>
        private MidiIn m_MidiIn;
        /// <summary>
        /// Drop indicator state shared by four handlers: DragOver sets it, RowPostPaint draws a
        /// line from it, and DragLeave and DragDrop clear it. The NextRow flag puts the line on the
        /// bottom edge of the target row instead of the top.
        /// </summary>
        private bool m_DropDestinationIsValid;
        private int m_DropDestinationRowIndex;
        private bool m_DropDestinationIsNextRow;

        /// <summary>
        /// The constructor points these at UpdateAllPlayStatus and OnVirtualPadPushed, so other
        /// code can call back into the form through them.
        /// </summary>
        public UpdateAllPlayStatusNotify UpdateAllPlayStatusNotifyFunction;
        public PushVirtualPadNotify PushVirtualPadNotifyFunction;

        /// <summary>
        /// The status bitmaps are loaded once, and the same instance goes into many grid cells. For
        /// that reason no cell code disposes them; SetProgressImage disposes only the per-row
        /// progress bitmaps.
        /// </summary>
        private LevelMeter m_LevelMeter = new LevelMeter();
        private Bitmap m_bmpStop = Properties.Resources.Stop;
        private Bitmap m_bmpPlay = Properties.Resources.Play;
        private Bitmap m_bmpPause = Properties.Resources.Pause;
        private Bitmap m_bmpError = Properties.Resources.Error;
        /// <summary>
        /// Row whose cue the boxes show. -1 means none, and it also makes SaveDisplayInfoToQueItem
        /// skip its write-back. Several handlers set -1 before moving the current cell, so the
        /// boxes are reloaded rather than written into a row that now holds another cue.
        /// </summary>
        private int m_LastSelectedRowIndex = -1;
        /// <summary>
        /// Path used by 上書き保存. The default is a bare file name, so File.Exists tests it against the
        /// working directory.
        /// </summary>
        private string m_QueSheetFileName = "新しいキューシート.qst";
        private Bitmap m_bmpGreenOn = Properties.Resources.GreenOn;
        private Bitmap m_bmpGreenOff = Properties.Resources.GreenOff;

        /// <summary>
        /// Cue shown in the detail tabs. Other code may read it, but only this form assigns it; the
        /// change handlers of the detail controls write into it.
        /// </summary>
        public QueItem m_SelectedQueItem { get; private set; }

        public SystemStatus SystemStatus
        {
            get { return m_Status; }
        }

        /// <summary>
        /// Row pressed with the left button in this grid, or -1. CellMouseMove starts a drag from
        /// it, and DragEnter, DragOver and DragDrop treat a value other than -1 as a row move
        /// within this grid.
        /// </summary>
        public int m_OwnBeginGrabRowIndex { get; private set; }

        /// <summary>
        /// InitializeComponent creates the controls before the wheel handler is attached.
        /// LoadConfig swaps in the saved ConfigManager instance before frmMain_Load reads any
        /// setting from it.
        /// </summary>
        public frmMain()
        {
            m_OwnBeginGrabRowIndex = -1;
            InitializeComponent();
            this.MouseWheel += new MouseEventHandler(frmMain_MouseWheel);
            LoadConfig();
            UpdateAllPlayStatusNotifyFunction = new UpdateAllPlayStatusNotify(UpdateAllPlayStatus);
            PushVirtualPadNotifyFunction = new PushVirtualPadNotify(OnVirtualPadPushed);
        }

        ~frmMain()
        {
            m_bmpStop.Dispose();
            m_bmpPlay.Dispose();
            m_bmpPause.Dispose();
            m_bmpError.Dispose();
            m_bmpGreenOn.Dispose();
            m_bmpGreenOff.Dispose();
        }

        /// <summary>
        /// The LED is off when MIDI input is not in use, there is no open input, the device is
        /// unset (-1), or the configured index is past the connected device count.
        /// </summary>
        public Image GetMidiLEDImage()
        {
            if (!ConfigManager.GetInstance().IsUseMidiInDevice || m_MidiIn == null || ConfigManager.GetInstance().MidiInDeviceNo == -1 || MidiIn.NumberOfDevices <= ConfigManager.GetInstance().MidiInDeviceNo)
            {
                return m_bmpGreenOff;
            }
            return m_bmpGreenOn;
        }

        /// <summary>
        /// Sets the start trigger only. PadID mode writes the pad number and any other mode writes
        /// the MIDI note. Reloading the boxes through UpdateSelectedQueItemInfo shows the new
        /// value, and the pad window then redraws its labels.
        /// </summary>
        public void SetQueItemToVirtualPad(SendMode mode, int nValue)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            if (mode == SendMode.PadID)
            {
                m_SelectedQueItem.StartTrigger.PadID = nValue;
            }
            else
            {
                m_SelectedQueItem.StartTrigger.NoteNo = nValue;
            }
            UpdateSelectedQueItemInfo(m_SelectedQueItem);
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Window geometry and child windows are restored only when IsRestoreWindow is set.
        /// SetupControls comes before any call that shows or hides detail pages, because it is what
        /// builds m_TabMan.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.Text = "新しいキューシート";
            if (ConfigManager.GetInstance().IsRestoreWindow)
            {
                Size formSize = Properties.Settings.Default.MainFormSize;
                // A saved size with zero width or zero height leaves the designer's size and
                // position in place.
                if (formSize.Width != 0)
                {
                    if (formSize.Height != 0)
                    {
                        WindowState = Properties.Settings.Default.MainFormState;
                        // A form saved while minimized opens in the normal state instead.
                        if (WindowState == FormWindowState.Minimized)
                        {
                            WindowState = FormWindowState.Normal;
                        }
                        Location = Properties.Settings.Default.MainFormLocation;
                        Size = Properties.Settings.Default.MainFormSize;
                    }
                }
                if (Properties.Settings.Default.ActiveQueFormShow)
                {
                    m_wndActiveQue = new frmActiveQue(this);
                    m_wndActiveQue.Show();
                }
                if (Properties.Settings.Default.VirtualPadFormShow)
                {
                    m_wndVirtualPad = new frmVirtualPad(this);
                    m_wndVirtualPad.Show();
                }
                if (Properties.Settings.Default.KeyboardFormShow)
                {
                    m_wndKeyboard = new frmKeyboard(this);
                    m_wndKeyboard.Show();
                }
            }
            SetupControls();
            SoundManager.GetInstance().Initialize(this);
            m_LevelMeter.Initialize(picLevelLeft, picLevelRight);
            SetupMidiInputDevice();
            // The menu bar's visibility is toggled once at load. After that, frmMain_KeyDown
            // toggles it each time a key is pressed with Alt held.
            SwitchMainMenuShowStatus();
        }

        /// <summary>
        /// Wheel turns move the master fader. The setting picks how many delta units make one step
        /// of Decivel: 0 gives 30, 1 gives 60, 2 gives 120, and anything else gives 240. One notch
        /// (Delta 120) therefore adds 4 at setting 0, 1 at setting 2 and 0.5 at setting 3. Turning
        /// the wheel toward the user gives a negative delta and lowers it.
        /// </summary>
        private void frmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            float wheelUnit = 120f;
            if (ConfigManager.GetInstance().WheelToVolumeAmount == 0)
            {
                wheelUnit = 30f;
            }
            else if (ConfigManager.GetInstance().WheelToVolumeAmount == 1)
            {
                wheelUnit = 60f;
            }
            else if (ConfigManager.GetInstance().WheelToVolumeAmount == 2)
            {
                wheelUnit = 120f;
            }
            else
            {
                wheelUnit = 240f;
            }
            float delta = e.Delta / wheelUnit;
            faderMasterVolume.Decivel += delta;
        }

        /// <summary>
        /// Closes any open MIDI input and opens the configured device again. MIDI input turned off,
        /// a device number of -1, or one past the count of connected devices, leaves MIDI closed.
        /// </summary>
        private void SetupMidiInputDevice()
        {
            // The LED is set twice: here against the input that is still open, and again once the
            // new input has started. An early return leaves the first result on screen.
            imgMidiConStatus.Image = GetMidiLEDImage();
            if (m_MidiIn != null)
            {
                m_MidiIn.Close();
                m_MidiIn.Dispose();
                m_MidiIn = null;
            }
            if (!ConfigManager.GetInstance().IsUseMidiInDevice || MidiIn.NumberOfDevices <= ConfigManager.GetInstance().MidiInDeviceNo || ConfigManager.GetInstance().MidiInDeviceNo == -1)
            {
                return;
            }
            // MidiIn raises these events from its own callback, not the UI thread. That is why
            // both handlers only queue their work with BeginInvoke.
            m_MidiIn = new MidiIn(ConfigManager.GetInstance().MidiInDeviceNo);
            m_MidiIn.MessageReceived += new EventHandler<MidiInMessageEventArgs>(midiIn_MessageReceived);
            m_MidiIn.ErrorReceived += new EventHandler<MidiInMessageEventArgs>(midiIn_ErrorReceived);
            m_MidiIn.Start();
            imgMidiConStatus.Image = GetMidiLEDImage();
        }

        /// <summary>
        /// Nothing here cancels the close. Settings are saved before the child windows are closed,
        /// so each window's Visible flag is still the one the user left.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SoundManager.GetInstance().Halt();
            Properties.Settings.Default.MainFormState = WindowState;
            // While maximized, RestoreBounds holds the normal-state bounds. A window closed
            // maximized therefore still keeps its normal size and position for the next start.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.MainFormLocation = Location;
                Properties.Settings.Default.MainFormSize = Size;
            }
            else
            {
                Properties.Settings.Default.MainFormLocation = RestoreBounds.Location;
                Properties.Settings.Default.MainFormSize = RestoreBounds.Size;
            }
            if (m_wndActiveQue != null)
            {
                Properties.Settings.Default.ActiveQueFormShow = m_wndActiveQue.Visible;
            }
            else
            {
                Properties.Settings.Default.ActiveQueFormShow = false;
            }
            if (m_wndVirtualPad != null)
            {
                Properties.Settings.Default.VirtualPadFormShow = m_wndVirtualPad.Visible;
            }
            else
            {
                Properties.Settings.Default.VirtualPadFormShow = false;
            }
            if (m_wndKeyboard != null)
            {
                Properties.Settings.Default.KeyboardFormShow = m_wndKeyboard.Visible;
            }
            else
            {
                Properties.Settings.Default.KeyboardFormShow = false;
            }
            Properties.Settings.Default.Save();
            if (m_wndActiveQue != null && !m_wndActiveQue.IsDisposed)
            {
                m_wndActiveQue.Close();
            }
            if (m_wndVirtualPad != null && !m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad.Close();
            }
            if (m_wndKeyboard != null && !m_wndKeyboard.IsDisposed)
            {
                m_wndKeyboard.Close();
            }
            // Errors during MIDI and audio teardown are only traced, so the window still closes.
            try
            {
                if (m_MidiIn != null)
                {
                    m_MidiIn.Stop();
                    m_MidiIn.Dispose();
                    m_MidiIn = null;
                }
                SoundManager.GetInstance().StopAllQueItem();
                SoundManager.GetInstance().Dispose();
                QueSheetManager.GetInstance().Dispose();
            }
            catch (Exception ex)
            {
                Trace.Write(string.Format("Exception occured. [{0}]\n", ex.Message));
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_DEVICECHANGE arrives for device changes in general, not only MIDI. Each one
            // reopens the MIDI input, so the configured index is checked against the new device
            // count. WM_MBUTTONDOWN reaches this window only for presses on the form's own client
            // area, not on child controls.
            WINDOW_MESSAGES msg = (WINDOW_MESSAGES)m.Msg;
            if (msg == WINDOW_MESSAGES.WM_DEVICECHANGE)
            {
                SetupMidiInputDevice();
            }
            else if (msg == WINDOW_MESSAGES.WM_MBUTTONDOWN)
            {
                NotifyMiddleMouseButtonDown();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Hiding the menu moves the top controls up by the menu height and grows splitContainer by
        /// the same amount, so its bottom edge stays put; showing the menu reverses both. With the
        /// designer's 24-pixel menu, hiding it moves cmdExec from 31 to 7 and splitContainer from
        /// 71 to 47, and its height goes from 505 to 529.
        /// </summary>
        private void SwitchMainMenuShowStatus()
        {
            this.SuspendLayout();
            int menuHeight = menuStrip.Height;
            if (menuStrip.Visible)
            {
                menuStrip.Visible = false;
                cmdExec.Top -= menuHeight;
                pnlLevelMeter.Top -= menuHeight;
                lblMidiConStatus.Top -= menuHeight;
                imgMidiConStatus.Top -= menuHeight;
                splitContainer.Top -= menuHeight;
                splitContainer.Height += menuHeight;
            }
            else
            {
                menuStrip.Visible = true;
                cmdExec.Top += menuHeight;
                pnlLevelMeter.Top += menuHeight;
                lblMidiConStatus.Top += menuHeight;
                imgMidiConStatus.Top += menuHeight;
                splitContainer.Top += menuHeight;
                splitContainer.Height -= menuHeight;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// DoubleBuffered is protected on DataGridView, so it is turned on through reflection. An
        /// image column's default NullValue is an error glyph; clearing it makes empty status and
        /// progress cells draw nothing. The detail tabs stay hidden until a cue is selected.
        /// </summary>
        private bool SetupControls()
        {
            Type gridType = typeof(DataGridView);
            PropertyInfo doubleBuffered = gridType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            doubleBuffered.SetValue(dgvQueSheet, true, null);
            dgvQueSheet.Columns["colStatusImage"].DefaultCellStyle.NullValue = null;
            dgvQueSheet.Columns["colProgress"].DefaultCellStyle.NullValue = null;
            m_TabMan = new TabPageManager(tabDetail);
            m_TabMan.ChangeAllTabPageVisible(false);
            tsProgress.Visible = false;
            return true;
        }

        /// <summary>
        /// Adds an empty cue with no file; its title keeps whatever QueItem starts with.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            AddNewItem("");
        }

        /// <summary>
        /// A non-empty name sets the file and a title taken from the name without its extension, so
        /// C:\a\intro.wav gives "intro". The audio is not checked here; dgvQueSheet_DragDrop does
        /// that after this returns.
        /// </summary>
        private void AddNewItem(string strFileName)
        {
            QueSheetManager manager = QueSheetManager.GetInstance();
            QueItem item = new QueItem();
            if (strFileName.Length != 0)
            {
                item.FileName = strFileName;
                item.Title = Path.GetFileNameWithoutExtension(strFileName);
            }
            manager.AddQue(item);
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(dgvQueSheet);
            int rowIndex = dgvQueSheet.Rows.Add(row);
            // The row gets its ID before the current cell moves to it, so the selection handler
            // finds the item. That handler first writes the boxes back into the previous cue and
            // reloads them, and any box whose text changes then is stored into the selected cue
            // and redraws that cue's row.
            dgvQueSheet["colQueID", rowIndex].Value = item.QueID.ToString();
            dgvQueSheet.Rows[rowIndex].Selected = true;
            // Column 1 is colStatusImage. Column 0 is the hidden colQueID, and the grid refuses a
            // hidden cell as the current cell.
            dgvQueSheet.CurrentCell = dgvQueSheet[1, rowIndex];
            // Assigned again here, because the selection handler sets it only when SelectedRows is
            // non-empty.
            m_SelectedQueItem = item;
            dgvQueSheet["colQueNo", rowIndex].Value = item.QueNo.ToString();
            dgvQueSheet["colTrigger", rowIndex].Value = item.TriggerName;
            dgvQueSheet["colTitle", rowIndex].Value = item.Title;
            // The row is filled in full here. UpdateSelectedQueItemInfo then loads the boxes and
            // rewrites the row once more through UpdateGridRow, this time including the progress
            // image.
            switch (item.PlayStatus)
            {
                case Status.Playing:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPlay;
                    break;
                case Status.Stopped:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpStop;
                    break;
                case Status.Paused:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPause;
                    break;
                case Status.Error:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpError;
                    break;
            }
            dgvQueSheet["colVolume", rowIndex].Value = GetVolumeString(item.DecivelValue);
            dgvQueSheet["colPan", rowIndex].Value = GetPanString(item.PanValue);
            UpdateSelectedQueItemInfo(m_SelectedQueItem);
        }

        /// <summary>
        /// Removes the item from the manager and deletes the row under the current cell. With
        /// `FullRowSelect` on and `MultiSelect` off, that is the selected row.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (dgvQueSheet.SelectedRows.Count == 0 || m_SelectedQueItem == null)
            {
                return;
            }
            QueSheetManager.GetInstance().RemoveQue(m_SelectedQueItem);
            dgvQueSheet.Rows.RemoveAt(dgvQueSheet.CurrentCell.RowIndex);
            // A remembered index that is no longer a row falls back to row 0. Resetting the index
            // to -1 before the explicit handler call makes the handler reload the boxes from the
            // row now current without writing them into any cue.
            if (0 < dgvQueSheet.SelectedRows.Count && m_LastSelectedRowIndex != -1)
            {
                int rowIndex = m_LastSelectedRowIndex;
                if (dgvQueSheet.Rows.Count <= rowIndex)
                {
                    rowIndex = 0;
                }
                dgvQueSheet.CurrentCell = dgvQueSheet[1, rowIndex];
                m_LastSelectedRowIndex = -1;
                dgvQueSheet_CurrentCellChanged(dgvQueSheet, new EventArgs());
            }
        }

        /// <summary>
        /// Rewrites every column of the cue's row from the item, then rebuilds its progress image.
        /// The change handlers of the detail boxes call this on each edit, so the grid follows the
        /// boxes as they are typed.
        /// </summary>
        private void UpdateGridRow(int nQueID)
        {
            QueSheetManager manager = QueSheetManager.GetInstance();
            QueItem item = manager.GetQueItemFromID(nQueID);
            int rowIndex = GetGridRowIndexFromQueID(nQueID);
            dgvQueSheet["colQueID", rowIndex].Value = item.QueID.ToString();
            dgvQueSheet["colQueNo", rowIndex].Value = item.QueNo.ToString();
            dgvQueSheet["colTrigger", rowIndex].Value = item.TriggerName;
            dgvQueSheet["colTitle", rowIndex].Value = item.Title;
            switch (item.PlayStatus)
            {
                case Status.Playing:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPlay;
                    break;
                case Status.Stopped:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpStop;
                    break;
                case Status.Paused:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPause;
                    break;
                case Status.Error:
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpError;
                    break;
            }
            dgvQueSheet["colVolume", rowIndex].Value = GetVolumeString(item.DecivelValue);
            dgvQueSheet["colPan", rowIndex].Value = GetPanString(item.PanValue);
            SetProgressImage(rowIndex, item);
        }

        /// <summary>
        /// Per-tick refresh called from UpdateAllPlayStatus. It updates only the status icon and
        /// the progress bar, and does nothing for a cue that has no row. A cue that is still
        /// loading shows the stop icon whatever its status.
        /// </summary>
        private void UpdateGridRowOnlyPlayInfo(int nQueID)
        {
            QueSheetManager manager = QueSheetManager.GetInstance();
            QueItem item = manager.GetQueItemFromID(nQueID);
            int rowIndex = GetGridRowIndexFromQueID(nQueID);
            if (rowIndex < 0)
            {
                return;
            }
            if (item.IsLoading)
            {
                dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpStop;
            }
            else
            {
                switch (item.PlayStatus)
                {
                    case Status.Playing:
                        dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPlay;
                        break;
                    case Status.Stopped:
                        dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpStop;
                        break;
                    case Status.Paused:
                        dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpPause;
                        break;
                    case Status.Error:
                        dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpError;
                        break;
                }
            }
            SetProgressImage(rowIndex, item);
        }

        /// <summary>
        /// Puts a new progress image in the row's cell. The previous one is released once the new
        /// one is in the cell.
        /// </summary>
        private void SetProgressImage(int rowIndex, QueItem item)
        {
            Image oldProgress = dgvQueSheet["colProgress", rowIndex].Value as Image;
            dgvQueSheet["colProgress", rowIndex].Value = CreatePlayingBitmap(item);
            if (oldProgress != null)
            {
                oldProgress.Dispose();
            }
        }

        /// <summary>
        /// Draws a bar as wide as colProgress and as tall as the first row; every row shares the
        /// template height of 21. The lime part is the read position's share of the length: at 140
        /// pixels wide with Position a quarter of Length, 35 pixels are lime and the rest mint. The
        /// time text, for example 01:05 / 03:20, is right-aligned 10 pixels in from the right edge.
        /// The method returns null, which draws nothing, when the grid is empty or the cue has no
        /// reader or player.
        /// </summary>
        private Bitmap CreatePlayingBitmap(QueItem item)
        {
            if (dgvQueSheet.Rows.Count == 0 || item.Reader == null || item.WavePlayer == null)
            {
                return null;
            }
            DataGridViewRow row = dgvQueSheet.Rows[0];
            DataGridViewColumn column = dgvQueSheet.Columns["colProgress"];
            Bitmap bitmap = new Bitmap(column.Width, row.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            double length = item.Reader.Length;
            double position = item.Reader.Position;
            double ratio = position / length;
            int progressWidth = (int)(column.Width * ratio);
            graphics.FillRectangle(Brushes.Lime, new Rectangle(0, 0, progressWidth, row.Height));
            // The second rectangle starts at progressWidth and keeps the full column width. The
            // part that runs past the bitmap edge is clipped.
            graphics.FillRectangle(Brushes.MintCream, new Rectangle(progressWidth, 0, column.Width, row.Height));
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Alignment = StringAlignment.Far;
            using (Font font = new Font(FONT_NAME, 10f, FontStyle.Regular, GraphicsUnit.Point))
            {
                Rectangle textRect = new Rectangle(0, 0, column.Width - 10, row.Height);
                string text = string.Format("{0} / {1}", item.Reader.CurrentTime.ToString("mm\\:ss"), item.Reader.TotalTime.ToString("mm\\:ss"));
                graphics.DrawString(text, font, Brushes.Black, textRect, format);
                format.Dispose();
            }
            // The 2-pixel border is drawn one pixel short in both directions, so its right and
            // bottom edges stay inside the bitmap.
            Pen pen = new Pen(Color.Black, 2f);
            graphics.DrawRectangle(pen, new Rectangle(0, 0, column.Width - 1, row.Height - 1));
            pen.Dispose();
            graphics.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Rebuilds the grid from QueSheetManager's list in list order, one row per cue, each
        /// starting with the stop icon and no progress image. A cue whose CheckAudioFile fails gets
        /// the error icon, and only the first failure shows a message box. The selection handler is
        /// silenced during the rebuild and then run once by hand. Setting a cell that is already
        /// current raises no event, and with m_LastSelectedRowIndex at -1 the boxes load from row 0
        /// and nothing is written back. An empty list leaves no current cell, and the handler then
        /// hides the tabs.
        /// </summary>
        private void RestoreGrid()
        {
            m_bEditingDataGridView = true;
            m_LastSelectedRowIndex = -1;
            dgvQueSheet.Rows.Clear();
            QueSheetManager manager = QueSheetManager.GetInstance();
            bool errorShown = false;
            foreach (QueItem item in manager.QueItemList)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvQueSheet);
                int rowIndex = dgvQueSheet.Rows.Add(row);
                dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpStop;
                dgvQueSheet["colQueID", rowIndex].Value = item.QueID.ToString();
                dgvQueSheet["colQueNo", rowIndex].Value = item.QueNo.ToString();
                dgvQueSheet["colTrigger", rowIndex].Value = item.TriggerName;
                dgvQueSheet["colTitle", rowIndex].Value = item.Title;
                dgvQueSheet["colVolume", rowIndex].Value = GetVolumeString(item.DecivelValue);
                dgvQueSheet["colPan", rowIndex].Value = GetPanString(item.PanValue);
                if (!item.CheckAudioFile())
                {
                    dgvQueSheet["colStatusImage", rowIndex].Value = m_bmpError;
                    if (!errorShown)
                    {
                        MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        errorShown = true;
                    }
                }
                dgvQueSheet["colProgress", rowIndex].Value = null;
            }
            m_bEditingDataGridView = false;
            if (0 < dgvQueSheet.Rows.Count)
            {
                dgvQueSheet.CurrentCell = dgvQueSheet[1, 0];
            }
            dgvQueSheet_CurrentCellChanged(dgvQueSheet, new EventArgs());
        }

        /// <summary>
        /// Double-click toggles one cue. A playing cue stops; any other status, paused or stopped,
        /// goes through PlayQueItem. e.RowIndex is -1 on the header row, which is ignored.
        /// </summary>
        private void dgvQueSheet_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null || e.RowIndex < 0)
            {
                return;
            }
            int queID = int.Parse(dgvQueSheet["colQueID", e.RowIndex].Value.ToString());
            QueSheetManager manager = QueSheetManager.GetInstance();
            QueItem item = manager.GetQueItemFromID(queID);
            if (item.PlayStatus == Status.Playing)
            {
                SoundManager.GetInstance().StopQueItem(item);
                return;
            }
            if (!SoundManager.GetInstance().PlayQueItem(item))
            {
                MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// FilterIndex counts from 1, so the dialog opens on the all-files filter rather than the
        /// WAV filter. The full path is stored before the check. When CheckAudioFile fails, the
        /// method returns before the title and the boxes are updated.
        /// </summary>
        private void cmdRefFile_Click(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                m_TabMan.ChangeAllTabPageVisible(false);
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = "";
            dialog.Filter = "音声ファイル(*.wav;*.wave)|*.wav;*.wave|すべてのファイル(*.*)|*.*";
            dialog.FilterIndex = 2;
            dialog.Title = "オーディオファイルを選択してください";
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                m_SelectedQueItem.FileName = fileInfo.FullName;
                if (!m_SelectedQueItem.CheckAudioFile())
                {
                    MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                m_SelectedQueItem.Title = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                UpdateSelectedQueItemInfo(m_SelectedQueItem);
            }
        }

        /// <summary>
        /// Loads the item into every detail control and redraws its row. Each write below raises
        /// that control's change handler, which stores the value into m_SelectedQueItem. When item
        /// is m_SelectedQueItem, those writes store back the values just read.
        /// </summary>
        private void UpdateSelectedQueItemInfo(QueItem item)
        {
            if (item == null)
            {
                m_TabMan.ChangeAllTabPageVisible(false);
                return;
            }
            m_TabMan.ChangeAllTabPageVisible(true);
            txtQueNo.Text = item.QueNo.ToString();
            txtTitle.Text = item.Title;
            txtFileName.Text = item.FileName;
            if (item.Reader != null)
            {
                tpkLength.Value = item.Reader.TotalTime;
            }
            else
            {
                tpkLength.Value = TimeSpan.Zero;
            }
            // The four arrays line up by index with triggers: 0 is play/stop, 1 pause, 2 fade-in
            // and 3 fade-out. Reordering one array without the others would load a box from
            // another trigger.
            TextBox[] keyBoxes = new TextBox[] { txtKeyPlay, txtKeyPause, txtKeyFadeIn, txtKeyFadeOut };
            TextBox[] midiBoxes = new TextBox[] { txtMidiPlay, txtMidiPause, txtMidiFadeIn, txtMidiFadeOut };
            TextBox[] padBoxes = new TextBox[] { txtPadPlay, txtPadPause, txtPadFadeIn, txtPadFadeOut };
            QueTrigger[] triggers = new QueTrigger[] { item.StartTrigger, item.PauseTrigger, item.FadeInTrigger, item.FadeOutTrigger };
            for (int i = 0; i < triggers.Length; i++)
            {
                // A null key shows an empty box, and -1 is the unset value for note and pad
                // numbers. Key.ToString() gives the enum name, such as F1, which the key change
                // handlers parse back.
                if (triggers[i].Key.HasValue)
                {
                    keyBoxes[i].Text = triggers[i].Key.ToString();
                }
                else
                {
                    keyBoxes[i].Text = "";
                }
                if (triggers[i].NoteNo != -1)
                {
                    midiBoxes[i].Text = triggers[i].NoteNo.ToString();
                }
                else
                {
                    midiBoxes[i].Text = "";
                }
                if (triggers[i].PadID != -1)
                {
                    padBoxes[i].Text = triggers[i].PadID.ToString();
                }
                else
                {
                    padBoxes[i].Text = "";
                }
            }
            txtFadeInTime.Text = item.FadeInTime.ToString();
            txtFadeOutTime.Text = item.FadeOutTime.ToString();
            trbVolume.Volume = item.VolumeValue;
            // The stored pan runs from -1 to 1, as the channel takes it, with the opposite sign to
            // the slider's -100 to 100. Reading and writing both convert it, so the round trip is
            // unchanged.
            trbPan.PanValue = item.PanValue * -100f;
            tpkDelayBy.Value = item.DelayBy;
            tpkSkipOver.Value = item.SkipOver;
            tpkEndPos.Value = item.EndPos;
            chkLoop.Checked = item.IsLoop;
            // The waveform button needs loaded audio; cmdWaveformPlayPos_Click checks the same
            // flag again.
            cmdWaveformPlayPos.Enabled = item.IsAudioLoaded;
            UpdateGridRow(item.QueID);
        }

        /// <summary>
        /// Resets the play-condition controls for a row whose ID cell is still empty, as in
        /// AddNewItem before the ID is written. The detail and trigger boxes are left as they are.
        /// </summary>
        private void InitializeTabControls()
        {
            trbVolume.Decivel = 0f;
            trbPan.PanValue = 0f;
            tpkDelayBy.Value = TimeSpan.Zero;
            tpkSkipOver.Value = TimeSpan.Zero;
            tpkEndPos.Value = TimeSpan.Zero;
            chkLoop.Checked = false;
            cmdWaveformPlayPos.Enabled = false;
        }

        /// <summary>
        /// Writes the boxes back into item. It is skipped when m_LastSelectedRowIndex is -1, which
        /// is how callers ask for a reload without a write-back. A cue number that does not parse
        /// becomes 0, and an empty key box stores null.
        /// </summary>
        private void SaveDisplayInfoToQueItem(QueItem item)
        {
            if (item == null || m_LastSelectedRowIndex == -1)
            {
                return;
            }
            try
            {
                item.QueNo = int.Parse(txtQueNo.Text);
            }
            catch (Exception)
            {
                item.QueNo = 0;
            }
            item.Title = txtTitle.Text;
            item.FileName = txtFileName.Text;
            TextBox[] keyBoxes = new TextBox[] { txtKeyPlay, txtKeyPause, txtKeyFadeIn, txtKeyFadeOut };
            TextBox[] midiBoxes = new TextBox[] { txtMidiPlay, txtMidiPause, txtMidiFadeIn, txtMidiFadeOut };
            TextBox[] padBoxes = new TextBox[] { txtPadPlay, txtPadPause, txtPadFadeIn, txtPadFadeOut };
            QueTrigger[] triggers = new QueTrigger[] { item.StartTrigger, item.PauseTrigger, item.FadeInTrigger, item.FadeOutTrigger };
            for (int i = 0; i < triggers.Length; i++)
            {
                if (keyBoxes[i].Text.Length == 0)
                {
                    triggers[i].Key = null;
                }
                else
                {
                    // The key text was written from Keys.ToString(), either by the editing hook or
                    // by UpdateSelectedQueItemInfo, so it is an enum name such as Space.
                    triggers[i].Key = (Keys)Enum.Parse(typeof(Keys), keyBoxes[i].Text);
                }
                if (midiBoxes[i].Text.Length == 0)
                {
                    triggers[i].NoteNo = -1;
                }
                else
                {
                    int noteNo;
                    if (!int.TryParse(midiBoxes[i].Text, out noteNo))
                    {
                        noteNo = -1;
                    }
                    triggers[i].NoteNo = noteNo;
                }
                // TryParse also fails on empty text, so an empty pad box and one holding other
                // text both store -1.
                int padID = -1;
                if (!int.TryParse(padBoxes[i].Text, out padID))
                {
                    triggers[i].PadID = -1;
                }
                else
                {
                    triggers[i].PadID = padID;
                }
            }
            // Bad fade text such as "1o0" is replaced by "0" in the box as well as in the item.
            // Writing the box raises its change handler again, this time with text that parses.
            int fadeTime;
            if (int.TryParse(txtFadeInTime.Text, out fadeTime))
            {
                item.FadeInTime = fadeTime;
            }
            else
            {
                txtFadeInTime.Text = "0";
                item.FadeInTime = 0;
            }
            if (int.TryParse(txtFadeOutTime.Text, out fadeTime))
            {
                item.FadeOutTime = fadeTime;
                return;
            }
            txtFadeOutTime.Text = "0";
            item.FadeOutTime = 0;
        }

        /// <summary>
        /// Linear scan over the hidden ID cells. ToString() lets the cell hold either the string
        /// form set by most writers or the int set by SaveQueSheetFile and MoveGridRow. Returns -1
        /// when no row has the ID.
        /// </summary>
        private int GetGridRowIndexFromQueID(int nQueID)
        {
            for (int i = 0; i < dgvQueSheet.Rows.Count; i++)
            {
                if (nQueID == int.Parse(dgvQueSheet["colQueID", i].Value.ToString()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Central selection step. It is also called by hand after rebuilds, removals, moves and
        /// mouse presses. On a new current row it first writes the boxes into the cue of
        /// m_LastSelectedRowIndex and reloads that cue, then records the new row and loads its cue.
        /// Selecting the same row again does nothing beyond showing the tabs.
        /// </summary>
        private void dgvQueSheet_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_bEditingDataGridView)
            {
                return;
            }
            if (sender == null || dgvQueSheet.CurrentCell == null)
            {
                m_SelectedQueItem = null;
                m_LastSelectedRowIndex = -1;
                // Hiding is deferred through the message queue rather than done here.
                // `ChangeAllTabPageVisible` rebuilds the tab pages, and doing that inside the
                // grid's own CurrentCellChanged event is avoided. The focus moves to the grid
                // first: Mono cannot paint a tab control whose pages are rebuilt while a box on
                // one of them has the focus.
                this.BeginInvoke(new Action(() =>
                {
                    // A row can be current again by now, as after 削除.
                    if (dgvQueSheet.CurrentCell != null)
                    {
                        return;
                    }
                    dgvQueSheet.Focus();
                    m_TabMan.ChangeAllTabPageVisible(false);
                }));
                return;
            }
            // The pages are shown before the same-row check, so the tabs come back even when the
            // row has not changed.
            m_TabMan.ChangeAllTabPageVisible(true);
            if (m_LastSelectedRowIndex == dgvQueSheet.CurrentCell.RowIndex)
            {
                return;
            }
            // The previous row can be gone: Mono moves the current cell while 削除 removes a row,
            // before the row count drops.
            if (m_LastSelectedRowIndex != -1 && m_LastSelectedRowIndex < dgvQueSheet.Rows.Count)
            {
                int lastQueID = int.Parse(dgvQueSheet["colQueID", m_LastSelectedRowIndex].Value.ToString());
                QueItem lastItem = QueSheetManager.GetInstance().GetQueItemFromID(lastQueID);
                SaveDisplayInfoToQueItem(lastItem);
                // If the new row turns out to have no ID yet, the boxes keep showing this reloaded
                // cue.
                UpdateSelectedQueItemInfo(lastItem);
            }
            m_LastSelectedRowIndex = dgvQueSheet.CurrentCell.RowIndex;
            DataGridViewCell currentCell = dgvQueSheet.CurrentCell;
            // A row with no ID yet is the one AddNewItem is still filling, and AddNewItem selects
            // its cue itself.
            if (dgvQueSheet["colQueID", currentCell.RowIndex].Value == null)
            {
                InitializeTabControls();
                return;
            }
            if (0 < dgvQueSheet.SelectedRows.Count)
            {
                // The current cell's row is the selected one, and Mono updates SelectedRows only
                // after this event.
                int queID = int.Parse(dgvQueSheet["colQueID", currentCell.RowIndex].Value.ToString());
                m_SelectedQueItem = QueSheetManager.GetInstance().GetQueItemFromID(queID);
            }
            else
            {
                m_SelectedQueItem = null;
            }
            UpdateSelectedQueItemInfo(m_SelectedQueItem);
        }

        /// <summary>
        /// Status refresh handed out through UpdateAllPlayStatusNotifyFunction. Each cue's
        /// PlayStatus comes from its player's PlaybackState, and a cue with no player gets Error.
        /// The rows of cues that are not skipping are redrawn, the level meter is fed from the
        /// default playback device, and then the child windows refresh. The method returns at once
        /// if the form or the grid is already disposed.
        /// </summary>
        private void UpdateAllPlayStatus()
        {
            if (this.IsDisposed || dgvQueSheet.IsDisposed)
            {
                return;
            }
            QueSheetManager manager = QueSheetManager.GetInstance();
            foreach (QueItem item in manager.QueItemList)
            {
                if (item == null || item.WavePlayer == null)
                {
                    item.PlayStatus = Status.Error;
                }
                else
                {
                    switch (item.WavePlayer.PlaybackState)
                    {
                        case PlaybackState.Playing:
                            item.PlayStatus = Status.Playing;
                            break;
                        case PlaybackState.Paused:
                            item.PlayStatus = Status.Paused;
                            break;
                        case PlaybackState.Stopped:
                            item.PlayStatus = Status.Stopped;
                            break;
                        default:
                            item.PlayStatus = Status.Error;
                            break;
                    }
                    if (!item.IsSkipping)
                    {
                        UpdateGridRowOnlyPlayInfo(item.QueID);
                    }
                }
            }
            // The default multimedia render device is looked up on every call. When it reports two
            // or more channel peaks, the first two feed the left and right bars; with fewer, its
            // master peak feeds both bars.
            NAudio.CoreAudioApi.MMDeviceEnumerator enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator();
            NAudio.CoreAudioApi.MMDevice device = enumerator.GetDefaultAudioEndpoint(NAudio.CoreAudioApi.DataFlow.Render, NAudio.CoreAudioApi.Role.Multimedia);
            if (2 <= device.AudioMeterInformation.PeakValues.Count)
            {
                m_LevelMeter.SetLevelValue(device.AudioMeterInformation.PeakValues[0], device.AudioMeterInformation.PeakValues[1]);
            }
            else
            {
                m_LevelMeter.SetLevelValue(device.AudioMeterInformation.MasterPeakValue, device.AudioMeterInformation.MasterPeakValue);
            }
            if (m_wndActiveQue != null && !m_wndActiveQue.IsDisposed)
            {
                m_wndActiveQue.UpdateAllPlayStatusNotifyFunction();
            }
            if (m_wndVirtualPad != null && !m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad.UpdateAllPlayStatusNotifyFunction();
            }
        }

        /// <summary>
        /// Editing-mode hook. When KeyboardHook accepts a pressed key, its name goes into whichever
        /// key box has the focus, and that box's change handler stores it. Key releases are
        /// ignored.
        /// </summary>
        private void HookKeyboardFunction_Editing(ref KeyboardHook.StateKeyboard s)
        {
            if (s.Stroke != KeyboardHook.Stroke.KEY_DOWN)
            {
                return;
            }
            if (!KeyboardHook.IsEnableKey(s.Key))
            {
                return;
            }
            TextBox[] keyBoxes = new TextBox[] { txtKeyPlay, txtKeyPause, txtKeyFadeIn, txtKeyFadeOut };
            foreach (TextBox box in keyBoxes)
            {
                if (box.Focused)
                {
                    box.Text = s.Key.ToString();
                }
            }
        }

        /// <summary>
        /// Playing-mode hook. Escape halts all sound and is not passed on as a trigger; every other
        /// key press goes to QueSheetManager.
        /// </summary>
        private void HookKeyboardFunction_Playing(ref KeyboardHook.StateKeyboard s)
        {
            if (s.Stroke != KeyboardHook.Stroke.KEY_DOWN)
            {
                return;
            }
            if (s.Key == Keys.Escape)
            {
                SoundManager.GetInstance().Halt();
                return;
            }
            QueSheetManager.GetInstance().NotifyKeyDown(s.Key);
        }

        /// <summary>
        /// Any running hook, possibly the playing one, is stopped before the editing handler is
        /// added and the hook restarted. txtKey_Leave stops the hook again, so key capture lasts
        /// only while a key box has the focus.
        /// </summary>
        private void txtKey_Enter(object sender, EventArgs e)
        {
            if (KeyboardHook.IsHooking)
            {
                KeyboardHook.Stop();
            }
            KeyboardHook.AddEvent(new KeyboardHook.HookHandler(HookKeyboardFunction_Editing));
            KeyboardHook.Start();
        }

        private void txtKey_Leave(object sender, EventArgs e)
        {
            if (KeyboardHook.IsHooking)
            {
                KeyboardHook.Stop();
            }
        }

        /// <summary>
        /// Stops every cue, redraws the selected cue's row and writes its boxes back, then flips
        /// the mode. The write-back runs only while m_LastSelectedRowIndex is set.
        /// </summary>
        private void cmdExec_Click(object sender, EventArgs e)
        {
            SoundManager.GetInstance().StopAllQueItem();
            if (m_SelectedQueItem != null)
            {
                UpdateGridRow(m_SelectedQueItem.QueID);
                SaveDisplayInfoToQueItem(m_SelectedQueItem);
            }
            if (m_Status == SystemStatus.Editing)
            {
                ChangeSystemStatus(SystemStatus.Playing);
                return;
            }
            if (m_Status == SystemStatus.Playing)
            {
                ChangeSystemStatus(SystemStatus.Editing);
            }
        }

        /// <summary>
        /// Mode switch between editing and playing. `UpdateControlsStatus` starts or stops the key
        /// hook for the new mode.
        /// </summary>
        private void ChangeSystemStatus(SystemStatus sts)
        {
            GC.Collect();
            m_Status = sts;
            UpdateControlsStatus();
        }

        /// <summary>
        /// Editing mode stops the hook. Playing mode restarts it with the playing handler, so
        /// trigger keys are caught while playing. Every editing control and every file and settings
        /// menu item is enabled only in editing mode.
        /// </summary>
        private void UpdateControlsStatus()
        {
            if (m_Status == SystemStatus.Editing)
            {
                cmdExec.BackColor = Color.Red;
                cmdExec.Text = "開始";
                tsLabelStatus.Text = "編集モード";
                if (KeyboardHook.IsHooking)
                {
                    KeyboardHook.Stop();
                }
            }
            else if (m_Status == SystemStatus.Playing)
            {
                cmdExec.BackColor = Color.DodgerBlue;
                cmdExec.Text = "停止";
                tsLabelStatus.Text = "再生モード";
                if (KeyboardHook.IsHooking)
                {
                    KeyboardHook.Stop();
                }
                KeyboardHook.AddEvent(new KeyboardHook.HookHandler(HookKeyboardFunction_Playing));
                KeyboardHook.Start();
            }
            pageDetail.Enabled = m_Status == SystemStatus.Editing;
            pageTrigger.Enabled = m_Status == SystemStatus.Editing;
            pagePlayCond.Enabled = m_Status == SystemStatus.Editing;
            cmdAdd.Enabled = m_Status == SystemStatus.Editing;
            新規作成NToolStripMenuItem.Enabled = m_Status == SystemStatus.Editing;
            開くOToolStripMenuItem.Enabled = m_Status == SystemStatus.Editing;
            上書き保存SToolStripMenuItem.Enabled = m_Status == SystemStatus.Editing;
            名前を付けて保存AToolStripMenuItem.Enabled = m_Status == SystemStatus.Editing;
            設定CToolStripMenuItem.Enabled = m_Status == SystemStatus.Editing;
            cmdRemove.Enabled = m_Status == SystemStatus.Editing;
            cmdUp.Enabled = m_Status == SystemStatus.Editing;
            cmdDown.Enabled = m_Status == SystemStatus.Editing;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape halts
        /// all sound in either mode. Any key with Alt held, Alt alone included, toggles the menu
        /// bar.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                SoundManager.GetInstance().Halt();
                return;
            }
            if ((e.Modifiers & Keys.Alt) == Keys.Alt)
            {
                SwitchMainMenuShowStatus();
            }
        }

        /// <summary>
        /// Text that is not a Keys name, including the empty text the clear button leaves, is
        /// stored as Keys.Escape here, not as null. The row is redrawn and the keyboard window
        /// refreshes its key labels.
        /// </summary>
        private void txtKeyPlay_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            Keys key;
            if (!Enum.TryParse<Keys>(txtKeyPlay.Text, out key))
            {
                key = Keys.Escape;
            }
            m_SelectedQueItem.StartTrigger.Key = key;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndKeyboard != null)
            {
                m_wndKeyboard.UpdateKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop key box, applied to the pause trigger.
        /// </summary>
        private void txtKeyPause_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            Keys key;
            if (!Enum.TryParse<Keys>(txtKeyPause.Text, out key))
            {
                key = Keys.Escape;
            }
            m_SelectedQueItem.PauseTrigger.Key = key;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndKeyboard != null)
            {
                m_wndKeyboard.UpdateKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop key box, applied to the fade-in trigger.
        /// </summary>
        private void txtKeyFadeIn_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            Keys key;
            if (!Enum.TryParse<Keys>(txtKeyFadeIn.Text, out key))
            {
                key = Keys.Escape;
            }
            m_SelectedQueItem.FadeInTrigger.Key = key;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndKeyboard != null)
            {
                m_wndKeyboard.UpdateKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop key box, applied to the fade-out trigger.
        /// </summary>
        private void txtKeyFadeOut_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            Keys key;
            if (!Enum.TryParse<Keys>(txtKeyFadeOut.Text, out key))
            {
                key = Keys.Escape;
            }
            m_SelectedQueItem.FadeOutTrigger.Key = key;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndKeyboard != null)
            {
                m_wndKeyboard.UpdateKeys();
            }
        }

        /// <summary>
        /// Swaps the current row's cell values with the row above through a cloned row. The ID cell
        /// is swapped too, so each row still finds its own cue; QueIDs and the manager's list order
        /// are not changed. With rows A, B, C and B current, the grid becomes B, A, C and row 0
        /// becomes current.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            if (dgvQueSheet.Rows.Count <= 1 || dgvQueSheet.CurrentCell == null || dgvQueSheet.CurrentCell.RowIndex <= 0)
            {
                return;
            }
            int rowIndex = dgvQueSheet.CurrentCell.RowIndex;
            DataGridViewRow temp = (DataGridViewRow)dgvQueSheet.Rows[rowIndex].Clone();
            SetGridRowValues(temp, dgvQueSheet.Rows[rowIndex]);
            SetGridRowValues(dgvQueSheet.Rows[rowIndex], dgvQueSheet.Rows[rowIndex - 1]);
            SetGridRowValues(dgvQueSheet.Rows[rowIndex - 1], temp);
            // Row rowIndex now holds the other cue, so the index is cleared to stop the selection
            // handler from writing the boxes into it.
            m_LastSelectedRowIndex = -1;
            dgvQueSheet.CurrentCell = dgvQueSheet.Rows[rowIndex - 1].Cells[1];
        }

        /// <summary>
        /// Copies cell by cell by position. Both rows come from the same grid, so the positions
        /// match column for column.
        /// </summary>
        private void SetGridRowValues(DataGridViewRow rowTarget, DataGridViewRow rowSrc)
        {
            for (int i = 0; i < rowSrc.Cells.Count; i++)
            {
                rowTarget.Cells[i].Value = rowSrc.Cells[i].Value;
            }
        }

        /// <summary>
        /// Mirror of cmdUp_Click, with the guard excluding the last row. Rows A, B, C with B
        /// current become A, C, B, and row 2 becomes current.
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            if (dgvQueSheet.Rows.Count <= 1 || dgvQueSheet.CurrentCell == null || dgvQueSheet.CurrentCell.RowIndex == dgvQueSheet.Rows.Count - 1)
            {
                return;
            }
            int rowIndex = dgvQueSheet.CurrentCell.RowIndex;
            DataGridViewRow temp = (DataGridViewRow)dgvQueSheet.Rows[rowIndex].Clone();
            SetGridRowValues(temp, dgvQueSheet.Rows[rowIndex]);
            SetGridRowValues(dgvQueSheet.Rows[rowIndex], dgvQueSheet.Rows[rowIndex + 1]);
            SetGridRowValues(dgvQueSheet.Rows[rowIndex + 1], temp);
            m_LastSelectedRowIndex = -1;
            dgvQueSheet.CurrentCell = dgvQueSheet.Rows[rowIndex + 1].Cells[1];
        }

        /// <summary>
        /// One handler serves all four key clear buttons: the button's position in buttons picks
        /// the box at the same position. Clearing raises that box's change handler, which stores
        /// the result.
        /// </summary>
        private void cmdClearTriggerKey_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = new TextBox[] { txtKeyPlay, txtKeyPause, txtKeyFadeIn, txtKeyFadeOut };
            Button[] buttons = new Button[] { cmdClearKeyPlay, cmdClearKeyPause, cmdClearKeyFadeIn, cmdClearKeyFadeOut };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (buttons[i].Equals(sender))
                {
                    boxes[i].Clear();
                }
            }
        }

        /// <summary>
        /// Same mapping for the MIDI boxes. The cleared box's change handler stores -1 and blanks
        /// the note name label.
        /// </summary>
        private void cmdClearMidiClick(object sender, EventArgs e)
        {
            TextBox[] boxes = new TextBox[] { txtMidiPlay, txtMidiPause, txtMidiFadeIn, txtMidiFadeOut };
            Button[] buttons = new Button[] { cmdClearMidiPlay, cmdClearMidiPause, cmdClearMidiFadeIn, cmdClearMidiFadeOut };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (buttons[i].Equals(sender))
                {
                    boxes[i].Clear();
                }
            }
        }

        /// <summary>
        /// Non-numeric text, an empty box included, is replaced with "0". That raises this handler
        /// again, which stores 0. MaxLength 5 caps typed values at 99999, and a leading minus, as
        /// in -12, parses and is kept.
        /// </summary>
        private void txtQueNo_TextChanged(object sender, EventArgs e)
        {
            int queNo;
            if (int.TryParse(txtQueNo.Text, out queNo))
            {
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.QueNo = queNo;
                    UpdateGridRow(m_SelectedQueItem.QueID);
                }
            }
            else
            {
                txtQueNo.Text = "0";
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.QueNo = 0;
                    UpdateGridRow(m_SelectedQueItem.QueID);
                }
            }
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem != null)
            {
                m_SelectedQueItem.Title = txtTitle.Text;
                UpdateGridRow(m_SelectedQueItem.QueID);
            }
        }

        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem != null)
            {
                // A typed name that gives the cue another file loads it, as the … button does,
                // so that its length shows and its triggers can play it.
                bool bNewFile = m_SelectedQueItem.FileName != txtFileName.Text;
                m_SelectedQueItem.FileName = txtFileName.Text;
                if (bNewFile && m_SelectedQueItem.CheckAudioFile())
                {
                    UpdateSelectedQueItemInfo(m_SelectedQueItem);
                }
                else
                {
                    UpdateGridRow(m_SelectedQueItem.QueID);
                }
            }
        }

        /// <summary>
        /// Stores the number as typed in milliseconds: "250" stores 250, while "2.5" does not parse
        /// and becomes 0. No row is redrawn, since no grid column shows fade times.
        /// </summary>
        private void txtFadeInTime_TextChanged(object sender, EventArgs e)
        {
            int fadeTime;
            if (int.TryParse(txtFadeInTime.Text, out fadeTime))
            {
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.FadeInTime = fadeTime;
                }
            }
            else
            {
                txtFadeInTime.Text = "0";
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.FadeInTime = 0;
                }
            }
        }

        /// <summary>
        /// Same rule as the fade-in box, applied to the fade-out time.
        /// </summary>
        private void txtFadeOutTime_TextChanged(object sender, EventArgs e)
        {
            int fadeTime;
            if (int.TryParse(txtFadeOutTime.Text, out fadeTime))
            {
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.FadeOutTime = fadeTime;
                }
            }
            else
            {
                txtFadeOutTime.Text = "0";
                if (m_SelectedQueItem != null)
                {
                    m_SelectedQueItem.FadeOutTime = 0;
                }
            }
        }

        /// <summary>
        /// Renumbers every cue's QueID to its row position first, so the saved IDs follow the grid
        /// order: rows holding IDs 7, 2 and 5 become 0, 1 and 2. All the lookups finish before any
        /// QueID changes, because each one resolves an ID through the manager. FileMode.Create
        /// replaces an existing file. On success the title becomes the file name without extension;
        /// on failure the exception text is shown and false returned.
        /// </summary>
        public bool SaveQueSheetFile(string strFileName)
        {
            List<QueItem> items = new List<QueItem>();
            for (int rowIndex = 0; rowIndex < dgvQueSheet.Rows.Count; rowIndex++)
            {
                int queID = int.Parse(dgvQueSheet["colQueID", rowIndex].Value.ToString());
                QueItem rowItem = QueSheetManager.GetInstance().GetQueItemFromID(queID);
                items.Add(rowItem);
                // The grid cell is set to an int here and in MoveGridRow, while other places store
                // strings. Readers use `Value.ToString()`, so both forms parse.
                dgvQueSheet["colQueID", rowIndex].Value = rowIndex;
            }
            int newQueID = 0;
            foreach (QueItem item in items)
            {
                item.QueID = newQueID;
                newQueID++;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                stream = new FileStream(strFileName, FileMode.Create);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                // An empty prefix mapped to the empty namespace keeps XmlSerializer from adding
                // its default xsi and xsd declarations to the root element.
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                XmlSerializer serializer = new XmlSerializer(typeof(SaveQueSheetFile));
                SaveQueSheetFile saveData = new SaveQueSheetFile();
                // PreSaveProc is given the form and fills saveData before it is serialized.
                saveData.PreSaveProc(this);
                serializer.Serialize(writer, saveData, namespaces);
                writer.Flush();
                writer.Close();
                m_QueSheetFileName = strFileName;
                this.Text = Path.GetFileNameWithoutExtension(m_QueSheetFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the sheet: the manager is disposed first, then PostLoadProc builds the new
        /// sheet from the file with this form passed in. The grid is not touched here; 開く runs
        /// RestoreGrid afterwards. DTD processing is prohibited and no resolver is set, so a file
        /// with a DOCTYPE fails and shows the error box.
        /// </summary>
        public bool LoadQueSheetFile(string strFileName)
        {
            FileStream stream = null;
            try
            {
                QueSheetManager.GetInstance().Dispose();
                stream = new FileStream(strFileName, FileMode.Open);
                XmlSerializer serializer = new XmlSerializer(typeof(SaveQueSheetFile));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                SaveQueSheetFile loadData = (SaveQueSheetFile)serializer.Deserialize(XmlReader.Create(stream, settings));
                stream.Close();
                loadData.PostLoadProc(this);
                m_QueSheetFileName = strFileName;
                this.Text = Path.GetFileNameWithoutExtension(m_QueSheetFileName);
            }
            catch
            {
                MessageBox.Show("キューシートファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Public entry for the Ctrl shortcuts. Each one maps to its menu handler and returns true
        /// so the key is consumed; other keys go to the base ProcessCmdKey. Matching is exact, so
        /// Ctrl+Shift+S is not taken as Ctrl+S.
        /// </summary>
        public bool MainFormProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.N | Keys.Control))
            {
                新規作成NToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            if (keyData == (Keys.O | Keys.Control))
            {
                開くOToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            if (keyData == (Keys.S | Keys.Control))
            {
                上書き保存SToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            if (keyData == (Keys.A | Keys.Control))
            {
                アクティブキューAToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            if (keyData == (Keys.V | Keys.Control))
            {
                バーチャルパッドVToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            if (keyData == (Keys.K | Keys.Control))
            {
                キーボード表示KToolStripMenuItem_Click(this, new EventArgs());
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Prompts when there is a file name or any cues; the file name is never empty, so it
        /// always prompts. Yes saves first, No discards, and Cancel keeps everything.
        /// </summary>
        private void 新規作成NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_QueSheetFileName.Length != 0 || QueSheetManager.GetInstance().QueItemList.Count != 0)
            {
                DialogResult result = MessageBox.Show("現在のキューシートを保存しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    上書き保存SToolStripMenuItem_Click(sender, e);
                }
                else if (result != DialogResult.No)
                {
                    return;
                }
                // All cues are stopped before the sheet is cleared. Clearing the rows empties the
                // current cell, and the selection handler then hides the detail tabs.
                SoundManager.GetInstance().StopAllQueItem();
                QueSheetManager.GetInstance().Clear();
                dgvQueSheet.Rows.Clear();
                m_QueSheetFileName = "新しいキューシート.qst";
                this.Text = "新しいキューシート";
            }
        }

        /// <summary>
        /// RestoreGrid runs whatever LoadQueSheetFile returns. The pad and keyboard windows then
        /// rebuild their labels from the new cues.
        /// </summary>
        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = "";
            dialog.Filter = "キューシートファイル(*.qst)|*.qst|すべてのファイル(*.*)|*.*";
            dialog.Title = "キューシートファイルを選択してください";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            LoadQueSheetFile(dialog.FileName);
            RestoreGrid();
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
            if (m_wndKeyboard != null)
            {
                m_wndKeyboard.UpdateKeys();
            }
        }

        /// <summary>
        /// Saves in place only when the remembered path exists as a file. Otherwise, the unsaved
        /// default name included, it falls back to Save As.
        /// </summary>
        private void 上書き保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (File.Exists(m_QueSheetFileName))
            {
                this.SaveQueSheetFile(m_QueSheetFileName);
                return;
            }
            名前を付けて保存AToolStripMenuItem_Click(sender, e);
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void 名前を付けて保存AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "新しいキューシート.qst";
            dialog.Filter = "キューシートファイル(*.qst)|*.qst|すべてのファイル(*.*)|*.*";
            dialog.Title = "保存先を指定してください";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.SaveQueSheetFile(dialog.FileName);
        }

        private void aboutAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAboutBox aboutBox = new frmAboutBox();
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Toggles the window. A closed form is disposed, so IsDisposed tells whether to close the
        /// live one or create a new one; the pad and keyboard items use the same pattern.
        /// </summary>
        private void アクティブキューAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_wndActiveQue != null && !m_wndActiveQue.IsDisposed)
            {
                m_wndActiveQue.Close();
                return;
            }
            m_wndActiveQue = new frmActiveQue(this);
            m_wndActiveQue.Show();
        }

        private void バーチャルパッドVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_wndVirtualPad != null && !m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad.Close();
                return;
            }
            m_wndVirtualPad = new frmVirtualPad(this);
            m_wndVirtualPad.Show();
        }

        /// <summary>
        /// After the settings dialog closes, the MIDI device is reopened, the watch timer
        /// restarted and the fade curve handed to the cues, because any of them may have changed.
        /// </summary>
        private void 設定CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmConfig config = new frmConfig();
            config.ShowDialog();
            SetupMidiInputDevice();
            SoundManager.GetInstance().RestartWatchTimer();
            SoundManager.GetInstance().ChangeFadeType(ConfigManager.GetInstance().FadeType);
        }

        /// <summary>
        /// SndVol is started by name and found through the system search path.
        /// </summary>
        private void Windows音量ミキサーVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("SndVol");
        }

        /// <summary>
        /// Numbers the cues from 1 in display order, so three rows get 1, 2 and 3. A row whose ID
        /// has no cue is skipped but still uses up its number.
        /// </summary>
        private void キューNoふり直しToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("キューシート表示順にキューNoを振り直します\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            for (int rowIndex = 0; rowIndex < dgvQueSheet.Rows.Count; rowIndex++)
            {
                int queID = int.Parse(dgvQueSheet["colQueID", rowIndex].Value.ToString());
                QueItem item = QueSheetManager.GetInstance().GetQueItemFromID(queID);
                if (item != null)
                {
                    item.QueNo = rowIndex + 1;
                    dgvQueSheet["colQueNo", rowIndex].Value = item.QueNo;
                }
            }
            // The selected cue's boxes take the new number, so it is not written back later.
            if (m_SelectedQueItem != null)
            {
                UpdateSelectedQueItemInfo(m_SelectedQueItem);
            }
        }

        /// <summary>
        /// The fader value goes straight into the selected cue; null means no cue is shown.
        /// </summary>
        private void trbVolume_ValueChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            m_SelectedQueItem.VolumeValue = trbVolume.Volume;
        }

        /// <summary>
        /// A slider at 50 stores -0.5 and one at -100 stores 1, which GetPanString shows back as 50
        /// and -100.
        /// </summary>
        private void trbPan_ValueChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            // This is the inverse of the conversion in `UpdateSelectedQueItemInfo`.
            m_SelectedQueItem.PanValue = ((H_FaderTrackbar)sender).PanValue / -100f;
        }

        private void tpkDelayBy_ValueChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            m_SelectedQueItem.DelayBy = tpkDelayBy.Value;
        }

        /// <summary>
        /// An end position of zero counts as unset. Once audio is loaded, the first change to the
        /// start fills tpkEndPos with the file's total time, and its ValueChanged handler then
        /// stores that as EndPos.
        /// </summary>
        private void tpkSkipOver_ValueChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            m_SelectedQueItem.SkipOver = tpkSkipOver.Value;
            if (m_SelectedQueItem.EndPos == TimeSpan.Zero && m_SelectedQueItem.WaveCh32 != null)
            {
                tpkEndPos.Value = m_SelectedQueItem.WaveCh32.TotalTime;
            }
        }

        private void tpkEndPos_ValueChanged_1(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            m_SelectedQueItem.EndPos = tpkEndPos.Value;
        }

        /// <summary>
        /// The master fader value goes straight to SoundManager. RestoreMasterVolume sets the fader
        /// from outside, which raises this handler too.
        /// </summary>
        private void faderMasterVolume_ValueChanged(object sender, EventArgs e)
        {
            SoundManager.GetInstance().MasterVolume = faderMasterVolume.Volume;
        }

        public void RestoreMasterVolume(float fVolume)
        {
            faderMasterVolume.Volume = fVolume;
        }

        private void chkLoop_CheckedChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            m_SelectedQueItem.IsLoop = chkLoop.Checked;
        }

        private void midiIn_ErrorReceived(object sender, MidiInMessageEventArgs e)
        {
        }

        private void midiIn_MessageReceived(object sender, MidiInMessageEventArgs e)
        {
            // A note-on with velocity 0 is a key release, which NAudio gives as a plain NoteEvent.
            if (!(e.MidiEvent is NoteOnEvent))
            {
                // Both hand-offs use BeginInvoke because this runs on the MIDI callback. A control
                // change with value 127 on any controller stops all cues; other values and other
                // message types are ignored.
                if (e.MidiEvent.CommandCode == MidiCommandCode.ControlChange && ((ControlChangeEvent)e.MidiEvent).ControllerValue == 127)
                {
                    this.BeginInvoke(new Action(() => MidiHalt()));
                }
                return;
            }
            this.BeginInvoke(new Action(() => NotifyMidiNoteOn((NoteOnEvent)e.MidiEvent)));
        }

        private void MidiHalt()
        {
            SoundManager.GetInstance().StopAllQueItem();
        }

        /// <summary>
        /// In editing mode the note number goes into whichever MIDI box has the focus, and no cue
        /// plays. In playing mode the note triggers cues through QueSheetManager.
        /// </summary>
        private void NotifyMidiNoteOn(NoteOnEvent e)
        {
            if (m_Status == SystemStatus.Editing)
            {
                TextBox[] midiBoxes = new TextBox[] { txtMidiPlay, txtMidiPause, txtMidiFadeIn, txtMidiFadeOut };
                foreach (TextBox box in midiBoxes)
                {
                    if (box.Focused)
                    {
                        box.Text = e.NoteNumber.ToString();
                    }
                }
                return;
            }
            QueSheetManager.GetInstance().NotifyMidiInput(e.NoteNumber);
        }

        /// <summary>
        /// Empty or non-numeric text stores -1, the unset note, and blanks the note name label. A
        /// number is shown with the name SoundManager.GetNoteName gives it, and the pad window
        /// refreshes its labels.
        /// </summary>
        private void txtMidiPlay_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int noteNo;
            if (!int.TryParse(txtMidiPlay.Text, out noteNo))
            {
                noteNo = -1;
            }
            m_SelectedQueItem.StartTrigger.NoteNo = noteNo;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_SelectedQueItem.StartTrigger.NoteNo == -1)
            {
                lblNoteNamePlay.Text = "";
            }
            else
            {
                lblNoteNamePlay.Text = SoundManager.GetNoteName(m_SelectedQueItem.StartTrigger.NoteNo);
            }
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop MIDI box, applied to the pause trigger and its label.
        /// </summary>
        private void txtMidiPause_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int noteNo;
            if (!int.TryParse(txtMidiPause.Text, out noteNo))
            {
                noteNo = -1;
            }
            m_SelectedQueItem.PauseTrigger.NoteNo = noteNo;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_SelectedQueItem.PauseTrigger.NoteNo == -1)
            {
                lblNoteNamePause.Text = "";
            }
            else
            {
                lblNoteNamePause.Text = SoundManager.GetNoteName(m_SelectedQueItem.PauseTrigger.NoteNo);
            }
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop MIDI box, applied to the fade-in trigger and its label.
        /// </summary>
        private void txtMidiFadeIn_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int noteNo;
            if (!int.TryParse(txtMidiFadeIn.Text, out noteNo))
            {
                noteNo = -1;
            }
            m_SelectedQueItem.FadeInTrigger.NoteNo = noteNo;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_SelectedQueItem.FadeInTrigger.NoteNo == -1)
            {
                lblNoteNameFadeIn.Text = "";
            }
            else
            {
                lblNoteNameFadeIn.Text = SoundManager.GetNoteName(m_SelectedQueItem.FadeInTrigger.NoteNo);
            }
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop MIDI box, applied to the fade-out trigger and its label.
        /// </summary>
        private void txtMidiFadeOut_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int noteNo;
            if (!int.TryParse(txtMidiFadeOut.Text, out noteNo))
            {
                noteNo = -1;
            }
            m_SelectedQueItem.FadeOutTrigger.NoteNo = noteNo;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_SelectedQueItem.FadeOutTrigger.NoteNo == -1)
            {
                lblNoteNameFadeOut.Text = "";
            }
            else
            {
                lblNoteNameFadeOut.Text = SoundManager.GetNoteName(m_SelectedQueItem.FadeOutTrigger.NoteNo);
            }
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Replaces the ConfigManager instance with one read from its file. A missing file, or any
        /// read or parse failure, returns false and keeps the existing instance. DTDs are rejected
        /// as in LoadQueSheetFile.
        /// </summary>
        private bool LoadConfig()
        {
            FileStream stream = null;
            try
            {
                if (!File.Exists(ConfigManager.GetInstance().ConfigFileName))
                {
                    return false;
                }
                stream = new FileStream(ConfigManager.GetInstance().ConfigFileName, FileMode.Open);
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigManager));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                ConfigManager.SetNewInstance((ConfigManager)serializer.Deserialize(XmlReader.Create(stream, settings)));
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Nothing can be dropped in playing mode. File drops are copies, and a drag started in
        /// this grid, seen through m_OwnBeginGrabRowIndex, is a move; anything else is refused.
        /// </summary>
        private void dgvQueSheet_DragEnter(object sender, DragEventArgs e)
        {
            Trace.WriteLine("dgvQueSheet_DragEnter");
            if (m_Status == SystemStatus.Playing)
            {
                e.Effect = DragDropEffects.None;
                Trace.WriteLine("dgvQueSheet_DragEnter: DragDropEffects.None1");
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                Trace.WriteLine("dgvQueSheet_DragEnter: DragDropEffects.Copy");
                return;
            }
            if (m_OwnBeginGrabRowIndex != -1)
            {
                e.Effect = DragDropEffects.Move;
                Trace.WriteLine("dgvQueSheet_DragEnter: DragDropEffects.Move");
                return;
            }
            e.Effect = DragDropEffects.None;
            Trace.WriteLine("dgvQueSheet_DragEnter: DragDropEffects.None");
        }

        /// <summary>
        /// Each dropped file becomes a new cue, in drop order. The first file that fails
        /// CheckAudioFile shows an error and ends the loop: its cue stays in the sheet and later
        /// files are not added.
        /// </summary>
        private void dgvQueSheet_DragDrop(object sender, DragEventArgs e)
        {
            Trace.WriteLine("dgvQueSheet_DragDrop");
            if (m_Status == SystemStatus.Playing)
            {
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                foreach (string fileName in fileNames)
                {
                    Trace.WriteLine("Droped filename is " + fileName);
                    AddNewItem(fileName);
                    if (!m_SelectedQueItem.CheckAudioFile())
                    {
                        MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    UpdateSelectedQueItemInfo(m_SelectedQueItem);
                }
                return;
            }
            if (m_OwnBeginGrabRowIndex == -1)
            {
                return;
            }
            // The indicator is cleared and its row repainted before the move, whether or not the
            // move goes ahead.
            m_DropDestinationIsValid = false;
            dgvQueSheet.InvalidateRow(m_DropDestinationRowIndex);
            int from, to;
            bool next;
            if (!DecideDropDestinationRowIndex(e, out from, out to, out next))
            {
                return;
            }
            // After the move, every QueID equals its row index. The cleared index makes the
            // selection handler load the moved cue from its new row without writing into it.
            MoveGridRow(from, to);
            m_LastSelectedRowIndex = -1;
            dgvQueSheet.CurrentCell = dgvQueSheet[dgvQueSheet.CurrentCell.ColumnIndex, to];
            dgvQueSheet.Invalidate();
        }

        /// <summary>
        /// The pad number comes from the box, or -1 when it is empty or not a number. The pad
        /// window redraws so its pads show the new assignment.
        /// </summary>
        private void txtPadPlay_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int padID;
            if (!int.TryParse(txtPadPlay.Text, out padID))
            {
                padID = -1;
            }
            m_SelectedQueItem.StartTrigger.PadID = padID;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop pad box, applied to the pause trigger.
        /// </summary>
        private void txtPadPause_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int padID;
            if (!int.TryParse(txtPadPause.Text, out padID))
            {
                padID = -1;
            }
            m_SelectedQueItem.PauseTrigger.PadID = padID;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop pad box, applied to the fade-in trigger.
        /// </summary>
        private void txtPadFadeIn_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int padID;
            if (!int.TryParse(txtPadFadeIn.Text, out padID))
            {
                padID = -1;
            }
            m_SelectedQueItem.FadeInTrigger.PadID = padID;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Same steps as the play/stop pad box, applied to the fade-out trigger.
        /// </summary>
        private void txtPadFadeOut_TextChanged(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            int padID;
            if (!int.TryParse(txtPadFadeOut.Text, out padID))
            {
                padID = -1;
            }
            m_SelectedQueItem.FadeOutTrigger.PadID = padID;
            UpdateGridRow(m_SelectedQueItem.QueID);
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Focusing a pad box opens the virtual pad window if it is not open, then points the
        /// window at this box in PadID mode, so a pushed pad writes its number here.
        /// </summary>
        private void txtPad_Enter(object sender, EventArgs e)
        {
            if (m_wndVirtualPad == null || m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad = new frmVirtualPad(this);
                m_wndVirtualPad.Show();
            }
            m_wndVirtualPad.SetPadKeySendTo((TextBox)sender, SendMode.PadID);
        }

        private void txtPad_Leave(object sender, EventArgs e)
        {
            m_wndVirtualPad.ClearPadKeySendToTextBox();
        }

        /// <summary>
        /// MIDI boxes point the pad window at themselves in Midi mode only when it is already open;
        /// unlike pad boxes, they never open it.
        /// </summary>
        private void txtMidi_Enter(object sender, EventArgs e)
        {
            if (m_wndVirtualPad != null && !m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad.SetPadKeySendTo((TextBox)sender, SendMode.Midi);
            }
        }

        private void txtMidi_Leave(object sender, EventArgs e)
        {
            if (m_wndVirtualPad != null && !m_wndVirtualPad.IsDisposed)
            {
                m_wndVirtualPad.ClearPadKeySendToTextBox();
            }
        }

        /// <summary>
        /// Same mapping as the key clear buttons. The pad window is refreshed here as well as from
        /// the cleared box's change handler.
        /// </summary>
        private void cmdClearPadClick(object sender, EventArgs e)
        {
            TextBox[] boxes = new TextBox[] { txtPadPlay, txtPadPause, txtPadFadeIn, txtPadFadeOut };
            Button[] buttons = new Button[] { cmdClearPadPlay, cmdClearPadPause, cmdClearPadFadeIn, cmdClearPadFadeOut };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (buttons[i].Equals(sender))
                {
                    boxes[i].Clear();
                }
            }
            if (m_wndVirtualPad != null)
            {
                m_wndVirtualPad.UpdatePadKeys();
            }
        }

        /// <summary>
        /// Target of PushVirtualPadNotifyFunction: it passes the pushed pad number on to
        /// QueSheetManager.
        /// </summary>
        private void OnVirtualPadPushed(int nPadID)
        {
            QueSheetManager.GetInstance().NotifyPadPush(nPadID);
        }

        /// <summary>
        /// The waveform tool entry is enabled only when the tool is turned on, its program file
        /// exists, and the selected cue has a reader. The click handler checks the same conditions
        /// again, since any of them can change between opening the menu and clicking.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ConfigManager.GetInstance().IsUseWaveformTool && File.Exists(ConfigManager.GetInstance().WaveformToolFileName) && m_SelectedQueItem != null && m_SelectedQueItem.Reader != null)
            {
                波形編集ツールWToolStripMenuItem.Enabled = true;
                return;
            }
            波形編集ツールWToolStripMenuItem.Enabled = false;
        }

        private void 波形編集ツールWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ConfigManager.GetInstance().IsUseWaveformTool && File.Exists(ConfigManager.GetInstance().WaveformToolFileName) && m_SelectedQueItem != null && m_SelectedQueItem.Reader != null)
            {
                string toolFileName = ConfigManager.GetInstance().WaveformToolFileName;
                // The cue's full path is wrapped in quotes, so a path containing spaces reaches
                // the tool as one argument.
                Process.Start(toolFileName, "\"" + m_SelectedQueItem.FullFileName + "\"");
            }
        }

        /// <summary>
        /// Halts all sound, then has the user mark a range on the waveform in a modal dialog. The
        /// cursor values are taken as milliseconds, so a CursorFrom of 1500 gives a start of 1.5
        /// seconds. A CursorTo of -1 means no end was marked, and the end is set to the file's
        /// total time.
        /// </summary>
        private void cmdWaveformPlayPos_Click(object sender, EventArgs e)
        {
            if (m_SelectedQueItem == null)
            {
                return;
            }
            if (!m_SelectedQueItem.IsAudioLoaded)
            {
                return;
            }
            SoundManager.GetInstance().Halt();
            frmWaveform waveform = new frmWaveform(m_SelectedQueItem, Mode.PlayPos);
            if (waveform.ShowDialog() == DialogResult.OK)
            {
                m_SelectedQueItem.SkipOver = TimeSpan.FromMilliseconds(waveform.GetWaveFormControl().CursorFrom);
                if (waveform.GetWaveFormControl().CursorTo == -1)
                {
                    m_SelectedQueItem.EndPos = m_SelectedQueItem.Reader.TotalTime;
                }
                else
                {
                    m_SelectedQueItem.EndPos = TimeSpan.FromMilliseconds(waveform.GetWaveFormControl().CursorTo);
                }
                // Setting the pickers raises their ValueChanged handlers, which store the same
                // values back into the cue.
                tpkSkipOver.Value = m_SelectedQueItem.SkipOver;
                tpkEndPos.Value = m_SelectedQueItem.EndPos;
            }
        }

        /// <summary>
        /// Every press first clears the grab. A right press toggles the clicked cell's selection. A
        /// left press on a cell records the grab row and makes it current; the explicit handler
        /// call with m_LastSelectedRowIndex at -1 then reloads the boxes from that row even when
        /// the current cell did not change.
        /// </summary>
        private void dgvQueSheet_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_OwnBeginGrabRowIndex = -1;
            if (e.Button == MouseButtons.Right)
            {
                if (0 <= e.ColumnIndex && 0 <= e.RowIndex)
                {
                    DataGridViewCell cell = dgvQueSheet[e.ColumnIndex, e.RowIndex];
                    cell.Selected = !cell.Selected;
                }
            }
            else if (e.Button == MouseButtons.Left && 0 <= e.ColumnIndex && 0 <= e.RowIndex)
            {
                m_OwnBeginGrabRowIndex = e.RowIndex;
                dgvQueSheet.CurrentCell = dgvQueSheet[e.ColumnIndex, e.RowIndex];
                m_LastSelectedRowIndex = -1;
                dgvQueSheet_CurrentCellChanged(dgvQueSheet, new EventArgs());
            }
        }

        /// <summary>
        /// In editing mode, a move with the left button held after a press in the grid starts a row
        /// drag. Sound is halted first. The boxed row index is the drag data that
        /// DecideDropDestinationRowIndex reads back, and DoDragDrop returns only when the drag
        /// ends.
        /// </summary>
        private void dgvQueSheet_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (m_Status == SystemStatus.Playing)
            {
                return;
            }
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }
            if (m_OwnBeginGrabRowIndex == -1)
            {
                return;
            }
            SoundManager.GetInstance().Halt();
            Trace.WriteLine("ドラッグ＆ドロップの開始");
            dgvQueSheet.DoDragDrop(m_OwnBeginGrabRowIndex, DragDropEffects.All);
        }

        /// <summary>
        /// A release clears the grab, so later moves start no drag.
        /// </summary>
        private void dgvQueSheet_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_OwnBeginGrabRowIndex = -1;
        }

        /// <summary>
        /// Repaints only when the target row, the side of the line or its validity changes. The old
        /// indicator row and the new one are invalidated so RowPostPaint redraws them. File drags
        /// and drags from elsewhere draw nothing.
        /// </summary>
        private void dgvQueSheet_DragOver(object sender, DragEventArgs e)
        {
            if (m_Status == SystemStatus.Playing || m_OwnBeginGrabRowIndex == -1)
            {
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }
            int from, to;
            bool next;
            bool valid = DecideDropDestinationRowIndex(e, out from, out to, out next);
            bool needRedraw = valid != m_DropDestinationIsValid;
            if (valid)
            {
                needRedraw = needRedraw || to != m_DropDestinationRowIndex || next != m_DropDestinationIsNextRow;
            }
            if (needRedraw)
            {
                if (m_DropDestinationIsValid)
                {
                    dgvQueSheet.InvalidateRow(m_DropDestinationRowIndex);
                }
                if (valid)
                {
                    dgvQueSheet.InvalidateRow(to);
                }
            }
            m_DropDestinationIsValid = valid;
            m_DropDestinationRowIndex = to;
            m_DropDestinationIsNextRow = next;
        }

        /// <summary>
        /// Works out where the row dragged from from would land. With AllowUserToAddRows off,
        /// NewRowIndex is -1, so the new-row checks never match. The method returns false when the
        /// drag data holds no int, or when the pointer is over the source row itself.
        /// </summary>
        private bool DecideDropDestinationRowIndex(DragEventArgs e, out int from, out int to, out bool next)
        {
            if (e.Data.GetData(typeof(int)) == null)
            {
                from = 0;
                to = 0;
                next = false;
                return false;
            }
            from = (int)e.Data.GetData(typeof(int));
            if (dgvQueSheet.NewRowIndex != -1 && dgvQueSheet.NewRowIndex == from)
            {
                to = 0;
                next = false;
                return false;
            }
            Point clientPoint = dgvQueSheet.PointToClient(new Point(e.X, e.Y));
            // X is pinned at 10, so only the pointer's height matters and a pointer to the right
            // of the columns still hits the row at that height.
            clientPoint.X = 10;
            DataGridView.HitTestInfo hit = dgvQueSheet.HitTest(clientPoint.X, clientPoint.Y);
            to = hit.RowIndex;
            // Outside every row, a point above the header's bottom plus one pixel targets the
            // first displayed row. Anywhere else, such as blank space under a short list, targets
            // the last row.
            if (to == -1)
            {
                int headerHeight = dgvQueSheet.ColumnHeadersVisible ? dgvQueSheet.ColumnHeadersHeight : 0;
                headerHeight++;
                if (headerHeight > clientPoint.Y)
                {
                    to = dgvQueSheet.FirstDisplayedCell.RowIndex;
                }
                else
                {
                    to = dgvQueSheet.Rows.Count - 1;
                }
            }
            if (to == dgvQueSheet.NewRowIndex)
            {
                to = to - 1;
            }
            // next is true when the drop lands below the source: from 1 to 3 draws the line under
            // row 3, and from 3 to 1 draws it over row 1.
            next = to > from;
            return from != to;
        }

        private void dgvQueSheet_DragLeave(object sender, EventArgs e)
        {
            if (m_DropDestinationIsValid)
            {
                m_DropDestinationIsValid = false;
                dgvQueSheet.InvalidateRow(m_DropDestinationRowIndex);
            }
        }

        /// <summary>
        /// Draws the 4-pixel drop line on the target row, 2 pixels inside its bottom or top edge,
        /// across the visible columns minus the horizontal scroll offset.
        /// </summary>
        private void dgvQueSheet_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (m_DropDestinationIsValid && e.RowIndex == m_DropDestinationRowIndex)
            {
                using (Pen pen = new Pen(Color.LimeGreen, 4f))
                {
                    int y;
                    if (m_DropDestinationIsNextRow)
                    {
                        y = e.RowBounds.Bottom - 2;
                    }
                    else
                    {
                        y = e.RowBounds.Y + 2;
                    }
                    int width = dgvQueSheet.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - dgvQueSheet.HorizontalScrollingOffset;
                    e.Graphics.DrawLine(pen, e.RowBounds.X, y, e.RowBounds.X + width, y);
                }
            }
        }

        /// <summary>
        /// Rebuilds every row from a list in which the moved cue is taken out and inserted again at
        /// to, then sets each cue's QueID and its row's ID cell to the new position. Moving from 1
        /// to 3 with rows A, B, C, D, E: the list without B is A, C, D, E, and inserting at 3 gives
        /// A, C, D, B, E. Progress images are cleared, and only failed file checks change a status
        /// icon; the next status refresh sets the rest.
        /// </summary>
        private void MoveGridRow(int from, int to)
        {
            List<QueItem> items = new List<QueItem>();
            for (int rowIndex = 0; rowIndex < dgvQueSheet.Rows.Count; rowIndex++)
            {
                if (rowIndex != from)
                {
                    int queID = int.Parse(dgvQueSheet["colQueID", rowIndex].Value.ToString());
                    QueItem rowItem = QueSheetManager.GetInstance().GetQueItemFromID(queID);
                    items.Add(rowItem);
                    // The ID cell is overwritten as the loop goes. Each row's ID is read before its
                    // cell is overwritten, so the lookups still see the old IDs.
                    dgvQueSheet["colQueID", rowIndex].Value = rowIndex;
                }
            }
            // The loop skipped the source row's ID cell, so it still holds the original ID.
            int movedQueID = int.Parse(dgvQueSheet["colQueID", from].Value.ToString());
            QueItem movedItem = QueSheetManager.GetInstance().GetQueItemFromID(movedQueID);
            items.Insert(to, movedItem);
            int index = 0;
            bool errorShown = false;
            foreach (QueItem item in items)
            {
                item.QueID = index;
                dgvQueSheet["colQueID", index].Value = item.QueID.ToString();
                dgvQueSheet["colQueNo", index].Value = item.QueNo.ToString();
                dgvQueSheet["colTrigger", index].Value = item.TriggerName;
                dgvQueSheet["colTitle", index].Value = item.Title;
                dgvQueSheet["colVolume", index].Value = GetVolumeString(item.DecivelValue);
                dgvQueSheet["colPan", index].Value = GetPanString(item.PanValue);
                if (!item.CheckAudioFile())
                {
                    dgvQueSheet["colStatusImage", index].Value = m_bmpError;
                    if (!errorShown)
                    {
                        MessageBox.Show("キューシートの再構築中にオーディオファイル確認エラーが発生しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        errorShown = true;
                    }
                }
                dgvQueSheet["colProgress", index].Value = null;
                index++;
            }
        }

        private void キーボード表示KToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_wndKeyboard != null && !m_wndKeyboard.IsDisposed)
            {
                m_wndKeyboard.Close();
                return;
            }
            m_wndKeyboard = new frmKeyboard(this);
            m_wndKeyboard.Show();
        }

        /// <summary>
        /// Public, and also reached from WndProc on a middle-button press over the form. It resets
        /// the master fader's Decivel to 0.
        /// </summary>
        public void NotifyMiddleMouseButtonDown()
        {
            faderMasterVolume.Decivel = 0f;
        }

        /// <summary>
        /// Values are rounded to one decimal and shown with "db". A value whose whole-number
        /// rounding is -60 shows as "-∞ db" instead: -59.6 and -60.4 both do, while -59.4 rounds to
        /// -59 and shows as "-59.4 db", and -61 shows as "-61.0 db".
        /// </summary>
        private string GetVolumeString(float fDecibel)
        {
            string text;
            if (Math.Round(fDecibel) == -60d)
            {
                text = "-∞ db";
            }
            else
            {
                text = string.Format("{0:f1} db", Math.Round(fDecibel, 1));
            }
            return text;
        }

        /// <summary>
        /// The value is shown on the slider's scale, with the same flip and factor the pan slider
        /// uses when it writes `PanValue`. For example, a stored -0.25 shows as "25". `Math.Round`
        /// rounds halves to even, so 2.5 shows as "2".
        /// </summary>
        private string GetPanString(float fPanValue)
        {
            return string.Format("{0}", Math.Round(fPanValue * -100f));
        }

        /// <summary>
        /// Shows and hides pages by taking them out of TabPages and adding the visible ones back,
        /// in the original order kept in _tabPageInfos since construction. All pages start marked
        /// visible. A change to any page rebuilds the whole page list. A call that leaves a flag as
        /// it is returns early, so ChangeAllTabPageVisible with the current state rebuilds nothing.
        /// </summary>
        public class TabPageManager
        {
            private TabPageInfo[] _tabPageInfos;
            private TabControl _tabControl;

            public TabPageManager(TabControl crl)
            {
                _tabControl = crl;
                _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];
                for (int i = 0; i < _tabControl.TabPages.Count; i++)
                {
                    _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i], true);
                }
            }

            /// <summary>
            /// Hiding page 1 of 3 leaves pages 0 and 2 in that order; showing it again puts it back
            /// between them.
            /// </summary>
            public void ChangeTabPageVisible(int index, bool v)
            {
                if (_tabPageInfos[index].Visible == v)
                {
                    return;
                }
                _tabPageInfos[index].Visible = v;
                _tabControl.SuspendLayout();
                _tabControl.TabPages.Clear();
                for (int i = 0; i < _tabPageInfos.Length; i++)
                {
                    if (_tabPageInfos[i].Visible)
                    {
                        _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                    }
                }
                _tabControl.ResumeLayout();
            }

            public void ChangeAllTabPageVisible(bool v)
            {
                for (int i = 0; i < _tabPageInfos.Length; i++)
                {
                    ChangeTabPageVisible(i, v);
                }
            }

            /// <summary>
            /// Pairs a page with its flag and keeps the page object while it is out of the control.
            /// </summary>
            private class TabPageInfo
            {
                public TabPage TabPage;
                public bool Visible;

                public TabPageInfo(TabPage page, bool v)
                {
                    TabPage = page;
                    Visible = v;
                }
            }
        }

        /// <summary>
        /// Delegate types of the two public notification fields.
        /// </summary>
        public delegate void PushVirtualPadNotify(int nPadID);

        public delegate void UpdateAllPlayStatusNotify();

        /// <summary>
        /// Raw window message numbers compared in WndProc.
        /// </summary>
        private enum WINDOW_MESSAGES : uint
        {
            WM_DEVICECHANGE = 537u,
            WM_MBUTTONDOWN = 519u,
        }
    }
}
