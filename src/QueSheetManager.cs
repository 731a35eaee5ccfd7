/*
 * Keeps the one shared list of cue items, numbers new cues, and turns key, MIDI note and pad input
 * into playback actions. AddQue gives each new item the next QueNo and the lowest free QueID, then
 * sorts the list by QueNo. Each Notify method walks the list and, for every item that has a player
 * and a trigger matching the input, hands start/stop, pause, fade-in or fade-out to the
 * SoundManager singleton. The GetItemsFrom methods use the same trigger matching but only collect
 * items, and return null instead of an empty list. Removing or clearing items disposes them first.
 */
using System;
using System.Collections.Generic;
using NAudio.Wave.SampleProviders;

namespace MelbeTro
{
    class QueSheetManager : IDisposable
    {
        #region インスタンス

        /// <summary>
        /// Created when the type is initialized; GetInstance always returns this one object, so
        /// every caller shares one list.
        /// </summary>
        private static QueSheetManager _sInstance = new QueSheetManager();

        public static QueSheetManager GetInstance()
        {
            return _sInstance;
        }

        #endregion

        /// <summary>
        /// 比較関数のデリゲート
        /// </summary>
        public static int QueNoCompareFunch(QueItem lhs, QueItem rhs)
        {
            // Null items sort before any item; otherwise the sign of the QueNo difference gives
            // the order, e.g. QueNo 3 against 5 gives -2, so 3 comes first.
            if (lhs == null && rhs == null) return 0;
            if (lhs == null) return -1;
            if (rhs == null) return 1;

            return lhs.QueNo - rhs.QueNo;
        }

        private List<QueItem> m_lstQueItem = new List<QueItem>();
        public List<QueItem> QueItemList
        {
            // The setter swaps in a whole new list object, as SaveQueSheetFile does after loading,
            // so a reference to the old list stops tracking the sheet.
            set { m_lstQueItem = value; }
            get { return m_lstQueItem; }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            // Items are disposed but stay in the list, unlike Clear, which also empties it.
            foreach (QueItem item in m_lstQueItem)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// キューの追加
        /// </summary>
        public void AddQue(QueItem item)
        {
            // QueNo is one above the highest in use, so after the sort a new cue comes last; with
            // QueNos 1, 2 and 7 it gets 8, and the first cue in an empty list gets 1.
            item.QueNo = GetMaxQueNo() + 1;
            item.QueID = GetNewQueID();

            m_lstQueItem.Add(item);
            // Keeps the list in QueNo order, which is the order the Notify methods act on several
            // matching items.
            m_lstQueItem.Sort(QueNoCompareFunch);
        }

        /// <summary>
        /// キューの削除
        /// </summary>
        public void RemoveQue(QueItem item)
        {
            // Null is ignored; the item is disposed before removal, so callers are not to use it
            // afterwards.
            if (item == null) return;

            item.Dispose();
            m_lstQueItem.Remove(item);
        }

        /// <summary>
        /// 全てのキューの削除
        /// </summary>
        public void Clear()
        {
            foreach (QueItem item in m_lstQueItem)
            {
                item.Dispose();
            }

            m_lstQueItem.Clear();
        }

        /// <summary>
        /// 最大のQueNoを取得
        /// </summary>
        private Int32 GetMaxQueNo()
        {
            // Starting at 0 means an empty list, or one holding only non-positive QueNos, yields
            // 0.
            Int32 nMaxQueNo = 0;

            foreach (QueItem item in m_lstQueItem)
            {
                if (nMaxQueNo < item.QueNo)
                {
                    nMaxQueNo = item.QueNo;
                }
            }
            return nMaxQueNo;
        }

        /// <summary>
        /// 新しいキューIDを取得
        /// </summary>
        public int GetNewQueID()
        {
            int id;
            // Tests ids upward from 0 against every item and stops at the lowest unused one: with
            // QueIDs 0, 1 and 3 it returns 2, so gaps left by removed cues are reused. Work grows
            // with the square of the list size.
            for (id = 0; id < int.MaxValue; id++)
            {
                bool bUsed = false;

                foreach (QueItem item in m_lstQueItem)
                {
                    if (id == item.QueID)
                    {
                        bUsed = true;
                        break;
                    }
                }

                // If every id below int.MaxValue were taken, the loop would end with id equal to
                // int.MaxValue.
                if (bUsed == false)
                    break;
            }

            return id;
        }

        /// <summary>
        /// QueItemをQueIDから取得
        /// </summary>
        public QueItem GetQueItemFromID(Int32 nID)
        {
            // Returns the first item with the given QueID, or null when none has it.
            foreach (QueItem item in m_lstQueItem)
            {
                if (nID == item.QueID)
                {
                    return item;
                }
            }

            return null;
        }

        #region イベント

        /// <summary>
        /// キーが押されたことを通知
        /// </summary>
        public void NotifyKeyDown(System.Windows.Forms.Keys key)
        {
            // Escは独自にバインドされているので
            // ここでのチェックしない
            if (key == System.Windows.Forms.Keys.Escape)
                return;

            // Unset keys read back as null from QueTrigger.Key and so never equal a pressed key.
            // One key can match several triggers of the same item; they are checked in the order
            // start, pause, fade-in, fade-out, and each match acts.
            foreach (QueItem item in m_lstQueItem)
            {
                // Items without a player are skipped entirely, pause and fade triggers included.
                if (item.WavePlayer == null) continue;
                if (item.StartTrigger.Key == key)
                {
                    System.Diagnostics.Trace.Write(string.Format("Start [{0}] [{1}]\n", item.Title, key.ToString()));

                    // The start trigger toggles: a stopped item is played, a playing or paused one
                    // is stopped. A failed play shows an error box for that item, and the loop
                    // goes on to the next item.
                    if (item.WavePlayer.PlaybackState == NAudio.Wave.PlaybackState.Stopped)
                    {
                        if (SoundManager.GetInstance().PlayQueItem(item) == false)
                        {
                            // エラー
                            System.Windows.Forms.MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました",
                                "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        SoundManager.GetInstance().StopQueItem(item);
                    }
                }
                // Pause is checked after start, so when one key is bound to both on an item, the
                // pause toggle sees whatever state the start step left.
                if (item.PauseTrigger.Key == key)
                {
                    System.Diagnostics.Trace.Write(string.Format("Pause [{0}] [{1}]\n", item.Title, key.ToString()));
                    SoundManager.GetInstance().PauseQueItem(item);
                }

                if (item.FadeInTrigger.Key == key)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeIn [{0}] [{1}] Time :{2}\n", item.Title, key.ToString(), item.FadeInTime.ToString()));
                    SoundManager.GetInstance().FadeInQueItem(item);
                }

                if (item.FadeOutTrigger.Key == key)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeOut [{0}] [{1}] Time :{2}\n", item.Title, key.ToString(), item.FadeOutTime.ToString()));
                    SoundManager.GetInstance().FadeOutQueItem(item);
                }
            }
        }

        /// <summary>
        /// MIDI入力があったことを通知
        /// </summary>
        public void NotifyMidiInput(int nNoteNo)
        {
            // -1 is the value QueTrigger stores for an unset note, so without this return every
            // trigger with no note would match.
            if (nNoteNo == -1) return;

            // Same dispatch as NotifyKeyDown, matched on the trigger's MIDI note number.
            foreach (QueItem item in m_lstQueItem)
            {
                if (item.WavePlayer == null) continue;
                if (item.StartTrigger.NoteNo == nNoteNo)
                {
                    System.Diagnostics.Trace.Write(string.Format("Start [{0}] [{1}]\n", item.Title, nNoteNo.ToString()));

                    if (item.WavePlayer.PlaybackState == NAudio.Wave.PlaybackState.Stopped)
                    {
                        if (SoundManager.GetInstance().PlayQueItem(item) == false)
                        {
                            // エラー
                            System.Windows.Forms.MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました",
                                "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        SoundManager.GetInstance().StopQueItem(item);
                    }
                }
                if (item.PauseTrigger.NoteNo == nNoteNo)
                {
                    System.Diagnostics.Trace.Write(string.Format("Pause [{0}] [{1}]\n", item.Title, nNoteNo.ToString()));
                    SoundManager.GetInstance().PauseQueItem(item);
                }

                if (item.FadeInTrigger.NoteNo == nNoteNo)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeIn [{0}] [{1}] Time :{2}\n", item.Title, nNoteNo.ToString(), item.FadeInTime.ToString()));
                    SoundManager.GetInstance().FadeInQueItem(item);
                }

                if (item.FadeOutTrigger.NoteNo == nNoteNo)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeOut [{0}] [{1}] Time :{2}\n", item.Title, nNoteNo.ToString(), item.FadeOutTime.ToString()));
                    SoundManager.GetInstance().FadeOutQueItem(item);
                }
            }
        }

        /// <summary>
        /// パッドが押されたことを通知
        /// </summary>
        public void NotifyPadPush(int nPadID)
        {
            // -1 marks an unset pad in QueTrigger; returning here keeps all unset pad triggers
            // from firing.
            if (nPadID == -1) return;

            // Same dispatch as NotifyKeyDown, matched on the trigger's pad ID.
            foreach (QueItem item in m_lstQueItem)
            {
                if (item.WavePlayer == null) continue;
                if (item.StartTrigger.PadID == nPadID)
                {
                    System.Diagnostics.Trace.Write(string.Format("Start [{0}] [{1}]\n", item.Title, nPadID.ToString()));

                    if (item.WavePlayer.PlaybackState == NAudio.Wave.PlaybackState.Stopped)
                    {
                        if (SoundManager.GetInstance().PlayQueItem(item) == false)
                        {
                            // エラー
                            System.Windows.Forms.MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました",
                                "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        SoundManager.GetInstance().StopQueItem(item);
                    }
                }
                if (item.PauseTrigger.PadID == nPadID)
                {
                    System.Diagnostics.Trace.Write(string.Format("Pause [{0}] [{1}]\n", item.Title, nPadID.ToString()));
                    SoundManager.GetInstance().PauseQueItem(item);
                }

                if (item.FadeInTrigger.PadID == nPadID)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeIn [{0}] [{1}] Time :{2}\n", item.Title, nPadID.ToString(), item.FadeInTime.ToString()));
                    SoundManager.GetInstance().FadeInQueItem(item);
                }

                if (item.FadeOutTrigger.PadID == nPadID)
                {
                    System.Diagnostics.Trace.Write(string.Format("FadeOut [{0}] [{1}] Time :{2}\n", item.Title, nPadID.ToString(), item.FadeOutTime.ToString()));
                    SoundManager.GetInstance().FadeOutQueItem(item);
                }
            }
        }

        /// <summary>
        /// PadIDからキューを取得する
        /// </summary>
        public List<QueItem> GetItemsFromPadID(Int32 nPadID)
        {
            // -1 would match every unset pad trigger, so it is answered with null.
            if (nPadID == -1) return null;

            List<QueItem> itemList = new List<QueItem>();

            foreach (QueItem item in m_lstQueItem)
            {
                // An item is listed once even when several of its triggers use this pad.
                if (item.StartTrigger.PadID == nPadID
                    || item.PauseTrigger.PadID == nPadID
                    || item.FadeInTrigger.PadID == nPadID
                    || item.FadeOutTrigger.PadID == nPadID)
                {
                    itemList.Add(item);
                }
            }

            // No matches give null, never an empty list, so callers have to check for null.
            if (itemList.Count == 0) return null;

            return itemList;
        }

        /// <summary>
        /// NoteNoからキューを取得する
        /// </summary>
        public List<QueItem> GetItemsFromNoteNo(Int32 nNoteNo)
        {
            // Same guard as for pads: -1 is the unset note value.
            if (nNoteNo == -1) return null;

            List<QueItem> itemList = new List<QueItem>();

            foreach (QueItem item in m_lstQueItem)
            {
                if (item.StartTrigger.NoteNo == nNoteNo
                    || item.PauseTrigger.NoteNo == nNoteNo
                    || item.FadeInTrigger.NoteNo == nNoteNo
                    || item.FadeOutTrigger.NoteNo == nNoteNo)
                {
                    itemList.Add(item);
                }
            }

            if (itemList.Count == 0) return null;

            return itemList;
        }

        /// <summary>
        /// Keyからキューを取得する
        /// </summary>
        public List<QueItem> GetItemsFromKey(System.Windows.Forms.Keys key)
        {
            // No sentinel guard is needed: unset keys read back as null, and a trigger holding
            // Escape also reads back as null, so passing Escape finds nothing and yields null.
            List<QueItem> itemList = new List<QueItem>();

            foreach (QueItem item in m_lstQueItem)
            {
                if (item.StartTrigger.Key != key
                    && item.PauseTrigger.Key != key
                    && item.FadeInTrigger.Key != key
                    && item.FadeOutTrigger.Key != key)
                {
                    continue;
                }

                itemList.Add(item);
            }

            // Null again stands for no matches.
            if (itemList.Count == 0) return null;

            return itemList;
        }

        #endregion
    }
}
