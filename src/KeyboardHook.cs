/*
 * Adds an application-wide message filter that turns key-down, key-up, system-key-down and
 * system-key-up messages into a StateKeyboard (stroke plus key code). That StateKeyboard is passed
 * by reference to the registered handlers, and the message is never consumed. Start adds the
 * filter at most once, and AddEvent chains handlers onto one shared delegate. Stop removes the
 * filter and drops every handler, so handlers have to be registered again after a Stop. Only
 * messages that go through this application's message loop are seen.
 */
using System;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// プログラム自身のメッセージループでキー入力を拾うフック。
    /// どのウィンドウに届いたキーメッセージも登録されたハンドラに渡し、そのまま先へ流す。
    /// </summary>
    public static class KeyboardHook
    {
        #region 定義

        /// <summary>
        /// キーの押し下げ・離し
        /// </summary>
        public enum Stroke
        {
            KEY_DOWN,
            KEY_UP,
            SYSKEY_DOWN,
            SYSKEY_UP,
        }

        /// <summary>
        /// フックで拾ったキーの状態
        /// </summary>
        public struct StateKeyboard
        {
            public Stroke Stroke;
            public Keys Key;
        }

        /// <summary>
        /// Handlers in one multicast chain share the same ref struct, so a change made by one
        /// handler is visible to the handlers after it; the struct is discarded once the chain
        /// returns.
        /// </summary>
        public delegate void HookHandler(ref StateKeyboard s);

        /// <summary>
        /// Standard Win32 keyboard message codes, matched in PreFilterMessage.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        #endregion

        #region メンバ変数

        private static HookHandler m_HookHandler;
        private static KeyMessageFilter m_Filter;

        #endregion

        public static bool IsHooking
        {
            // True from Start until the next Stop.
            get { return m_Filter != null; }
        }

        /// <summary>
        /// フックを開始する
        /// </summary>
        public static void Start()
        {
            // A repeated Start returns here, so the filter is never added twice.
            if (m_Filter != null)
            {
                return;
            }
            m_Filter = new KeyMessageFilter();
            Application.AddMessageFilter(m_Filter);
        }

        /// <summary>
        /// フックを止め、登録されたハンドラも外す。モードを切り替えるたびにハンドラが重ならないようにする。
        /// </summary>
        public static void Stop()
        {
            if (m_Filter != null)
            {
                Application.RemoveMessageFilter(m_Filter);
                m_Filter = null;
            }
            m_HookHandler = null;
        }

        public static void AddEvent(HookHandler handler)
        {
            // Handlers accumulate: adding the same handler twice makes it run twice for each key
            // message.
            m_HookHandler += handler;
        }

        /// <summary>
        /// トリガーにできるキーかどうか。Esc(全停止・キー無し)と、単独では使えない修飾キー・ロックキー・IMEキーは除く。
        /// </summary>
        public static bool IsEnableKey(Keys key)
        {
            // Keys lists the generic, left and right variants of modifiers as separate values, so
            // each is named here.
            switch (key)
            {
                case Keys.None:
                case Keys.Escape:
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                case Keys.LWin:
                case Keys.RWin:
                case Keys.Capital:
                case Keys.NumLock:
                case Keys.Scroll:
                case Keys.KanaMode:
                case Keys.JunjaMode:
                case Keys.FinalMode:
                case Keys.HanjaMode:
                case Keys.IMEConvert:
                case Keys.IMENonconvert:
                case Keys.IMEAccept:
                case Keys.IMEModeChange:
                case Keys.ProcessKey:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// キーメッセージを StateKeyboard にしてハンドラに渡す
        /// </summary>
        private class KeyMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                StateKeyboard s = new StateKeyboard();
                switch (m.Msg)
                {
                    case WM_KEYDOWN:
                        s.Stroke = Stroke.KEY_DOWN;
                        break;
                    case WM_KEYUP:
                        s.Stroke = Stroke.KEY_UP;
                        break;
                    case WM_SYSKEYDOWN:
                        s.Stroke = Stroke.SYSKEY_DOWN;
                        break;
                    case WM_SYSKEYUP:
                        s.Stroke = Stroke.SYSKEY_UP;
                        break;
                    default:
                        // Any other message passes through without calling the handlers.
                        return false;
                }
                // WParam holds the virtual-key code. Masking with Keys.KeyCode keeps only the key
                // bits, so for example 0x41 becomes Keys.A.
                s.Key = (Keys)(m.WParam.ToInt64() & (long)Keys.KeyCode);
                // The delegate is copied to a local first, so if a handler calls Stop and clears
                // m_HookHandler, the rest of the current chain still runs.
                HookHandler handler = m_HookHandler;
                if (handler != null)
                {
                    handler(ref s);
                }
                // Returning false lets the key message reach its target window as usual.
                return false;
            }
        }
    }
}
