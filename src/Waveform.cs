/*
 * Shows an audio file as a min/max peak waveform, lets the user mark a time range with the mouse,
 * and plays that range. Selecting an item decodes the whole file into per-channel peak lists, one
 * entry per millisecond. CalcDispPoint folds those peaks into per-pixel points at the current
 * zoom, DrawToBuffer draws the wave and time scale into a back buffer that covers the whole file,
 * and OnPaint copies the visible part starting at DispStartPos, then draws the axes and cursors
 * over it. Layout values in DI are set on resize and zoom values in the MagRate setter, so both
 * must have run before the points land in the right place. Cursor moves, play position and
 * playback stop are reported to the owning form, which must be set through SetOwner before a file
 * is loaded or the cursor is moved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Xml.Serialization;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace MelbeTro
{
    /// <summary>
    /// Holds the decoded peaks, the reader pair used for playback, the selection in milliseconds
    /// and the zoom state; all positions are kept in milliseconds and turned into pixels through
    /// DI.MilliSecPerPixel.
    /// </summary>
    public class Waveform : UserControl
    {
        /// <summary>
        /// Font used for axis labels, scale labels and the control font.
        /// </summary>
        private const string FONT_NAME = "Meiryo UI";
        /// <summary>
        /// Milliseconds per pixel column at a zoom rate of 1; MagRate multiplies this value.
        /// </summary>
        private const int BASE_MILLISEC_PER_PIXEL = 25;

        // 読み込んだ波形データを保持するリスト
        private List<float>[] m_lstMinValue = null;
        /// <summary>
        /// Indexed by channel; each list has one entry per millisecond of the file, holding the
        /// peak within that millisecond clamped to the range -1.0 to 1.0.
        /// </summary>
        private List<float>[] m_lstMaxValue = null;
        /// <summary>
        /// Indexed by channel; two points (min, then max) per pixel column of the back buffer,
        /// rebuilt by CalcDispPoint whenever zoom or size changes.
        /// </summary>
        private List<Point>[] m_lstDispPosValue = null;

        /// <summary>
        /// Any channel count other than 1 counts as stereo, but only channels 0 and 1 are drawn.
        /// </summary>
        private bool m_bIsStereo = false;   // ステレオかモノラルを判断する
        private int m_DispStartPos = 0;     // 表示する波形の先頭の位置
        private int m_nCursorFrom = 0;      // 波形上のカーソル開始位置
        /// <summary>
        /// -1 means no range end, so only a single cursor line at CursorFrom is drawn and playback
        /// is not limited in length.
        /// </summary>
        private int m_nCursorTo = -1;       // 波形上のカーソル終了位置
        private bool m_bResizing = false;   // ウインドウがリサイズされているか？

        // 波形データの型は->32bit float PCM（削除すべからず・・・）
        private NAudio.Wave.AudioFileReader m_Reader = null;
        /// <summary>
        /// Wraps m_Reader for playback, so seeking m_Reader also moves where playback starts.
        /// </summary>
        private NAudio.Wave.WaveChannel32 m_Wave32 = null;

        // 選択状態のアイテムを表す
        private QueItem m_Item = null;
        /// <summary>
        /// True between MouseDown and MouseUp; MouseMove updates the range end only while it is
        /// set.
        /// </summary>
        private bool m_bDraging = false;

        // 再生処理
        private NAudio.Wave.IWavePlayer m_WavePlayer = null;
        /// <summary>
        /// Sample source given to the player; rebuilt on each Play so its Take can match the
        /// current selection.
        /// </summary>
        private NAudio.Wave.SampleProviders.OffsetSampleProviderEx m_OffsetProvider = null;

        // 再生位置を監視するタイマー
        private System.Timers.Timer m_timWatch = null;

        // 読み込み中の進捗表示
        private ProgressDialog m_frmProgress = null;

        /// <summary>
        /// Designer container; only Dispose touches it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // 描画状態を保持する
        public enum STEREO { LEFT, RIGHT, MONO }

        // 波形描画に関する設定を表すクラス
        public class DrawInfo
        {
            /// <summary>
            /// Fixed pixel margins around the plot area; the left margin is also where the Y axis
            /// is drawn and where the buffer image starts.
            /// </summary>
            public const int TOP_MARGIN = 5;
            public const int LEFT_MARGIN = 35;
            public const int RIGHT_MARGIN = 20;
            public const int BUTTOM_MARGIN = 30;

            /// <summary>
            /// Y pixel of the 0.0 line for one channel filling the whole height.
            /// </summary>
            public int XAxisTopMono = 0;
            /// <summary>
            /// Y pixel of the 0.0 line in the top half; the right channel adds SteleoRightOffsetY
            /// to it.
            /// </summary>
            public int XAxisTop = 0;
            public int YAxisLeft = 0;
            /// <summary>
            /// Milliseconds that fit between the left and right margins at the current zoom.
            /// </summary>
            public int DispMilliSec = 0;        // 描画可能時間長

            /// <summary>
            /// Milliseconds per pixel column, always a whole number because the MagRate setter
            /// truncates the product.
            /// </summary>
            public int MilliSecPerPixel = BASE_MILLISEC_PER_PIXEL;

            /// <summary>
            /// Sample value per vertical pixel, set on resize; a value divided by it gives its
            /// pixel height above the 0.0 line.
            /// </summary>
            public float ValuePerPixelMono = 0.0f;
            public float ValuePerPixelStereo = 0.0f;

            // ステレオの描画で、右のピーク表示オフセット
            public int SteleoRightOffsetY = 0;
        }

        /// <summary>
        /// Shared layout state, written by Waveform_Resize and the MagRate setter and read by every
        /// drawing method and the mouse handlers.
        /// </summary>
        private DrawInfo DI = new DrawInfo();

        // 表示開始位置. public
        [Browsable(true)]
        public int DispStartPos 
        { 
            get 
            { 
                return m_DispStartPos; 
            } 
            set
            {
                // Without a loaded file the start is pinned to 0; otherwise it is clamped to the
                // range 0 to the file length in milliseconds. Setting it does not repaint; the
                // caller must invalidate.
                if (this.item == null || m_Reader == null || m_Wave32 == null)
                {
                    m_DispStartPos = 0;
                    return;
                }

                if (value < 0)
                {
                    m_DispStartPos = 0;
                    return;
                }
                // A value past the end is clamped to the whole-millisecond file length, for
                // example 12000 for a 12.34 s file.
                if (m_Reader.TotalTime.TotalMilliseconds < value)
                {
                    m_DispStartPos = (int)m_Reader.TotalTime.TotalMilliseconds;
                    return;
                }
                m_DispStartPos = value;
            }
        }
        public int GetDispMilliSec()
        {
            return DI.DispMilliSec;
        }
        public int GetMilliSecPerPixel()
        {
            return DI.MilliSecPerPixel;
        }
        
        // カーソルからの位置. public
        [Browsable(true)]
        public int CursorFrom {
            get { return m_nCursorFrom; }
            set
            {
                // Same clamping as DispStartPos, but a clamped value is still passed to the owner
                // below.
                if (this.item == null || m_Reader == null || m_Wave32 == null)
                {
                    m_nCursorFrom = 0;
                    return;
                }

                if (value < 0)
                {
                    m_nCursorFrom = 0;
                }
                else if (m_Reader.TotalTime.TotalMilliseconds < value)
                {
                    m_nCursorFrom = (int)m_Reader.TotalTime.TotalMilliseconds;
                }
                else
                {
                    m_nCursorFrom = value;
                }

                // Every accepted assignment notifies the owner, including the swap in MouseUp, so
                // SetOwner must have been called before the cursor changes.
                m_frmOwner.NotifyCusorFromPos(TimeSpan.FromMilliseconds(m_nCursorFrom));
            }
        }

        // カーソルまでの位置. public
        [Browsable(true)]
        public int CursorTo 
        { 
            get { return m_nCursorTo; } 
            set
            {
                // Any negative value, -1 included, clears the range end to -1 instead of clamping
                // to 0.
                if (this.item == null || m_Reader == null || m_Wave32 == null)
                {
                    m_nCursorTo = -1;
                    return;
                }

                if (value < 0)
                {
                    m_nCursorTo = -1;
                }
                else if (m_Reader.TotalTime.TotalMilliseconds < value)
                {
                    m_nCursorTo = (int)m_Reader.TotalTime.TotalMilliseconds;
                }
                else
                {
                    m_nCursorTo = value;
                }

                // The owner is notified even when the end is cleared, and then receives a TimeSpan
                // of -1 ms.
                m_frmOwner.NotifyCusorToPos(TimeSpan.FromMilliseconds(m_nCursorTo));
            }
        }
        // リサイズ状態. public
        public bool Resizing
        {
            // While true, DrawToBuffer only clears the buffer and skips the wave and scale, so the
            // owner must reset it and trigger a redraw after resizing.
            set { m_bResizing = value; }
        }

        // 描画倍率. public.
        float m_fMagRate = 1.0f;
        [Browsable(true)]
        public float MagRate
        {
            // The rate requested last; DI.MilliSecPerPixel holds the value actually used.
            get
            {
                return m_fMagRate;
            }
            set
            {
                // 拡大率を25msecの１列分のミリ秒で判断する
                int nMilliSecPerPixel = (int)(BASE_MILLISEC_PER_PIXEL * value);

                // ０または大きさレベルMAXの場合は拡大率を更新しない
                if (!(value <= 0) && nMilliSecPerPixel != 0 && !(128.0f < value))
                    m_fMagRate = value;

                // 描画するミリ秒単位 にMagRateを反映
                DI.MilliSecPerPixel = (int)(BASE_MILLISEC_PER_PIXEL * m_fMagRate);

                // 描画可能なミリ秒
                DI.DispMilliSec = (this.Width - DrawInfo.LEFT_MARGIN - DrawInfo.RIGHT_MARGIN) * DI.MilliSecPerPixel;

                // バック・グラウンド・バッファを変更する．
                if (m_DrawBuffer != null)
                    m_DrawBuffer.Dispose();
                // The buffer holds the whole file, one column per MilliSecPerPixel of the item's
                // length: a 10,000 ms file at 25 ms per pixel needs 400 columns.
                if (this.item == null)
                {
                    m_DrawBuffer = new BackBuffer(this, 0);
                }
                else
                {
                    int nBufferWidth = (int)this.item.Reader.TotalTime.TotalMilliseconds / DI.MilliSecPerPixel;
                    m_DrawBuffer = new BackBuffer(this, nBufferWidth);
                }

                // 描画データを再計算
                CalcDispPoint();

                // 画面表示を再描画する
                DrawToBuffer();
                this.Invalidate();
            }
        }

        // 選択状態のアイテムを表すプロパティ. public
        public QueItem item
        {
            // Setting an item with a file name loads it at once under a progress dialog; a null
            // item or an empty name only replaces the reference and keeps the old peak data.
            get { return m_Item; } 
            set
            {
                m_Item = value;
                if (m_Item == null || m_Item.FileName.Length == 0)
                {
                    // Do Nothing
                }
                else
                {
                    if (m_frmProgress == null)
                        m_frmProgress = new ProgressDialog();
                    // The dialog is created once and reused for later loads.
                    m_frmProgress.Show(m_frmOwner);

                    SetProgressMessage("ファイルを読み込んでいます");
                    // On failure the item stays assigned, but the zoom, channel flag and cursors
                    // are not updated.
                    if (LoadAudioFile(m_Item.FileName) == false)
                    {
                        m_frmProgress.Close();
                        return;
                    }

                    // カーソル範囲を決める．
                    SetProgressMessage("描画データを作成しています");

                    // The channel flag must be set before MagRate below, because CalcDispPoint
                    // picks the stereo or mono scale from it.
                    int nChannels = m_Reader.WaveFormat.Channels;
                    switch (nChannels)
                    {
                        case 1:
                            m_bIsStereo = false;
                            break;
                        default:
                            m_bIsStereo = true;
                            break;
                    }
                    // Picks the smallest listed rate at which the whole file fits the width, which
                    // also rebuilds the buffer, the points and the screen.
                    MagRate = GetBestRate(m_Reader.TotalTime);

                    // Only in PlayPos mode is the selection taken from the item's start and end
                    // times; in other modes the previous cursor values remain.
                    switch (m_Mode)
                    {
                    default:
                        break;


                    case Mode.PlayPos:
                        // Scroll等で位置指定していた場合は、それを反映する．
                        this.CursorFrom = (int)m_Item.SkipOver.TotalMilliseconds; //  先頭から再生
                        this.CursorTo   = (int)m_Item.EndPos.TotalMilliseconds;   //  終了位置でストップ
                        break;
                    }

                    SetProgressMessage("処理終了");

                    m_frmProgress.Close();
                }
            }
        }   // m_Item

        // FrmWaveformの参照. public
        private frmWaveform m_frmOwner = null;
        /// <summary>
        /// Must be called before a file is loaded, because cursor setters and playback callbacks
        /// call into the owner without a null check.
        /// </summary>
        public void SetOwner(frmWaveform frmOwner)
        {
            m_frmOwner = frmOwner;
        }

        // 波形表示/カーソル選択の状態.
        Mode m_Mode = Mode.None;
        public Mode mode
        {
            // Read when an item is assigned to decide whether the item's start and end become the
            // selection.
            set { m_Mode = value; }
            get { return m_Mode; }
        }

        /// <summary>
        /// 波形表示と、カーソル選択と再生を行うコントロール
        /// </summary>
        public Waveform()
        {
            // InitializeComponent must run first so the resize handler is wired before MagRate
            // triggers any drawing.
            InitializeComponent();

            // With no item, this builds a zero-width buffer, and CalcDispPoint returns early
            // because no reader exists yet.
            MagRate = 1.0f;
            m_nCursorFrom = 0;

            m_bIsStereo = false;         
            m_bDraging = false;

            // All painting goes through OnPaint with double buffering, which keeps the 10 ms
            // repaints during playback from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // The buffer made by the MagRate call is replaced by a fresh zero-width one.
            m_DrawBuffer.Dispose();
            m_DrawBuffer = new BackBuffer(this, 0);
        }

        /// <summary>
        /// 波形表示フォームにオブジェクトを開放させるメソッド
        /// </summary>
        public void FinalizeObjects()
        {
            // Dispose is called on the back buffer, then playback is stopped and the timer, player
            // and readers are released; the finalizer runs this only when the owner has not.
            GC.SuppressFinalize(this);
            m_DrawBuffer.Dispose();

            // Stop does nothing if no file is loaded; the releases below still run.
            Stop();

            if (m_timWatch != null)
            {
                m_timWatch.Enabled = false;
                m_timWatch.Dispose();
            }

            if (m_WavePlayer != null)
            {
                m_WavePlayer.Dispose();
            }

            if (m_Wave32 != null)
            {
                m_Wave32.Dispose();
            }

            if (m_Reader != null)
            {
                m_Reader.Dispose();
            }
        }

        /// <summary>
        /// 終了プロセスも兼ねたデストラクタ
        /// </summary>
        ~Waveform()
        {
            FinalizeObjects();
        }

        /// <summary>
        /// 再生処理を行うメソッド
        /// </summary>
        public void Play()
        {
            // Playback needs a loaded item and both readers; otherwise the call is ignored.
            if (this.item == null || m_Wave32 == null || m_Reader == null)
                return;

            // 再生中の場合は一旦停止を掛ける．前の再生と時限処理は開放する
            if (m_WavePlayer != null)
            {
                // The previous player is stopped and released, and the old timer is disposed, so
                // only one player and one timer are active.
                m_WavePlayer.Stop();
                m_WavePlayer.Dispose();
            }
            if (m_timWatch != null)
                m_timWatch.Dispose();

            // 同期イベントを起動前に立ち上げる．
            m_timWatch = new System.Timers.Timer();
            m_timWatch.Elapsed += new System.Timers.ElapsedEventHandler(OnElapsed_WatchTimer);
            // With the control as synchronizing object, Elapsed runs on the UI thread, so the
            // handler can call Invalidate and the owner directly.
            m_timWatch.SynchronizingObject = this;
            // A 10 ms interval gives about 100 position updates per second during playback.
            m_timWatch.Interval = 10;     // 生成間隔(ms)
            m_timWatch.Start();

                   
            // カーソル開始位置から再生する
            m_Reader.CurrentTime = TimeSpan.FromMilliseconds(CursorFrom);
            // The reader is seeked first; m_Wave32 reads from m_Reader, so the new provider starts
            // at CursorFrom.
            m_OffsetProvider = new NAudio.Wave.SampleProviders.OffsetSampleProviderEx(new NAudio.Wave.SampleProviders.WaveToSampleProvider(m_Wave32));
            // With a range set, Take gets the range length, e.g. 1500 ms for a range from 2000 to
            // 3500; Abs keeps it positive if the ends are reversed.
            if (CursorTo != -1)
                m_OffsetProvider.Take = TimeSpan.FromMilliseconds(Math.Abs(CursorTo - CursorFrom));
    
            // A new WaveOut is created on every Play call; the previous one was released above.
            m_WavePlayer = new NAudio.Wave.WaveOut();
            // Init must run before Play, and the stop handler is attached to each new player.
            m_WavePlayer.Init(m_OffsetProvider);
            m_WavePlayer.PlaybackStopped += new EventHandler<StoppedEventArgs>(OnPlaybackStopped);
            m_WavePlayer.Play();
        }

        /// <summary>
        /// 再生停止処理を行うメソッド
        /// </summary>
        public void Stop()
        {
            // Only stops the player; it is released on the next Play or in FinalizeObjects, and
            // PlaybackStopped then informs the owner.
            if (this.item == null || m_Wave32 == null || m_Reader == null)
                return;

            if ( m_WavePlayer!=null )
                m_WavePlayer.Stop();
        }



        /// <summary>
        /// 画面表示を更新する時限処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnElapsed_WatchTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer stops itself once no player exists; while a player exists but is not
            // playing, ticks do nothing.
            if (m_WavePlayer == null)
            {
                m_timWatch.Stop();
                return;
            }

            if (m_WavePlayer.PlaybackState == PlaybackState.Playing)
            {
                // Sends the reader position to the owner and repaints so DrawCursor can move the
                // blue play line.
                m_frmOwner.NotifyPlayTime(m_Reader.CurrentTime);
                this.Invalidate(false);
            }
        }



        /// <summary>
        /// 再生停止時に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlaybackStopped(object sender, StoppedEventArgs e)
        {
            // Logs the item's title, so a current item is expected here.
            System.Diagnostics.Trace.Write(string.Format("OnPlaybackStopped [{0}]\n", this.item.Title));
            this.Invalidate();

            // The owner learns of every stop, whether it came from Stop or from the end of the
            // selection.
            m_frmOwner.NotifyPlayStop();
                       
        }

        /// <summary>
        /// ピクセル位置から何ミリ秒かを取得する関数
        /// </summary>
        /// <param name="nPixcel"></param>
        /// <returns></returns>
        private int GetMilliSecFromPixel(int nPixcel)
        {
            // Converts a buffer column to milliseconds, e.g. column 40 at 25 ms per pixel is 1000
            // ms.
            return (nPixcel * DI.MilliSecPerPixel);
        }

        /// <summary>
        /// 画面の幅に収まる最大の拡大率を返す．
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        private float GetBestRate(TimeSpan ts)
        {
            // Candidate zoom rates from finest to coarsest; after truncation they give 1, 3, 6,
            // 12, 25, 50 ms per pixel and so on.
            float[] fRateList = new float[11]
            {
                1f / 16,    // 1ピクセルに1.5625ミリ秒. 100ミリ秒を64分割
                1f / 8,     // 1ピクセルに3.125ミリ秒.  100ミリ秒を32分割
                1f / 4,     // 1ピクセルに6.25ミリ秒.   100ミリ秒を16分割
                1f / 2,     // 1ピクセルに12.5ミリ秒.   100ミリ秒を 8分割
                1,          // 1ピクセルに25　ミリ秒.   100ミリ秒を 4分割
                2,          // 1ピクセルに50　ミリ秒.   100ミリ秒を 2分割
                4,          // 1ピクセルに100 ミリ秒.
                8,          // 1ピクセルに200 ミリ秒.
                16,         // 1ピクセルに400 ミリ秒.
                32,         // 1ピクセルに800 ミリ秒.
                64,         // 1ピクセルに1600ミリ秒.
            };

            // The first rate whose visible span covers the file wins. With a 500 px plot area, a
            // 10 s file fails at 1/2 (6000 ms) and fits at 1 (12,500 ms).
            for (int i = 0; i < fRateList.Length; i++)
            {
                float fRate = fRateList[i];

                // 表示範囲の幅を求める．
                int nDispMilliSec = (this.Width - DrawInfo.LEFT_MARGIN - DrawInfo.RIGHT_MARGIN) * (int)((BASE_MILLISEC_PER_PIXEL * fRate));

                if (ts.TotalMilliseconds <= nDispMilliSec)
                    return fRate;
            }
            // 1ピクセルに3200ミリ秒.
            return 128f;
        }

        /// <summary>
        /// フォームのサイズが変更されるたび、描画する関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Waveform_Resize(object sender, EventArgs e)
        {
            // サイズが変わったので、バッファを作るし直す
            if (m_DrawBuffer != null)
                m_DrawBuffer.Dispose();

            // The buffer size depends on the file length and zoom, not the control size, but it is
            // still rebuilt here.
            if (this.item == null)
            {
                m_DrawBuffer = new BackBuffer(this, 0);
            }
            else
            {
                int nBufferWidth = (int)item.Reader.TotalTime.TotalMilliseconds / DI.MilliSecPerPixel;
                m_DrawBuffer = new BackBuffer(this, nBufferWidth);
            }

            // Center of the top half's plot area. For a height of 300: (150 - 35) / 2 + 5 = 62.
            DI.XAxisTop = (((this.Height / 2) - DrawInfo.TOP_MARGIN - DrawInfo.BUTTOM_MARGIN) / 2) + DrawInfo.TOP_MARGIN;
            // Center of the full plot area; for a height of 300 this is (265 / 2) + 5 = 137.
            DI.XAxisTopMono = ((this.Height - DrawInfo.TOP_MARGIN - DrawInfo.BUTTOM_MARGIN) / 2) + DrawInfo.TOP_MARGIN;
            DI.YAxisLeft = DrawInfo.LEFT_MARGIN;
            // DispMilliSec changes with the width, so it is kept in step with the MagRate setter
            // here.
            DI.DispMilliSec = (this.Width - DrawInfo.LEFT_MARGIN - DrawInfo.RIGHT_MARGIN) * DI.MilliSecPerPixel;
            // The range from -1.0 to 1.0 spans the plot height; for a height of 300 each pixel is
            // 2/265 ≈ 0.0075 of sample value.
            DI.ValuePerPixelMono = 2.0f / (this.Height - DrawInfo.TOP_MARGIN - DrawInfo.BUTTOM_MARGIN);
            // Each stereo channel has half the height minus both margins; for a height of 300 this
            // is 2/115 ≈ 0.0174 per pixel.
            DI.ValuePerPixelStereo = 2.0f / ((this.Height/2.0f - DrawInfo.TOP_MARGIN - DrawInfo.BUTTOM_MARGIN));

            // The right channel is drawn this many pixels lower than the left.
            DI.SteleoRightOffsetY = this.Height / 2;

            // 描画データを再計算
            CalcDispPoint();

            // 生成した波形データからバッファに描いておく
            DrawToBuffer();
        }

        /// <summary>
        /// フォームのサイズが変更されるたび、描画する関数
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Paint time is measured only for the trace line at the end.
            Stopwatch SW = new Stopwatch();    // ストップウォッチクラス
            SW.Start();

            // 画面をグレーアウト
            pe.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, this.ClientRectangle);

            // バックバッファで管理している位置
            int x = (int)((float)m_DispStartPos / DI.MilliSecPerPixel);

            // バックバッファからデータを転送する．
            m_DrawBuffer.Refresh(pe.Graphics, DI.YAxisLeft, Width, x);

            // １チャンネルの時は、モノラルで描画し、２チャンネルの時はステレオで描画する
            if (m_bIsStereo)
            {
                // ステレオ時は２度描画処理を呼ぶ
                DrawAxis(pe.Graphics, STEREO.LEFT);
                // Both calls use the same layout; the right one is shifted down by
                // SteleoRightOffsetY.
                DrawAxis(pe.Graphics, STEREO.RIGHT);

                // ２チャンネルの間に境界を入れる．現在の描画処理
                pe.Graphics.DrawLine(Pens.White, DI.YAxisLeft, this.Height / 2 - 2, this.Width, this.Height / 2 - 2);
                // Two white lines, 2 px apart, mark the border between the channel halves.
                pe.Graphics.DrawLine(Pens.White, DI.YAxisLeft, this.Height / 2, this.Width, this.Height / 2);
            }
            else
            {
                // １チャンネル時は左の設定で描画する
                DrawAxis(pe.Graphics, STEREO.MONO);
            }

            // カーソルを描画
            DrawCursor(pe.Graphics);

            SW.Stop();
            // Converts stopwatch ticks to milliseconds using the timer frequency.
            double dTime = ((double)SW.ElapsedTicks / Stopwatch.Frequency) * 1000;
            System.Diagnostics.Trace.WriteLine("DrawTime = " + dTime.ToString() + "msec");
        }

        // バッファ情報．画面に表示する領域と別， 全体を同じ記録する。
        BackBuffer m_DrawBuffer = null;

        /// <summary>
        /// バッファへ描画する
        /// </summary>
        private void DrawToBuffer()
        {
            Stopwatch SW = new Stopwatch();    // ストップウォッチクラス
            SW.Start();

            // サイズが変わったので、バッファを作るし直す
            if (m_DrawBuffer == null)
            {
                // Created only if missing; normally the MagRate setter or the resize handler has
                // already sized it.
                if (this.item == null)
                {
                    m_DrawBuffer = new BackBuffer(this, 0);
                }
                else
                {
                    int nBufferWidth = (int)this.item.Reader.TotalTime.TotalMilliseconds / DI.MilliSecPerPixel;
                    m_DrawBuffer = new BackBuffer(this, nBufferWidth);
                }
            }

            Graphics g = m_DrawBuffer.Graphics;
            // The whole buffer is cleared first, so no old wave stays when the zoom changes.
            g.FillRectangle(SystemBrushes.ControlDarkDark, m_DrawBuffer.Rect);

            if (m_bResizing == false)
            {
                // 波形を描画
                DrawWave(g);

                // Ｘ軸目盛りの表示
                DrawXAxisScale(g);
            }

            SW.Stop();
        }

        /// <summary>
        /// Ｘ軸、Ｙ軸を表示する関数
        /// </summary>
        /// <param name="g"></param>
        private void DrawAxis(Graphics g, STEREO stereo)
        {
            // Only the right channel is shifted down; left and mono use offset 0.
            int nSteleoRightOffset = 0;
            if (stereo == STEREO.RIGHT)
            {
                nSteleoRightOffset = DI.SteleoRightOffsetY;
            }

            // ピークの数値が入る文字の大きさを決める
            int FontHeight = 8;
            Font font = new Font(FONT_NAME, FontHeight, FontStyle.Regular, GraphicsUnit.Point);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;

            // モノラルの場合の軸を描画する
            if (stereo == STEREO.MONO)
            {
                // ｙ軸（値の軸）
                g.DrawLine(Pens.CornflowerBlue, DI.YAxisLeft, DI.XAxisTopMono, this.Width, DI.XAxisTopMono);    // 値0.0の線を描画
                // The vertical axis covers the plot area from the top margin to the bottom margin.
                g.DrawLine(Pens.CornflowerBlue, DI.YAxisLeft, DrawInfo.TOP_MARGIN + nSteleoRightOffset, DI.YAxisLeft, this.Height - DrawInfo.BUTTOM_MARGIN + nSteleoRightOffset);

                // Right-aligned in the left margin so the labels end just before the axis line.
                g.DrawString("1.0", font, Brushes.White, new Rectangle(0, 0, DrawInfo.LEFT_MARGIN - 2, (int)(FontHeight * 1.5)), format);
                g.DrawString("0.0", font, Brushes.White, new Rectangle(0, DI.XAxisTopMono - (int)(FontHeight * 0.75), DrawInfo.LEFT_MARGIN, (int)(FontHeight * 1.5)), format);
                g.DrawString("-1.0", font, Brushes.White, new Rectangle(0, (this.Height - DrawInfo.BUTTOM_MARGIN) - (int)(FontHeight * 0.75), DrawInfo.LEFT_MARGIN - 2, (int)(FontHeight * 1.5)), format);
            }
            else
            {
                // ｙ軸（値の軸）
                g.DrawLine(Pens.CornflowerBlue, DI.YAxisLeft, DI.XAxisTop + nSteleoRightOffset, this.Width, DI.XAxisTop + nSteleoRightOffset);	// 値0.0の線を描画
                // For the right channel the vertical axis runs past the control's bottom edge by
                // the offset, and the part below is not visible.
                g.DrawLine(Pens.CornflowerBlue, DI.YAxisLeft, DrawInfo.TOP_MARGIN + nSteleoRightOffset, DI.YAxisLeft, this.Height - DrawInfo.BUTTOM_MARGIN + nSteleoRightOffset);

                g.DrawString("1.0",  font, Brushes.White, new Rectangle(  0, nSteleoRightOffset, DrawInfo.LEFT_MARGIN - 2, (int)(FontHeight * 1.5)), format);
                g.DrawString("0.0",  font, Brushes.White, new Rectangle(  0
                    , DI.XAxisTop + nSteleoRightOffset - (int)(FontHeight * 0.75), DrawInfo.LEFT_MARGIN, (int)(FontHeight * 1.5)), format);
                // The -1.0 label sits at twice the channel's zero line plus the offset, near the
                // bottom of that channel's half.
                g.DrawString("-1.0", font, Brushes.White, new Rectangle(  0, DI.XAxisTop * 2 + nSteleoRightOffset - (int)(FontHeight * 0.75), DrawInfo.LEFT_MARGIN - 2, (int)(FontHeight * 1.5)), format);
            }

            // The font and format are created and released on each call.
            format.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Ｘ軸の目盛りを描画する関数
        /// </summary>
        /// <param name="g"></param>
        private void DrawXAxisScale(Graphics g)
        {
            int FontHeight = 8;
            Font font = new Font(FONT_NAME, FontHeight, FontStyle.Regular, GraphicsUnit.Point);

            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            int nLoop = 0;
            int nPixcelPos = 0;

            int nMaxWidth = this.Width;

            if (this.item != null)
            {
                // With an item the scale covers the whole buffer width, so it scrolls with the
                // wave; without one it spans only the control width.
                nMaxWidth = (int)item.Reader.TotalTime.TotalMilliseconds / DI.MilliSecPerPixel;
            }
            // The scale is drawn in the buffer's columns, as the wave is, and the buffer is shown
            // from the Y axis on. The steps are 10 px along the full buffer width; every 5th step
            // gets a 7 px tick and every 10th a time label, so at 25 ms per pixel the labels are
            // 2.5 s apart.
            while (nPixcelPos < nMaxWidth - DrawInfo.RIGHT_MARGIN)
            {
                if (nLoop % 5 == 0)
                    g.DrawLine(Pens.CadetBlue, nPixcelPos, this.Height - DrawInfo.BUTTOM_MARGIN, nPixcelPos, (this.Height - DrawInfo.BUTTOM_MARGIN) + 7);

                if (nLoop % 10 == 0)
                {
                    string strTime = TimeSpan.FromMilliseconds(
                       GetMilliSecFromPixel(nPixcelPos)
                       ).ToString(@"mm\:ss\.fff");

                    // The label is measured so its box can be centered on the tick and moved down
                    // below the axis.
                    SizeF szTime = g.MeasureString(strTime, font, this.Width, format);
                    Rectangle recDisp = new Rectangle(nPixcelPos, (this.Height - DrawInfo.BUTTOM_MARGIN) + 2, (int)szTime.Width + 1, (int)szTime.Height + 1);
                    recDisp.Offset((int)(-szTime.Width / 2), (int)(szTime.Height / 2));
                    g.DrawString(strTime, font, Brushes.White, recDisp, format);
                }

                nLoop++;
                nPixcelPos += 10;
            }

            format.Dispose();

            font.Dispose();
        }

        /// <summary>
        /// 波形を描画する関数
        /// </summary>
        /// <param name="g"></param>
        private void DrawWave(Graphics g)
        {
            // Nothing is drawn before a file has been loaded.
            if (m_lstDispPosValue == null)
                return;

            Stopwatch SW = new Stopwatch();    // ストップウォッチクラス
            SW.Start();

            // DrawLines needs at least two points; the min/max pairs form a vertical zigzag, one
            // column per pixel.
            if (1 < m_lstDispPosValue[0].Count)
                g.DrawLines(Pens.Lime, m_lstDispPosValue[0].ToArray());
            // Only the first two channels are drawn, even for files with more.
            if (1 < m_lstDispPosValue.Length)
            {
                if (1 < m_lstDispPosValue[1].Count)
                    g.DrawLines(Pens.Lime, m_lstDispPosValue[1].ToArray());
            }
            SW.Stop();
        }


        /// <summary>
        /// カーソルを描画する関数
        /// </summary>
        /// <param name="g"></param>
        private void DrawCursor(Graphics g)
        {
            int nNowPos = 0;

            // With no range end, a single red line is drawn at CursorFrom, and only when it falls
            // between the Y axis and the right edge.
            if (CursorTo == -1)
            {
                // 指定した終了位置が無い場合は、サンプル１つ分のみ描画する
                nNowPos = (int)((float)(m_nCursorFrom - m_DispStartPos) / DI.MilliSecPerPixel) + DI.YAxisLeft;
                if (DI.YAxisLeft <= nNowPos && nNowPos <= Width)
                {
                    g.DrawLine(Pens.Red, nNowPos, DrawInfo.TOP_MARGIN, nNowPos, (this.Height - DrawInfo.BUTTOM_MARGIN));
                }
            }
            else
            {
                // 指定した終了位置がある場合は、サンプルの幅を描画する
                Brush myBrush = new SolidBrush(Color.FromArgb(64, Color.Red));// アルファ値の仕様
                int RightX = (int)((float)(CursorTo - m_DispStartPos) / DI.MilliSecPerPixel) + DI.YAxisLeft;
                int LeftX = (int)((float)(CursorFrom - m_DispStartPos) / DI.MilliSecPerPixel) + DI.YAxisLeft;
                // Swapped so the rectangle always has a positive width while a drag runs leftward.
                if (RightX < LeftX)
                {
                    int x = RightX;
                    RightX = LeftX;
                    LeftX = x;
                }

                // Both ends are clamped to the axis so a range scrolled partly off the left is cut
                // at the plot area; the right end is left to clipping.
                if (LeftX < DI.YAxisLeft) LeftX = DI.YAxisLeft;
                if (RightX < DI.YAxisLeft) RightX = DI.YAxisLeft;

                g.FillRectangle(myBrush, new Rectangle(LeftX, DrawInfo.TOP_MARGIN, Math.Abs(RightX - LeftX), (this.Height - DrawInfo.BUTTOM_MARGIN))); //  範囲内で囲われた部分を塗りつぶす。

                myBrush.Dispose();
            }

            // 再生中の場合はその位置に線を引く
            if (m_WavePlayer != null && m_WavePlayer.PlaybackState == PlaybackState.Playing)
            {
                nNowPos = (int)((float)(m_Reader.CurrentTime.TotalMilliseconds - m_DispStartPos) / DI.MilliSecPerPixel) + DI.YAxisLeft;
                if (DI.YAxisLeft <= nNowPos && nNowPos <= Width)
                {
                    g.DrawLine(Pens.Blue, nNowPos, DrawInfo.TOP_MARGIN, nNowPos, (this.Height - DrawInfo.BUTTOM_MARGIN)); //  青で描く。
                }
            }
        }

        /// <summary>
        /// プログレスバーの値を設定する
        /// </summary>
        /// <param name="nValue"></param>
        private void SetProgressValue(int nValue)
        {
            // Both progress setters do nothing until the dialog has been created in the item
            // setter.
            if (m_frmProgress == null)
                return;

            m_frmProgress.Value = nValue;
        }

        /// <summary>
        /// プログレスバーのメッセージを設定する
        /// </summary>
        /// <param name="strMessage"></param>
        private void SetProgressMessage(string strMessage)
        {
            if (m_frmProgress == null)
                return;

            m_frmProgress.Message = strMessage;
        }

        /// <summary>
        /// 音楽ファイルを読む
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns>成功時は：true 失敗時は：false</returns>
        private bool LoadAudioFile(string strFileName)
        {
            // 読み込みの設定．前のファイルの読み込みは開放する
            if (m_Wave32 != null)
                m_Wave32.Dispose();
            if (m_Reader != null)
                m_Reader.Dispose();
            m_Reader = new NAudio.Wave.AudioFileReader(m_Item.FullFileName);
            if (m_Reader == null)
                return false;
            m_Wave32 = new NAudio.Wave.WaveChannel32(m_Reader);
            // Without padding the preview ends at the end of the file.
            m_Wave32.PadWithZeroes = false;


            // 処理前の準備．
            m_Reader.Position = 0;
            byte[] bBuffer = new byte[m_Reader.Length];
            int nReadDataLength = m_Reader.Read(bBuffer, 0, bBuffer.Length);
            float[][] fMusicData = new float[m_Reader.WaveFormat.Channels][];

            for (int i = 0; i < m_Reader.WaveFormat.Channels; ++i)
            {
                // One slot per sample frame: the bytes read divided by the bytes per frame.
                fMusicData[i] = new float[nReadDataLength / m_Reader.BlockAlign];
            }

            SetProgressMessage("サンプルデータを解析しています");

            // Waveファイルからサンプル情報を取得する
            switch (m_Reader.WaveFormat.BitsPerSample)
            {
                // 以下管理されている．符号はつかない。
                //  8 bit integer PCM data format
                // 16 bit integer PCM data format
                // 32 bit IEEE floating point data

                // NAudioでサンプルされる情報： どうも正規化されていない
                case 8:
                    {
                        for (int i = 0; i < fMusicData[0].Length; ++i)
                        {
                            // Frames are interleaved; frame i starts at i × BlockAlign and each
                            // channel's sample is BlockAlign / Channels bytes further on, e.g. 2
                            // bytes for 16-bit stereo.
                            int j = i * m_Reader.BlockAlign;
                            for (int Channel = 0; Channel < m_Reader.WaveFormat.Channels; Channel++)
                            {
                                // 8-bit samples are unsigned around 128, so byte 0 maps to -1.0
                                // and byte 255 to about 0.992.
                                fMusicData[Channel][i] = (float)(bBuffer[j] - 128) / 128;
                                j += m_Reader.BlockAlign / m_Reader.WaveFormat.Channels;
                            }
                        }
                    }
                    break;
                case 16:
                    {
                        for (int i = 0; i < fMusicData[0].Length; ++i)
                        {
                            int j = i * m_Reader.BlockAlign;
                            for (int Channel = 0; Channel < m_Reader.WaveFormat.Channels; Channel++)
                            {
                                // Signed 16-bit values divided by 32768 fall between -1.0 and just
                                // under 1.0.
                                fMusicData[Channel][i] = (float)BitConverter.ToInt16(bBuffer, j) / 32768;
                                j += m_Reader.BlockAlign / m_Reader.WaveFormat.Channels;
                            }
                        }
                    }
                    break;
                case 32:
                    {
                        for (int i = 0; i < fMusicData[0].Length; ++i)
                        {
                            int j = i * m_Reader.BlockAlign;
                            for (int Channel = 0; Channel < m_Reader.WaveFormat.Channels; Channel++)
                            {
                                // 32-bit samples are read as IEEE floats as they are; the later
                                // clamp limits the peaks to ±1.0.
                                fMusicData[Channel][i] = BitConverter.ToSingle(bBuffer, j);
                                j += m_Reader.BlockAlign / m_Reader.WaveFormat.Channels;
                            }
                        }
                    }
                    break;
            }

            // ミリ秒毎（ピッチ）のピーク値を求める．
            m_lstMinValue = new List<Single>[m_Reader.WaveFormat.Channels];
            m_lstMaxValue = new List<Single>[m_Reader.WaveFormat.Channels];
            // The point lists start empty here and are filled by CalcDispPoint when MagRate is
            // set.
            m_lstDispPosValue = new List<Point>[m_Reader.WaveFormat.Channels];

            for (int Channel = 0; Channel < m_Reader.WaveFormat.Channels; Channel++)
            {
                m_lstMinValue[Channel] = new List<Single>();
                m_lstMaxValue[Channel] = new List<Single>();
                m_lstDispPosValue[Channel] = new List<Point>();

                // One entry per millisecond, including a final partial one: a 1000.5 ms file gets
                // 1001 entries.
                for (int i = 0; i < m_Reader.TotalTime.TotalMilliseconds; i++)
                {
                    Single Max = -1f;
                    Single Min = 1f;
                    // First sample of millisecond i, e.g. at 44,100 Hz millisecond 10 starts at
                    // sample 441; each millisecond scans 44 samples, so a few samples can be
                    // skipped.
                    int nSample = (int)(m_Reader.WaveFormat.SampleRate * ((float)i / (float)1000));
                    for (int Loop = 0; Loop < (int)((float)m_Reader.WaveFormat.SampleRate / (float)1000); Loop++)
                    {
                        int CheckPos = nSample + Loop;
                        // Past the data end the scan stops; a millisecond with no samples keeps
                        // Max -1 and Min 1.
                        if (fMusicData[Channel].Length <= CheckPos)
                            break;

                        if (Max < fMusicData[Channel][CheckPos])
                            Max = fMusicData[Channel][CheckPos];
                        if (fMusicData[Channel][CheckPos] < Min)
                            Min = fMusicData[Channel][CheckPos];

                        // Once both peaks have reached full scale, no later sample can change
                        // them, so the scan ends early.
                        if (Min <= -1.0f && 1.0 <= Max)
                            break;
                    }
                    if (1.0f < Max) Max = 1.0f;
                    if (Min < -1.0f) Min = -1.0f;

                    m_lstMaxValue[Channel].Add(Max);
                    m_lstMinValue[Channel].Add(Min);
                }
            }
            return true;
        }

        // 現在の倍率で取得する画面表示開始位置のミリ秒単位の値を計算する
        public void CalcDispPoint()
        {
            if (m_Reader == null)
                return;

            Stopwatch SW = new Stopwatch();    // ストップウォッチクラス
            SW.Start();

            for (int Channel = 0; Channel < m_Reader.WaveFormat.Channels; Channel++)
            {
                m_lstDispPosValue[Channel].Clear();

                // 表示可能なPixcel単位はDispMilliSec / MilliSecPerPixelなので、拡張に関する当たり判定は要る。
                for (int i = 0;; i++)
                {
                    // Column i covers milliseconds i × MilliSecPerPixel to one less than the next
                    // column's start.
                    int nNowMilliSec = i * DI.MilliSecPerPixel;
                    Single Max = -1f;
                    Single Min = 1f;

                    for (int Loop = 0; Loop < DI.MilliSecPerPixel; Loop++)
                    {
                        // The scan stops at the file length so the per-millisecond lists are never
                        // read past their end.
                        if (m_Reader.TotalTime.TotalMilliseconds <= (nNowMilliSec + Loop))
                            break;

                        if (Max < m_lstMaxValue[Channel][nNowMilliSec + Loop])
                            Max = m_lstMaxValue[Channel][nNowMilliSec + Loop];
                        if (m_lstMinValue[Channel][nNowMilliSec + Loop] < Min)
                            Min = m_lstMinValue[Channel][nNowMilliSec + Loop];
                    }

                    int nNowPosMax;
                    int nNowPosMin;
                    if (m_bIsStereo)
                    {
                        // ステレオ時の縦位置を計算する
                        nNowPosMax = DI.XAxisTop - (int)(Max / DI.ValuePerPixelStereo);
                        nNowPosMin = DI.XAxisTop - (int)(Min / DI.ValuePerPixelStereo);
                    }
                    else
                    {
                        // モノラル時の縦位置を計算する
                        nNowPosMax = DI.XAxisTopMono - (int)(Max / DI.ValuePerPixelMono);
                        nNowPosMin = DI.XAxisTopMono - (int)(Min / DI.ValuePerPixelMono);
                    }

                    // Min is added before Max so each column draws one vertical stroke; channel 1
                    // is moved into the lower half by the stereo offset.
                    m_lstDispPosValue[Channel].Add(new Point(i, nNowPosMin + Channel * DI.SteleoRightOffsetY));
                    m_lstDispPosValue[Channel].Add(new Point(i, nNowPosMax + Channel * DI.SteleoRightOffsetY));
                    // The last column is the one whose range reaches the file end: 10,000 ms at 25
                    // ms per pixel gives columns 0 to 399, the same 400 columns as the buffer.
                    if (m_Reader.TotalTime.TotalMilliseconds <= (nNowMilliSec + DI.MilliSecPerPixel))
                        break;
                }
            }
            SW.Stop();
            double dSec = (double)SW.ElapsedTicks / Stopwatch.Frequency;
        }

        private void Waveform_MouseDown(object sender, MouseEventArgs e)
        {
            // Screen x relative to the Y axis, turned into milliseconds from the current start;
            // the CursorFrom setter clamps it into the file.
            int x = e.X - DI.YAxisLeft;

            CursorFrom = x * DI.MilliSecPerPixel + m_DispStartPos;
            // A new press clears any old range so only the start line shows until the mouse moves.
            CursorTo = -1;
            m_bDraging = true;

            this.Invalidate(true);
        }

        private void Waveform_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDraging == false)
                return;

            int x = e.X - DI.YAxisLeft;
            // Dragging left of the axis is pinned to the first visible column.
            if (x < 0) x = 0;

            CursorTo = x * DI.MilliSecPerPixel + m_DispStartPos;

            this.Invalidate(true);
        }

        private void Waveform_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bDraging == false)
                return;

            m_bDraging = false;

            int x = e.X - DI.YAxisLeft;

            // The end is taken from the release point itself, so a release without a move still
            // sets it.
            CursorTo = x * DI.MilliSecPerPixel + m_DispStartPos;

            // FromよりもToが小さい場合は，入れ替える．
            if (CursorTo < CursorFrom)
            {
                int n = CursorTo;
                CursorTo = CursorFrom;
                CursorFrom = n;
            }

            // A zero-length range is turned back into a single cursor.
            if (CursorTo == CursorFrom)
                CursorTo = -1;        // 表示しない。
            this.Invalidate(true);

        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container; audio objects and the buffer are released by
            // FinalizeObjects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control font and wires the mouse and resize handlers that drive selection and
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Waveform
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font(FONT_NAME, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "Waveform";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Waveform_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Waveform_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Waveform_MouseUp);
            this.Resize += new System.EventHandler(this.Waveform_Resize);
            this.ResumeLayout(false);
        }
    }
}
