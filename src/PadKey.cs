/*
 * One virtual-pad cell, fully drawn in OnPaint. Its color shows whether one of its cues is
 * playing, whether it has cues assigned, or whether it is empty, and its text lists each cue's
 * number with trigger tags. Left clicks are reported to the owning frmVirtualPad by pad ID. A drop
 * is accepted only while the owner reports a cue sheet row being dragged, and the owner then
 * assigns that cue to this pad. In NanoPad mode the title and tags come from NanoPadModeNoteNo
 * instead of the pad ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// バーチャルパッドのパッド1個。テーブルのセルいっぱいに広がる。
    /// </summary>
    public class PadKey : Control
    {
        private const string FONT_NAME = "Meiryo UI";

        #region 色

        private static readonly Color COLOR_EMPTY = Color.FromArgb(64, 64, 64);
        private static readonly Color COLOR_ASSIGNED = Color.SteelBlue;
        private static readonly Color COLOR_PLAYING = Color.OrangeRed;

        #endregion

        #region メンバ変数

        // パッドID(0～127)
        private int m_nPadID;

        // 親ウィンドウ
        private frmVirtualPad m_Owner;

        // このパッドにトリガーがあるキュー
        private List<QueItem> m_lstQueItem;

        /// <summary>
        /// When set, OnPaint looks triggers up by NanoPadModeNoteNo instead of the pad ID.
        /// </summary>
        private bool m_bModeNanoPad;

        #endregion

        #region プロパティ

        public bool IsModeNanoPad {
            set {
                m_bModeNanoPad = value;
            }
        }

        /// <summary>
        /// NanoPad情報表示モードでこのパッドが送るノート番号
        /// </summary>
        public int NanoPadModeNoteNo { get; set; }

        #endregion

        public PadKey(int nPadID, frmVirtualPad owner)
        {
            m_nPadID = nPadID;
            m_Owner = owner;
            // -1 means no note. The title then stays the pad ID even in NanoPad mode.
            NanoPadModeNoteNo = -1;

            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(2);
            this.AllowDrop = true;
            this.Font = new Font(FONT_NAME, 9f, FontStyle.Regular, GraphicsUnit.Point);
            // Owner-drawn with double buffering. ResizeRedraw repaints the whole cell on each
            // resize, because the text area depends on the cell size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public void SetQueItemList(List<QueItem> lstQueItem)
        {
            // The list is held by reference, so later changes to it show at the next repaint.
            m_lstQueItem = lstQueItem;
        }

        public void ClearQueItem()
        {
            // null is what marks the pad unassigned and gives the empty color; an empty but
            // non-null list still gets the assigned color.
            m_lstQueItem = null;
        }

        /// <summary>
        /// 押されたら親ウィンドウに通知する
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if(e.Button == MouseButtons.Left) {
                m_Owner.PadPushNotifyFunc(m_nPadID);
            }
        }

        /// <summary>
        /// キューシートの行をドラッグしている時だけドロップを受け付ける
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Both the row index and the cue must be present. Any other drag, such as files, shows
            // the no-drop cursor.
            if(m_Owner.GetDraggingRowIndex() != -1 && m_Owner.GetDraggingQueItem() != null) {
                e.Effect = DragDropEffects.Move;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// ドロップされた選択中のキューの開始トリガーをこのパッドにする
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            // The same condition as OnDragEnter, so only a cue sheet row drag leads to an
            // assignment.
            if(m_Owner.GetDraggingRowIndex() != -1 && m_Owner.GetDraggingQueItem() != null) {
                m_Owner.SetQueItemToVirtualPad(m_nPadID);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool bPlaying = false;
            string strInfo = "";
            if(m_lstQueItem != null) {
                foreach(QueItem item in m_lstQueItem) {
                    // Any single playing cue is enough to mark the whole pad as playing.
                    if(item.PlayStatus == Status.Playing) {
                        bPlaying = true;
                    }
                    List<TriggerType> triggers;
                    if(m_bModeNanoPad) {
                        triggers = item.GetTriggerTypeFromNoteNo(NanoPadModeNoteNo);
                    } else {
                        triggers = item.GetTriggerTypeFromPadID(m_nPadID);
                    }
                    // One line per cue, for example "No: 3 SS FO".
                    strInfo += string.Format("No: {0} {1}\n", item.QueNo, GetTriggerTags(triggers));
                }
            }

            Color colorFace = COLOR_EMPTY;
            // Playing takes priority over the assigned color.
            if(bPlaying) {
                colorFace = COLOR_PLAYING;
            } else if(m_lstQueItem != null) {
                colorFace = COLOR_ASSIGNED;
            }
            using(SolidBrush brush = new SolidBrush(colorFace)) {
                g.FillRectangle(brush, this.ClientRectangle);
            }
            // Width - 1 and Height - 1 keep the right and bottom edges of the border inside the
            // client area.
            g.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);

            string strTitle = m_nPadID.ToString();
            if(m_bModeNanoPad && NanoPadModeNoteNo != -1) {
                strTitle = string.Format("{0} {1}", NanoPadModeNoteNo, SoundManager.GetNoteName(NanoPadModeNoteNo));
            }
            using(Font fontTitle = new Font(this.Font, FontStyle.Bold)) {
                g.DrawString(strTitle, fontTitle, Brushes.White, 3, 3);
                // The cue text starts below the bold title and is confined to the remaining
                // rectangle, so a long list is cut off at the bottom of the cell.
                g.DrawString(strInfo, this.Font, Brushes.White, new RectangleF(3, 5 + fontTitle.Height, this.Width - 6, this.Height - 8 - fontTitle.Height));
            }
        }

        /// <summary>
        /// トリガーの種類をキーボード画面と同じ SS PS FI FO の表記にする
        /// </summary>
        private static string GetTriggerTags(List<TriggerType> triggers)
        {
            string strTags = "";
            foreach(TriggerType type in triggers) {
                switch(type) {
                    case TriggerType.Start:
                        strTags += "SS ";
                        break;
                    case TriggerType.Pause:
                        strTags += "PS ";
                        break;
                    case TriggerType.FadeIn:
                        strTags += "FI ";
                        break;
                    case TriggerType.FadeOut:
                        strTags += "FO ";
                        break;
                }
            }
            // TrimEnd removes the space after the last tag. An empty trigger list gives an empty
            // string.
            return strTags.TrimEnd();
        }
    }
}
