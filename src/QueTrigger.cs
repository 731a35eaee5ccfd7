/*
 * Holds one cue trigger: its action type and the key, MIDI note number and pad ID that fire it.
 * Each input has an unset value, Escape for the key and -1 for the note and pad. Both constructors
 * set these, and the setters fall back to them on null or out-of-range input; the QueSheetManager
 * lookups rely on them.
 */
using System;

namespace MelbeTro
{
    /// <summary>
    /// キューにアクションを起こすトリガー
    /// </summary>
    public class QueTrigger
    {
        TriggerType m_Type; 
        
        /// <summary>
        /// トリガーキー
        /// </summary>
        System.Windows.Forms.Keys m_TriggerKey; //トリガーキー

        /// <summary>
        /// ノートNo
        /// </summary>
        Int32 m_NoteNo;

        /// <summary>
        /// パッドID
        /// </summary>
        int m_nPadID; // -1の時は未定義状態

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public QueTrigger()
        {
            m_TriggerKey = System.Windows.Forms.Keys.Escape;
            m_Type = TriggerType.Start;
            m_NoteNo = -1; // 欠落
            m_nPadID = -1;
        }

        /// <summary>
        /// 引数付きでタイプを決めて初期化
        /// </summary>
        public QueTrigger(TriggerType type)
        {
            m_Type = type;
            m_TriggerKey = System.Windows.Forms.Keys.Escape;
            m_NoteNo = -1; // 欠落
            m_nPadID = -1;
        }

        public TriggerType Type
        {
            set{ m_Type = value; }
            get{ return m_Type; }
        }

        /// <summary>
        /// Escape is the stored marker for no key: setting null stores Escape, and reading Escape
        /// returns null, so assigning Escape itself also reads back as null.
        /// </summary>
        public System.Windows.Forms.Keys? Key
        {
            set
            {
                if (value == null)
                {
                    m_TriggerKey = System.Windows.Forms.Keys.Escape; // Escでクリア

                    return;
                }
                m_TriggerKey = (System.Windows.Forms.Keys)value;
            }
            get
            {
                if (m_TriggerKey == System.Windows.Forms.Keys.Escape)
                {
                    return null;
                }
                return m_TriggerKey;
            }
        }

        public Int32 NoteNo
        {
            set
            {
                m_NoteNo = value;
                // Values outside 0 to 128 become -1, the unset marker; 200 or -5 both read back as
                // -1, while 128 is kept.
                if (m_NoteNo < 0 || 128 < m_NoteNo)
                {
                    m_NoteNo = -1;
                }
            }
            get{ return m_NoteNo; }
        }

        public Int32 PadID
        {
            set
            {
                m_nPadID = value;
                // The accepted range is 0 to 256 inclusive; anything else, such as 300, is stored
                // as -1.
                if (m_nPadID < 0 || 256 < m_nPadID)
                {
                    m_nPadID = -1;
                }
            }
            get { return m_nPadID; }
        }
    }
}
