/*
 * Shows a window of clickable pads drawn from a fixed pool of 128 PadKey controls. One bank of 8,
 * 16 or 32 pads is placed into a TableLayoutPanel at a time, according to the chosen column×row
 * layout and bank 1–4. A press reaches OnPadPushed through PadPushNotifyFunc. While the main
 * window is editing, the press writes a pad ID or MIDI note into a registered TextBox; otherwise
 * it starts playback through QueSheetManager (as a MIDI note) or the main window (as a pad ID). In
 * NanoPad mode the grid is locked to 8x2, and each pad is looked up by MIDI note instead of pad
 * ID. Layout, bank, NanoPad and topmost settings are restored around SetupControls on Load and
 * saved on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Security.AccessControl;
using System.Security.Permissions;

using System.Runtime.InteropServices;
using System.Drawing;

namespace MelbeTro
{
    public partial class frmVirtualPad : Form
    {
        // 描画を行なうかどうか
        private const int WM_SETREDRAW = 0x000B;

        // Pad数は8*4*4バンク。
        private const int MAX_PAD_KEYS = 128;

        /// <summary>
        /// 表示行列数を示す
        /// </summary>
        public enum ColRow {
            /// <summary>
            /// Member order must match the combo items added in SetupControls, because
            /// cmbColRowCount.SelectedIndex is cast straight to this enum and its int value is what
            /// gets saved in settings.
            /// </summary>
            _4x2,
            _4x4,
            _8x2,
            _8x4
        }

        // 表示設定
        private ColRow m_ColRowSetting;

        // 選択されたバンク番号
        private int m_nSelectedBankNo = 1;

        /// <summary>
        /// 表示情報
        /// </summary>
        public class DispSettingInfo {
            /// <summary>
            /// Both stay 0 until cmbColRowCount first raises SelectedIndexChanged, which copies the
            /// panel's column and row counts here; every pad-index and note calculation multiplies
            /// them.
            /// </summary>
            public int nRowCount;
            public int nColCount;
        }
        // 表示行列数
        private DispSettingInfo m_DispInfo = new DispSettingInfo();

        /// <summary>
        /// パッドモード送信のモードについて
        /// </summary>
        private SendMode m_SendMode;

        /// <summary>
        /// パッドモードで送信する時の送信先TextBox
        /// </summary>
        private TextBox m_txtSendTo;

        /// <summary>
        /// パッドキー一覧
        /// </summary>
        private List<PadKey> m_lstPadKey;

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        private frmMain m_ParentWnd;

        /// <summary>
        /// パッドが押されたらコールされる
        /// </summary>
        /// <param name="nPadID"></param>
        public delegate void PadPushNotify(int nPadID);
        /// <summary>
        /// パットが押されたらコールされる。
        /// </summary>
        public PadPushNotify PadPushNotifyFunc;

        /// <summary>
        /// Only stores the value; the grid is laid out when cmbColRowCount's selection changes, and
        /// SetupControls reads this field just once to pick the first combo item.
        /// </summary>
        public ColRow ColRowSetting {
            get {
                return m_ColRowSetting;
            }
            set {
                m_ColRowSetting = value;
            }
        }

        private int BankNo {
            get {
                return m_nSelectedBankNo;
            }
            set {
                m_nSelectedBankNo = value;
                // Any bank outside 1..4 falls back to 1, so a saved value of 0 or 7 becomes bank
                // 1.
                if(m_nSelectedBankNo <= 0 || m_nSelectedBankNo >= 5) {
                    m_nSelectedBankNo = 1;
                }
            }
        }

        /// <summary>
        /// キューシート画面のTextBoxに対して送信先を決定する。
        /// </summary>
        /// <param name="text_box"></param>
        /// <param name="mode"></param>
        public void SetPadKeySendTo(TextBox text_box, SendMode mode)
        {
            // OnPadPushed fills this TextBox only while the main window is in Editing state; mode
            // chooses whether it receives the pad ID or a MIDI note.
            m_SendMode = mode;
            m_txtSendTo = text_box;
        }
        /// <summary>
        /// 送信先のTextBoxを解除する
        /// </summary>
        public void ClearPadKeySendToTextBox()
        {
            // With no target registered, a press in Editing state writes nothing.
            m_SendMode = SendMode.PadID;
            m_txtSendTo = null;
        }

        /// <summary>
        /// 指定したQueItemをバーチャルパッドにセットする
        /// </summary>
        /// <param name="nPadID"></param>
        public void SetQueItemToVirtualPad(int nPadID)
        {
            // In NanoPad mode the parent receives this pad's MIDI note rather than its ID; the
            // pads are then rebuilt so the new assignment shows.
            if(!chkNanoPad.Checked) {
                m_ParentWnd.SetQueItemToVirtualPad(SendMode.PadID, nPadID);
            } else {
                m_ParentWnd.SetQueItemToVirtualPad(SendMode.Midi, GetMidiNoteFromPadID(nPadID));
            }
            UpdatePadKeys();
        }


        /// <summary>
        /// The parent is stored before anything else because nearly every handler below calls into
        /// it.
        /// </summary>
        public frmVirtualPad(frmMain parent)
        {
            // メインウィンドウとの関連付け
            m_ParentWnd = parent;

            // コンポーネント初期化
            InitializeComponent();

            // パッド押されたのを受ける
            PadPushNotifyFunc = new PadPushNotify(OnPadPushed);
        }

        /// <summary>
        /// ドラッグしている行のインデックスを返す
        /// </summary>
        /// <returns></returns>
        public int GetDraggingRowIndex()
        {
            // Reads the main window's field directly, so the value reflects its drag state at call
            // time.
            return m_ParentWnd.m_OwnBeginGrabRowIndex;
        }

        public QueItem GetDraggingQueItem()
        {
            return m_ParentWnd.m_SelectedQueItem;
        }

        /// <summary>
        /// パッドが押されたときのハンドラ
        /// </summary>
        private void OnPadPushed(int nPadID)
        {
            // Editing state routes the press into the registered TextBox instead of playing
            // anything; with no TextBox registered, the press is ignored.
            if(m_ParentWnd.SystemStatus == SystemStatus.Editing) {
                if(m_txtSendTo != null) {
                    if(m_SendMode == SendMode.PadID) {
                        m_txtSendTo.Text = nPadID.ToString();
                    } else {
                        // A Midi-mode target is written only when NanoPad mode is on; otherwise
                        // nothing is written.
                        if(chkNanoPad.Checked) {
                            m_txtSendTo.Text = GetMidiNoteFromPadID(nPadID).ToString();
                        }
                    }
                }
            } else {
                // Outside Editing, NanoPad mode feeds the press to QueSheetManager as MIDI input,
                // while normal mode hands the pad ID to the main window.
                if(chkNanoPad.Checked) {
                    QueSheetManager.GetInstance().NotifyMidiInput(GetMidiNoteFromPadID(nPadID));
                } else {
                    m_ParentWnd.PushVirtualPadNotifyFunction(nPadID);
                }
            }
        }

        /// <summary>
        /// PadIDからMIDIノート番号に変換する。
        /// </summary>
        /// <param name="nPadID"></param>
        /// <returns></returns>
        private int GetMidiNoteFromPadID(int nPadID)
        {
            // The top row of an 8x2 grid (pads 0..7) maps to the odd notes and the bottom row
            // (pads 8..15) to the even ones, matching the note numbers DisplayNanoPadInfo
            // computes.
            int[] aryPadToMidiTable = {
                37, // C#0
                39, // D#0
                41, // F0
                43, // G0
                45, // A0
                47, // B0
                49, // C#1
                51, // D#1

                36, // C0
                38, // D0
                40, // E0
                42, // F#0
                44, // G#0
                46, // A#0
                48, // C1
                50, // D1
            };

            // Every caller runs only with NanoPad mode on, which locks the layout to 8x2, so this
            // is 16 and the modulo stays within the table's 16 entries.
            int nDispNum = m_DispInfo.nColCount * m_DispInfo.nRowCount;

            // Each bank shifts the note by one grid: pad 19 in bank 2 gives table[19 % 16 = 3] =
            // 43, plus 16, which is 59.
            return aryPadToMidiTable[nPadID % nDispNum] + ((BankNo-1)*(nDispNum));
        }

        private void frmVirtualPad_Load(object sender, EventArgs e)
        {
            // Restore happens before SetupControls because SetupControls reads m_ColRowSetting and
            // BankNo to choose the first layout and bank.
            if(ConfigManager.GetInstance().IsRestoreWindow) {
                Size sizeSetting = Properties.Settings.Default.VirtualPadFormSize;
                // A zero width or height means no size was saved yet, so the designer size and
                // default location are kept.
                if(sizeSetting.Width != 0 && sizeSetting.Height != 0) {
                    this.Location = Properties.Settings.Default.VirtualPadFormLocation;
                    this.Size = Properties.Settings.Default.VirtualPadFormSize;
                }
                ColRowSetting = (ColRow)Properties.Settings.Default.VirtualPadColRow;
                // Goes through the BankNo setter, so an out-of-range saved value becomes 1.
                BankNo = Properties.Settings.Default.VirtualPadBankNo;
                this.TopMost = Properties.Settings.Default.VirtualPadFormTopMost;
                chkMostTop.Checked = this.TopMost;
            }

            // ちらつき防止処理
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Creates the pads and selects the combo item, whose SelectedIndexChanged fills
            // m_DispInfo and lays out the grid.
            SetupControls();

            // NanoPad is restored last because its CheckedChanged forces the 8x2 combo item and
            // rebuilds the pads, which needs the combo items and pad list SetupControls just
            // created.
            if(ConfigManager.GetInstance().IsRestoreWindow) {
                chkNanoPad.Checked = Properties.Settings.Default.VirtualPadNanoPad;
            }
        }

        /// <summary>
        /// コントロールのセットアップ
        /// </summary>
        private void SetupControls()
        {
            // 128個のパッドキーを生成。本生成は最初の一回のみ
            if(m_lstPadKey != null) {
                m_lstPadKey.Clear();
            }
            // All 128 keys exist up front; layout and bank changes only choose which of them are
            // placed into tlpPanel.
            m_lstPadKey = new List<PadKey>();
            for(int i = 0; i < MAX_PAD_KEYS; i++) {
                PadKey pk = new PadKey(i, this);
                m_lstPadKey.Add(pk);
            }

            cmbColRowCount.Items.Add("4x2");
            cmbColRowCount.Items.Add("4x4");
            cmbColRowCount.Items.Add("8x2");
            cmbColRowCount.Items.Add("8x4");
            // Setting SelectedIndex raises SelectedIndexChanged, so this line is what first sizes
            // the grid and fills m_DispInfo.
            cmbColRowCount.SelectedIndex = (int)this.m_ColRowSetting;

            SetBank(BankNo);
        }

        private void SetBank(int nBankNo)
        {
            BankNo = nBankNo;

            // All four buttons are reset first so that exactly one ends up checked and
            // highlighted, whatever the click itself toggled.
            chkBank1.Checked = false;
            chkBank2.Checked = false;
            chkBank3.Checked = false;
            chkBank4.Checked = false;

            chkBank1.BackColor = Color.DeepSkyBlue;
            chkBank2.BackColor = Color.DeepSkyBlue;
            chkBank3.BackColor = Color.DeepSkyBlue;
            chkBank4.BackColor = Color.DeepSkyBlue;

            switch(nBankNo) {
                case 1:
                    chkBank1.Checked = true;
                    chkBank1.BackColor = Color.OrangeRed;
                    break;
                case 2:
                    chkBank2.Checked = true;
                    chkBank2.BackColor = Color.OrangeRed;
                    break;
                case 3:
                    chkBank3.Checked = true;
                    chkBank3.BackColor = Color.OrangeRed;
                    break;
                case 4:
                    chkBank4.Checked = true;
                    chkBank4.BackColor = Color.OrangeRed;
                    break;
            }
            UpdatePadKeys();
        }

        private void frmVirtualPad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form is maximized or minimized, RestoreBounds holds the normal-window
            // bounds, so those are saved instead of the current ones.
            if(WindowState == FormWindowState.Normal) {
                Properties.Settings.Default.VirtualPadFormLocation = Location;
                Properties.Settings.Default.VirtualPadFormSize = Size;
            } else {
                Properties.Settings.Default.VirtualPadFormLocation = RestoreBounds.Location;
                Properties.Settings.Default.VirtualPadFormSize = RestoreBounds.Size;
            }
            Properties.Settings.Default.VirtualPadColRow = (int)m_ColRowSetting;
            Properties.Settings.Default.VirtualPadBankNo = this.m_nSelectedBankNo;
            Properties.Settings.Default.VirtualPadNanoPad = this.chkNanoPad.Checked;
            Properties.Settings.Default.VirtualPadFormTopMost = this.TopMost;
            // Persists every value set above; Load reads them back only when IsRestoreWindow is
            // set.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// 上位からの再生開始・終了通知を全パッドキーに反映
        /// </summary>
        public void UpdateAllPlayStatusNotifyFunction()
        {
            // 通常モードならPadIdを見る。

            int nNumOfPad = m_DispInfo.nColCount * m_DispInfo.nRowCount;
            // Visits only the pads of the current bank and repaints those that have queue items,
            // looked up by note number in NanoPad mode or by pad ID otherwise.
            for(  int j = 0;                       j < m_DispInfo.nColCount; j++) {
                for(int l = 0;                   l < m_DispInfo.nRowCount; l++) {

                    // For example, a 4x2 layout in bank 3 at row 1, column 2 gives 1*4 + 2 + 8*2 =
                    // 22; the largest index, 8x4 bank 4, is 31 + 96 = 127, the last of the 128
                    // keys.
                    int nPadID = l * m_DispInfo.nColCount + j + nNumOfPad * (BankNo - 1);
                    PadKey pk = m_lstPadKey[nPadID];

                    if(chkNanoPad.Checked) {
                        if(QueSheetManager.GetInstance().GetItemsFromNoteNo(pk.NanoPadModeNoteNo) != null) {
                            pk.Invalidate();
                        }
                    } else {
                        if(QueSheetManager.GetInstance().GetItemsFromPadID(nPadID) != null) {
                            pk.Invalidate();
                        }
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every command key is handed to the main window's handler, so shortcuts behave the
            // same while this window has focus; the base class is not called.
            return m_ParentWnd.MainFormProcessCmdKey(ref msg, keyData);
        }

        private void cmbColRowCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index maps straight to ColRow, and any unexpected value falls back to 4x2 in the
            // default branch.
            ColRow colRow = (ColRow)cmbColRowCount.SelectedIndex;
            switch(colRow) {
                case ColRow._4x2:
                    this.tlpPanel.ColumnCount = 4;
                    this.tlpPanel.RowCount = 2;
                    break;
                case ColRow._4x4:
                    this.tlpPanel.ColumnCount = 4;
                    this.tlpPanel.RowCount = 4;
                    break;
                case ColRow._8x2:
                    this.tlpPanel.ColumnCount = 8;
                    this.tlpPanel.RowCount = 2;
                    break;
                case ColRow._8x4:
                    this.tlpPanel.ColumnCount = 8;
                    this.tlpPanel.RowCount = 4;
                    break;
                default:
                    this.tlpPanel.ColumnCount = 4;
                    this.tlpPanel.RowCount = 2;
                    break;
            }

            // m_DispInfo mirrors the panel so the index math matches what is shown.
            m_DispInfo.nColCount = tlpPanel.ColumnCount;
            m_DispInfo.nRowCount = tlpPanel.RowCount;
            m_ColRowSetting = colRow;


            UpdatePadKeys();
        }

        /// <summary>
        /// Used only to send WM_SETREDRAW to a control's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public extern static IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A wParam of 0 turns off painting for the control so the panel can be emptied and
        /// refilled without visible flicker; each call is paired with EndControlUpdate.
        /// </summary>
        public static void BeginControlUpdate(Control control)
        {
            // Deactivate redrawing
            SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW,
                IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// A wParam of 1 re-enables painting, and Invalidate is needed because changes made while
        /// painting was off were never drawn.
        /// </summary>
        public static void EndControlUpdate(Control control)
        {
            // Activate redrawing
            SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW,
                new IntPtr(1), IntPtr.Zero);

            // Invalidate and refresh inside client rectangle of Form
            control.Invalidate();
        }

        /// <summary>
        /// パッド表示を更新
        /// </summary>
        public void UpdatePadKeys()
        {
            // ヌルならreturn
            if(m_lstPadKey == null) return;

            // 破棄済みならreturn
            if(this.IsDisposed) {
                // Stops updates that arrive after the form has been closed from touching disposed
                // controls.
                return;
            }

            // Nanopad情報表示モードの場合
            if(chkNanoPad.Checked) {
                // NanoPad mode uses its own row order and note lookup, so the normal path below is
                // skipped.
                DisplayNanoPadInfo();
                return;
            }


            BeginControlUpdate(this);

            // パネルのコントロールを全て抜く
            tlpPanel.Controls.Clear();

            // パッド表示設定
            int nNumOfPad = m_DispInfo.nColCount * m_DispInfo.nRowCount;
            // Columns are in the outer loop and rows in the inner one; the index is row-major
            // within a bank and offset by one full grid per bank.
            for(int j = 0;                       j < m_DispInfo.nColCount; j++) {
                for(int l = 0;                   l < m_DispInfo.nRowCount; l++) {

                    // Same formula as UpdateAllPlayStatusNotifyFunction, so a pad's index is also
                    // the pad ID passed to QueSheetManager.
                    int nPadLoc = l * m_DispInfo.nColCount + j + nNumOfPad*(BankNo-1);
                    PadKey pk = m_lstPadKey[nPadLoc];

                    // 該当パッド番号を再生するキューがあるか探す
                    List<QueItem> qis = QueSheetManager.GetInstance().GetItemsFromPadID(nPadLoc);

                    // A null result means no queue item uses this pad, so the key's previous items
                    // are cleared.
                    if(qis == null) {
                        pk.ClearQueItem();
                    } else {
                        pk.SetQueItemList(qis);
                    }

                    // Resets the flag in case this key was last shown in NanoPad mode.
                    pk.IsModeNanoPad = false;
                    tlpPanel.Controls.Add(m_lstPadKey[nPadLoc], j, l);
                    
                    pk.Invalidate();
                }
            }

            EndControlUpdate(this);
            // フォーム全体の再描画
            Invalidate(true);
        }

        private void frmVirtualPad_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the pad panel once more when a drag-resize finishes.
            tlpPanel.Invalidate(true);
        }

        private void chkBank_Click(object sender, EventArgs e)
        {
            CheckBox[] chkBanks = { chkBank1, chkBank2, chkBank3, chkBank4 };
            for(int i = 0; i < chkBanks.Length; i++) {
                // The sender is matched by position, so button N selects bank N.
                if(sender.Equals(chkBanks[i])) {
                    SetBank(i + 1);
                }
            }
        }

        private void chkNanoPad_CheckedChanged(object sender, EventArgs e)
        {
            if(chkNanoPad.Checked) {
                // Setting the index raises SelectedIndexChanged, which lays out 8x2 before
                // UpdatePadKeys below; the combo is disabled so the layout cannot leave 8x2 while
                // NanoPad is on.
                cmbColRowCount.SelectedIndex = (int)ColRow._8x2; // 2段8列に固定
                cmbColRowCount.Enabled = false;
            } else {
                cmbColRowCount.Enabled = true;
            }

            // Rebuilds the pads in whichever mode is now active.
            UpdatePadKeys();
        }

        /// <summary>
        /// NanoPad情報表示モード
        /// </summary>
        private void DisplayNanoPadInfo()
        {
            if(m_lstPadKey == null) return;

            BeginControlUpdate(this);

            // パネルのコントロールを全て抜く
            tlpPanel.Controls.Clear();

            // パッド表示設定
            int nNumOfPad = m_DispInfo.nColCount * m_DispInfo.nRowCount;
            for(int j = 0;                       j < m_DispInfo.nColCount; j++) {
                // Walks only rows 1 then 0, which covers the whole grid because NanoPad mode is
                // locked to 8x2.
                for(int l = 1;                   0 <= l; l--) {

                    int nPadLoc = l * m_DispInfo.nColCount + j + nNumOfPad * (BankNo - 1);
                    PadKey pk = m_lstPadKey[nPadLoc];

                    // With 8x2 (nNumOfPad 16), column j gives 36 + 2j on the bottom row and 37 +
                    // 2j on the top; bank 2, column 3, top row yields 36 + 6 + 1 + 16 = 59, the
                    // same note GetMidiNoteFromPadID gives for that pad.
                    int nNoteNo = 36 + j * m_DispInfo.nRowCount + (1 - l) + nNumOfPad * (BankNo - 1);

                    // 該当パッド番号を再生するキューがあるか探す
                    List<QueItem> qis = QueSheetManager.GetInstance().GetItemsFromNoteNo(nNoteNo);

                    // In this mode queue items are found by note number rather than pad ID.
                    if(qis == null) {
                        pk.ClearQueItem();
                    } else {
                        pk.SetQueItemList(qis);
                    }

                    tlpPanel.Controls.Add(m_lstPadKey[nPadLoc], j, l);
                    pk.IsModeNanoPad = true;
                    // Stored on the key so that UpdateAllPlayStatusNotifyFunction can look it up
                    // by note later.
                    pk.NanoPadModeNoteNo = nNoteNo;
                    
                    pk.Invalidate();
                }
            }

            EndControlUpdate(this);
            // フォーム全体の再描画
            Invalidate(true);
        }


        private void frmVirtualPad_Resize(object sender, EventArgs e)
        {
            // Repaints the form and all its children on every size step.
            this.Invalidate(true);
        }

        private void chkMostTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkMostTop.Checked;
        }

        private void frmVirtualPad_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so keys pressed over child controls also reach this handler;
            // Escape stops every playing queue item.
            if(e.KeyCode == Keys.Escape) {
                SoundManager.GetInstance().StopAllQueItem();
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base form disposes its controls.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Elements

        /// <summary>
        /// tlpPanel hosts the pads, and splitContainer's top panel holds the layout, bank and mode
        /// controls.
        /// </summary>
        private SplitContainer splitContainer;
        private ComboBox cmbColRowCount;
        private CheckBox chkBank1;
        private Label label1;
        private CheckBox chkBank4;
        private CheckBox chkBank3;
        private CheckBox chkBank2;
        private CheckBox chkNanoPad;
        private TableLayoutPanel tlpPanel;
        private CheckBox chkMostTop;
        #endregion
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVirtualPad));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.chkMostTop = new System.Windows.Forms.CheckBox();
            this.chkNanoPad = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkBank4 = new System.Windows.Forms.CheckBox();
            this.chkBank3 = new System.Windows.Forms.CheckBox();
            this.chkBank2 = new System.Windows.Forms.CheckBox();
            this.chkBank1 = new System.Windows.Forms.CheckBox();
            this.cmbColRowCount = new System.Windows.Forms.ComboBox();
            this.tlpPanel = new System.Windows.Forms.TableLayoutPanel();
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
            this.splitContainer.Panel1.Controls.Add(this.chkMostTop);
            this.splitContainer.Panel1.Controls.Add(this.chkNanoPad);
            this.splitContainer.Panel1.Controls.Add(this.label1);
            this.splitContainer.Panel1.Controls.Add(this.chkBank4);
            this.splitContainer.Panel1.Controls.Add(this.chkBank3);
            this.splitContainer.Panel1.Controls.Add(this.chkBank2);
            this.splitContainer.Panel1.Controls.Add(this.chkBank1);
            this.splitContainer.Panel1.Controls.Add(this.cmbColRowCount);
            this.splitContainer.Panel1MinSize = 30;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tlpPanel);
            this.splitContainer.Size = new System.Drawing.Size(583, 256);
            this.splitContainer.SplitterDistance = 30;
            this.splitContainer.TabIndex = 2;
            // 
            // chkMostTop
            // 
            this.chkMostTop.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkMostTop.AutoSize = true;
            this.chkMostTop.BackColor = System.Drawing.SystemColors.Control;
            this.chkMostTop.Location = new System.Drawing.Point(478, 7);
            this.chkMostTop.Name = "chkMostTop";
            this.chkMostTop.Size = new System.Drawing.Size(93, 16);
            this.chkMostTop.TabIndex = 9;
            this.chkMostTop.Text = "最前面に表示";
            this.chkMostTop.UseVisualStyleBackColor = false;
            this.chkMostTop.CheckedChanged += new System.EventHandler(this.chkMostTop_CheckedChanged);
            // 
            // chkNanoPad
            // 
            this.chkNanoPad.AutoSize = true;
            this.chkNanoPad.BackColor = System.Drawing.SystemColors.Control;
            this.chkNanoPad.Location = new System.Drawing.Point(275, 7);
            this.chkNanoPad.Name = "chkNanoPad";
            this.chkNanoPad.Size = new System.Drawing.Size(145, 16);
            this.chkNanoPad.TabIndex = 8;
            this.chkNanoPad.Text = "NanoPad情報表示モード";
            this.chkNanoPad.UseVisualStyleBackColor = false;
            this.chkNanoPad.CheckedChanged += new System.EventHandler(this.chkNanoPad_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "バンク";
            // 
            // chkBank4
            // 
            this.chkBank4.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBank4.AutoSize = true;
            this.chkBank4.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.chkBank4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(128)));
            this.chkBank4.Location = new System.Drawing.Point(204, 3);
            this.chkBank4.Name = "chkBank4";
            this.chkBank4.Size = new System.Drawing.Size(22, 22);
            this.chkBank4.TabIndex = 6;
            this.chkBank4.Text = "4";
            this.chkBank4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBank4.UseVisualStyleBackColor = false;
            this.chkBank4.Click += new System.EventHandler(this.chkBank_Click);
            // 
            // chkBank3
            // 
            this.chkBank3.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBank3.AutoSize = true;
            this.chkBank3.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.chkBank3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(128)));
            this.chkBank3.Location = new System.Drawing.Point(177, 3);
            this.chkBank3.Name = "chkBank3";
            this.chkBank3.Size = new System.Drawing.Size(22, 22);
            this.chkBank3.TabIndex = 5;
            this.chkBank3.Text = "3";
            this.chkBank3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBank3.UseVisualStyleBackColor = false;
            this.chkBank3.Click += new System.EventHandler(this.chkBank_Click);
            // 
            // chkBank2
            // 
            this.chkBank2.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBank2.AutoSize = true;
            this.chkBank2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.chkBank2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(128)));
            this.chkBank2.Location = new System.Drawing.Point(150, 3);
            this.chkBank2.Name = "chkBank2";
            this.chkBank2.Size = new System.Drawing.Size(22, 22);
            this.chkBank2.TabIndex = 4;
            this.chkBank2.Text = "2";
            this.chkBank2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBank2.UseVisualStyleBackColor = false;
            this.chkBank2.Click += new System.EventHandler(this.chkBank_Click);
            // 
            // chkBank1
            // 
            this.chkBank1.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBank1.AutoSize = true;
            this.chkBank1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.chkBank1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(128)));
            this.chkBank1.Location = new System.Drawing.Point(123, 3);
            this.chkBank1.Name = "chkBank1";
            this.chkBank1.Size = new System.Drawing.Size(22, 22);
            this.chkBank1.TabIndex = 3;
            this.chkBank1.Text = "1";
            this.chkBank1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBank1.UseVisualStyleBackColor = false;
            this.chkBank1.Click += new System.EventHandler(this.chkBank_Click);
            // 
            // cmbColRowCount
            // 
            this.cmbColRowCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColRowCount.FormattingEnabled = true;
            this.cmbColRowCount.Location = new System.Drawing.Point(3, 3);
            this.cmbColRowCount.Name = "cmbColRowCount";
            this.cmbColRowCount.Size = new System.Drawing.Size(74, 20);
            this.cmbColRowCount.TabIndex = 2;
            this.cmbColRowCount.SelectedIndexChanged += new System.EventHandler(this.cmbColRowCount_SelectedIndexChanged);
            // 
            // tlpPanel
            // 
            this.tlpPanel.ColumnCount = 8;
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpPanel.Margin = new System.Windows.Forms.Padding(2);
            this.tlpPanel.Name = "tlpPanel";
            this.tlpPanel.RowCount = 4;
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPanel.Size = new System.Drawing.Size(583, 222);
            this.tlpPanel.TabIndex = 1;
            // 
            // frmVirtualPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 256);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmVirtualPad";
            this.Text = "バーチャルパッド";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVirtualPad_FormClosing);
            this.Load += new System.EventHandler(this.frmVirtualPad_Load);
            this.ResizeEnd += new System.EventHandler(this.frmVirtualPad_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVirtualPad_KeyDown);
            this.Resize += new System.EventHandler(this.frmVirtualPad_Resize);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
