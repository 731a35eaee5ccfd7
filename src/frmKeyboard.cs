/*
 * Shows the note keyboard in a window whose drag-resizing keeps the client area at a fixed
 * width-to-height ratio, and lists the QueItem assignments of a clicked key. WndProc rewrites the
 * proposed rectangle of each WM_SIZING message before passing it on. Every command key is
 * forwarded to the owning main form. On close the window's bounds and topmost flag are stored in
 * the application settings, and the bounds are restored on load when the config enables it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
    public partial class frmKeyboard : Form
    {
        /// <summary>
        /// 画面リサイズ比率維持用
        /// </summary>
        private const double fixedRate = 2.528395061728395;
        // コントロールサイジング
        private const int WM_SIZING = 0x0214;
        // ウィンドウズメッセージ内の内容
        private const int WMSZ_LEFT = 1;
        /// <summary>
        /// Together with WMSZ_LEFT, these are the codes Windows passes in the WPARAM of WM_SIZING
        /// to tell which edge or corner is being dragged.
        /// </summary>
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_TOPLEFT = 4;
        private const int WMSZ_TOPRIGHT = 5;
        private const int WMSZ_BOTTOM = 6;
        private const int WMSZ_BOTTOMLEFT = 7;
        private const int WMSZ_BOTTOMRIGHT = 8;

        /// <summary>
        /// The main form that receives every command key pressed in this window.
        /// </summary>
        frmMain m_ParentWnd;
        public frmKeyboard(frmMain parent)
        {
            m_ParentWnd = parent;
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // base.ProcessCmdKey is not called, so the main form's return value alone decides
            // whether the key counts as handled.
            return m_ParentWnd.MainFormProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// ウィンドウリサイズ時に比率固定にするためのハック
        /// 
        /// WM_SIZING は WINAPIメッセージのひとつで、
        /// マウスやキーボードなどのユーザー入力によって
        /// ウインドウのサイズが変更されようとしている段階で
        /// 発火する→つまり、ユーザー操作によって
        /// コントロールのサイズが変更されているタイミングで
        /// このメッセージが出て、ここで指定した処理で
        /// サイズが変更されるので、比率固定のようなコントロールがしやすいイベントです。
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_SIZING:
                    {
                        // ウインドウ矩形座標を取得(Win32)
                        RECT rect = (RECT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(RECT));

                        // 現在のフォームサイズ
                        int show_width = rect.right - rect.left - (this.Size.Width - this.ClientSize.Width);
                        // Subtracting the border and title bar, taken as the difference between
                        // Size and ClientSize, makes the ratio apply to the client area rather
                        // than the outer frame.
                        int show_height = rect.bottom - rect.top - (this.Size.Height - this.ClientSize.Height);

                        // 高さをもとに、幅を適切な比率にした場合の値を出す
                        int chg_width = (int)((double)show_height * fixedRate + 0.5) - show_width;
                        // 幅をもとに、高さを適切な比率にした場合の値を出す
                        int chg_height = (int)((double)show_width / fixedRate + 0.5) - show_height;

                        // 端をドラッグしている間の制御
                        switch ((int)m.WParam)
                        {
                            // Dragging the top or bottom edge fixes the height, so the right edge
                            // is moved to correct the width. Dragging the left or right edge fixes
                            // the width, so the bottom edge is moved. Example: a 1000 by 400
                            // client gives chg_width = (int)(400 × 2.5284 + 0.5) − 1000 = 11 and
                            // chg_height = (int)(1000 ÷ 2.5284 + 0.5) − 400 = −4.
                            case WMSZ_TOP:		// 上
                            case WMSZ_BOTTOM:	// 下
                                rect.right = rect.right + chg_width;	// 幅を拡張
                                break;
                            case WMSZ_RIGHT:	// 右
                            case WMSZ_LEFT:		// 左
                                rect.bottom = rect.bottom + chg_height;	// 高さを拡張
                                break;
                            case WMSZ_TOPLEFT:	// 左上
                                // At a corner, a positive chg_width means the width is short for
                                // the height, so the frame widens; otherwise the vertical edge
                                // moves by chg_height. In the 1000 by 400 case the left edge moves
                                // 11 pixels outward.
                                if (chg_width > 0)
                                {
                                    rect.left = rect.left - chg_width;	// 左へ拡張
                                }
                                else
                                {
                                    rect.top = rect.top - chg_height;	// 上へ拡張
                                }
                                break;
                            case WMSZ_TOPRIGHT:	// 右上
                                if (chg_width > 0)
                                {
                                    rect.right = rect.right + chg_width;	// 右へ拡張
                                }
                                else
                                {
                                    rect.top = rect.top - chg_height;	// 上へ拡張
                                }
                                break;
                            case WMSZ_BOTTOMLEFT:	// 左下
                                if (chg_width > 0)
                                {
                                    rect.left = rect.left - chg_width;	// 左へ拡張
                                }
                                else
                                {
                                    rect.bottom = rect.bottom + chg_height;	// 下へ拡張
                                }
                                break;
                            case WMSZ_BOTTOMRIGHT:	// 右下
                                if (chg_width > 0)
                                {
                                    rect.right = rect.right + chg_width;	// 右へ拡張
                                }
                                else
                                {
                                    rect.bottom = rect.bottom + chg_height;	// 下へ拡張
                                }
                                break;
                        }

                        // C#管理化から新たな管理化へメモリーコピー
                        System.Runtime.InteropServices.Marshal.StructureToPtr(rect, m.LParam, false);
                    }
                    break;
            }

            // The corrected rectangle has already been written back into LParam, so Windows sizes
            // the frame to it.
            base.WndProc(ref m);		// 親クラスへ渡す
        }

        /// <summary>
        /// C/C++のRECT構造体に相当
        /// </summary>
        struct RECT
        {
            /// <summary>
            /// The field order matches the Win32 RECT layout, which PtrToStructure relies on
            /// because structs are laid out sequentially by default.
            /// </summary>
            public int left;	// 左辺
            public int top;		// 上辺
            public int right;	// 右辺
            public int bottom;	// 下辺
        }

        private void frmKeyboard_Load(object sender, EventArgs e)
        {
            // Bounds are restored only when the config enables it and both stored dimensions are
            // nonzero; otherwise the designer size and default position stay.
            if (ConfigManager.GetInstance().IsRestoreWindow)
            {
                Size formSize = Properties.Settings.Default.KeyboardFormSize;
                if (formSize.Width != 0)
                {
                    if (formSize.Height != 0)
                    {
                        this.Location = Properties.Settings.Default.KeyboardFormLocation;
                        this.Size = Properties.Settings.Default.KeyboardFormSize;
                    }
                }
                // The checkbox only mirrors the form's current TopMost. Assigning it raises
                // CheckedChanged, which writes the same value back.
                chkMostTop.Checked = this.TopMost;
            }
        }

        private void frmKeyboard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the window is minimized or maximized, RestoreBounds holds its normal-state
            // bounds, so a normal window is stored. Saving happens whatever IsRestoreWindow is set
            // to.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.KeyboardFormLocation = this.Location;
                Properties.Settings.Default.KeyboardFormSize = this.Size;
            }
            else
            {
                Properties.Settings.Default.KeyboardFormLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.KeyboardFormSize = this.RestoreBounds.Size;
            }
            Properties.Settings.Default.KeyboardFormTopMost = this.TopMost;
            Properties.Settings.Default.Save();
        }

        private void chkMostTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkMostTop.Checked;
        }
        public void UpdateKeys()
        {
            // Invalidate only schedules a repaint, so the keyboard control redraws on the next
            // paint pass.
            noteKeyboard.Invalidate();
        }

        private void noteKeyboard_MouseClick(object sender, MouseEventArgs e)
        {
            Keys key = noteKeyboard.GetKeyCodeFromMousePos(e.Location);
            // The label is cleared before any check, so it stays empty for a click that yields
            // Escape or a key with no items.
            lblQueInfo.Text = "";
            if (key == Keys.Escape)
            {
                return;
            }
            List<QueItem> queItemList = QueSheetManager.GetInstance().GetItemsFromKey(key);
            if (queItemList == null || queItemList.Count == 0)
            {
                return;
            }
            // At most two items are listed. With three or more, the text is the first item, a line
            // break and tab, the second item, then " ▼". With exactly two the marker is left off.
            // A single item ends with a trailing line break and tab.
            int dispCount = 0; // 表示するキー割当の数
            string strDisp = "[" + NoteKeyboard.GetKeyString(key) + "]\t";
            foreach (QueItem item in queItemList)
            {
                dispCount++;
                string strTrigger = "";
                strDisp += "QueNo: " + item.QueNo;
                // One item can use this key for several triggers, so each match adds its code. For
                // example, an item whose StartTrigger and FadeOutTrigger both use the key shows
                // "Trigger: SS FO ".
                if (key == item.StartTrigger.Key)
                {
                    strTrigger += "SS ";
                }
                if (key == item.PauseTrigger.Key)
                {
                    strTrigger += "PS ";
                }
                if (key == item.FadeInTrigger.Key)
                {
                    strTrigger += "FI ";
                }
                if (key == item.FadeOutTrigger.Key)
                {
                    strTrigger += "FO ";
                }
                strDisp += " / Trigger: " + strTrigger;
                strDisp += "/ Title: " + item.Title;
                if (2 <= dispCount)
                {
                    if (queItemList.Count == 2)
                    {
                        break;
                    }
                    strDisp += " ▼";
                    break;
                }
                else
                {
                    strDisp += "\r\n\t";
                }
            }
            lblQueInfo.Text = strDisp;
        }
    }
}
