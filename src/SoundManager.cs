/*
 * Drives playback of cue items through their players and tracks the cues it has started.
 * PlayQueItem, StopQueItem, PauseQueItem and the fade methods act on a single item, while Halt,
 * StopAllQueItem, NotifyMasterVolumeChanged and ChangeFadeType walk the whole QueSheetManager
 * list. Initialize must run first: it stores the main form and starts two timers. The watch timer
 * stops items whose fade has reached silence, clears the halting flag and asks the form to
 * refresh; the other timer fires every 30 seconds and keeps the system awake when configured to.
 * While halting, PlayQueItem refuses to start anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Timers;

using System.Runtime.InteropServices;

using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace MelbeTro
{
    /// <summary>
    /// サウンドのマネージャ
    /// </summary>
    sealed class SoundManager : IDisposable
    {
        #region インスタンス

        /// <summary>
        /// Created with the type; GetInstance returns this object, and the static timer handlers
        /// reach the manager through it.
        /// </summary>
        private static SoundManager _sInstance = new SoundManager();

        public static SoundManager GetInstance()
        {
            return _sInstance;
        }

        #endregion

        /// <summary>
        /// ExecutionState
        /// </summary>
        [FlagsAttribute]
        public enum ExecutionState : uint
        {
            /// <summary>
            /// ExecutionState Null
            /// </summary>
            Null = 0x00000000,

            /// <summary>
            /// SystemRequired
            /// </summary>
            SystemRequired = 0x00000001,

            /// <summary>
            /// DisplayRequired
            /// </summary>
            DisplayRequired = 0x00000002,

            /// <summary>
            /// Continuous
            /// </summary>
            Continuous = 0x80000000,
        }

        /// <summary>
        /// スリープのさせないタイマー
        /// </summary>
        System.Timers.Timer m_timDontSleep;

        /// <summary>
        /// 状態監視タイマー
        /// </summary>
        System.Timers.Timer m_timWatch;

        /// <summary>
        /// Set by Initialize; the watch timer checks and refreshes this form.
        /// </summary>
        frmMain m_frmMainForm;

        /// <summary>
        /// Set by Halt and cleared by the watch timer; while true, PlayQueItem returns false.
        /// </summary>
        bool m_bHalting = false;

        private float m_fMasterVolume = 1.0f;

        private bool m_IsDisposed = false;
        public bool IsDisposed
        {
            get { return m_IsDisposed; }
        }


        public bool Halting
        {
            set { m_bHalting = value; }
            get { return m_bHalting; }
        }

        public float MasterVolume
        {
            // Setting the volume pushes it at once to every item's reader through
            // NotifyMasterVolumeChanged.
            set { m_fMasterVolume = value; NotifyMasterVolumeChanged(); }
            get { return m_fMasterVolume; }
        }

        /// <summary>
        /// 現在再生中の音楽リスト
        /// </summary>
        List<QueItem> m_lstNowPlayingQue = new List<QueItem>();

        /// <summary>
        /// Items are added by PlayQueItem and FadeInQueItem, and removed by PlayQueItem before it
        /// re-adds them and by NotifyPlaybackStopped; StopQueItem leaves them in.
        /// </summary>
        public List<QueItem> NowPlayingQueList
        {
            get { return m_lstNowPlayingQue; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SoundManager()
        {
            m_fMasterVolume = 1.0f;
        }

        /// <summary>
        /// 初期化処理の集約
        /// </summary>
        public bool Initialize(frmMain form)
        {
            m_frmMainForm = form;

            // The timers are created here, not in the constructor, so RestartWatchTimer and
            // Dispose depend on Initialize having run.
            m_timWatch = new System.Timers.Timer();
            m_timWatch.Elapsed += OnElapsed_WatchTimer;
            // The cue list is read on the UI thread, where it is changed.
            m_timWatch.SynchronizingObject = form;
            m_timWatch.Interval =  ConfigManager.GetInstance().TimerTick; // 画面のフラッシュ
            m_timWatch.Start();

            m_timDontSleep = new System.Timers.Timer();
            m_timDontSleep.Elapsed += OnElapsed_DontSleepTimer;
            // Fires every 30 seconds; with no synchronizing object set, its handler runs on a pool
            // thread.
            m_timDontSleep.Interval = 30 * 1000;
            m_timDontSleep.Start();

            return true;
        }

        /// <summary>
        /// タイマーの再起動
        /// </summary>
        public void RestartWatchTimer()
        {
            // Stopping first makes the new TimerTick interval count from now.
            m_timWatch.Stop();
            m_timWatch.Interval = ConfigManager.GetInstance().TimerTick;
            m_timWatch.Start();
        }

        /// <summary>
        /// 30秒毎のタイマー処理
        /// </summary>
        private static void OnElapsed_DontSleepTimer(object sender, ElapsedEventArgs e)
        {
            // A call without the Continuous flag resets the idle timers only once, so it is
            // repeated every 30 seconds while the setting is on.
            if (ConfigManager.GetInstance().IsDontSleep)
            {
                // スリープさせない
                SetThreadExecutionState(
                    ExecutionState.SystemRequired | ExecutionState.DisplayRequired
                    );
            }
        }

        /// <summary>
        /// タイマー処理
        /// </summary>
        private static void OnElapsed_WatchTimer(object sender, ElapsedEventArgs e)
        {
            // Runs on the UI thread through the timer's SynchronizingObject.
            bool bPlaying = false;

            foreach (QueItem item in QueSheetManager.GetInstance().QueItemList)
            {
                // Items never given a reader or player are skipped.
                if (item.Reader == null || item.WavePlayer == null) continue;

                // プロバイダがそれ自身で再生を終了しているかどうか
                if (item.WavePlayer.PlaybackState == NAudio.Wave.PlaybackState.Playing
                    && item.FadeInOutProvider.fadeState == NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeState.Silence)
                {
                    // A playing item whose fade provider reports Silence, as after a finished
                    // fade-out, is stopped here, which also rewinds it and resets its fade state.
                    GetInstance().StopQueItem(item);
                }

                // 再生中の曲が存在しているかどうか
                if (0 < GetInstance().NowPlayingQueList.Count)
                {
                    // Tests the shared now-playing list, not the current item, so it turns true on
                    // the first usable item whenever that list is non-empty; with no usable items
                    // it stays false.
                    bPlaying = true;
                }
            }

            // Halting ends on the first tick where bPlaying stayed false.
            if (GetInstance().Halting && bPlaying == false)
            {
                System.Diagnostics.Trace.WriteLine("Halt終了");
                GetInstance().Halting = false;
            }

            if (_sInstance.m_frmMainForm.IsDisposed == false)
            {
                Action pFunc = new Action(()=>
                {
                    _sInstance.m_frmMainForm.UpdateAllPlayStatusNotifyFunction();
                });
                // BeginInvoke posts the refresh to run after this handler returns; it is skipped
                // once the form is disposed.
                _sInstance.m_frmMainForm.BeginInvoke(pFunc);
            }
        }

        /// <summary>
        /// TimeSpanを文字列にフォーマットする
        /// </summary>
        static string FormatTimeSpan(TimeSpan ts)
        {
            // Minutes can exceed 59 and widen past two digits. The third field is milliseconds
            // padded to 3 digits: 1 min 5.05 s gives "01:05:050".
            return string.Format("{0:D2}:{1:D2}:{2:D3}", (int)(ts.TotalMinutes), ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// キューアイテムの再生
        /// </summary>
        public bool PlayQueItem(QueItem item)
        {
            if (m_bHalting == true)
            {
                return false;
            }

            // リストから要素を削除
            m_lstNowPlayingQue.Remove(item);

            // このキューのプレイヤーを作成
            bool bRet = item.CreateWavePlayer();
            // A failed or missing player returns false, and callers such as NotifyKeyDown then
            // show an error box.
            if (bRet == false || item.WavePlayer == null)
            {
                return false;
            }

            // Rewinding after the player is built makes each play start from the top. The Remove
            // above and the Add below keep a single entry per item in the now-playing list, even
            // when it is replayed.
            item.Reader.Position = 0;
            item.StartTime = DateTime.Now;

            // 再生
            item.WavePlayer.Play();

            // リストに追加
            m_lstNowPlayingQue.Add(item);


            System.Diagnostics.Trace.Write(string.Format("Play [{0}]\n", item.Title));
            return true;
        }

        /// <summary>
        /// キューアイテムの停止
        /// </summary>
        public void StopQueItem(QueItem item)
        {
            if (item.WavePlayer == null) return;

            // Only playing or paused players are stopped, but the reset below runs in every case,
            // so stopping an already stopped item still rewinds it.
            switch (item.WavePlayer.PlaybackState)
            {
                case NAudio.Wave.PlaybackState.Playing:
                case NAudio.Wave.PlaybackState.Paused:
                    // 再生とポーズなら停める
                    item.WavePlayer.Stop();
                    break;
                case NAudio.Wave.PlaybackState.Stopped:
                    // 止まってたら何もしない
                    break;
                default:
                    // ありえない
                    break;
            }

            item.Reader.Position = 0;
            item.StartTime = null;
            // Resetting to FullVolume keeps the watch timer, which stops playing items in the
            // Silence state, from stopping the next playback at once.
            item.FadeInOutProvider.fadeState = NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeState.FullVolume;

            System.Diagnostics.Trace.Write(string.Format("Stoped. [{0}]\n", item.Title));

        }

        /// <summary>
        /// キューアイテムのポーズ
        /// </summary>
        public void PauseQueItem(QueItem item)
        {
            // Toggles pause: paused resumes, playing pauses, and stopped starts afresh through
            // PlayQueItem, which returns false while halting and leads to an error box.
            switch (item.WavePlayer.PlaybackState)
            {
                case NAudio.Wave.PlaybackState.Paused:
                    // ポーズされたら再開する
                    item.WavePlayer.Play();
                    System.Diagnostics.Trace.Write(string.Format("Resumed. [{0}]\n", item.Title));
                    break;
                case NAudio.Wave.PlaybackState.Stopped:
                    // 止まってたら再生する
                    if (PlayQueItem(item) == false)
                    {
                        //Playに失敗したので再生できない
                        MessageBox.Show("オーディオファイルの読み込み中にエラーが発生しました",
                            "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case NAudio.Wave.PlaybackState.Playing:
                    // 再生中ならポーズする
                    item.WavePlayer.Pause();

                    System.Diagnostics.Trace.Write(string.Format("Paused. [{0}]\n", item.Title));
                    break;
                default:
                    // ありえない
                    break;
            }
        }

        /// <summary>
        /// キューアイテムのフェードイン
        /// </summary>
        public bool FadeInQueItem(QueItem item)
        {
            // A fade already in progress is left alone; the call still returns true, so true does
            // not mean a fade started.
            if (item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingIn ||
                item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingOut)
            {
                System.Diagnostics.Trace.Write(string.Format("FadeIn can not started. fading [{0}]\n", item.Title));
                return true;
            }

            // A stopped cue gets a new player, as PlayQueItem does, so it starts again with its
            // delay, skip-over and end position. A paused cue resumes where it was.
            if (item.WavePlayer.PlaybackState == NAudio.Wave.PlaybackState.Stopped && item.CreateWavePlayer() == false)
            {
                return false;
            }

            // A freshly built or paused player starts at reader volume 0, so nothing is heard
            // before the fade begins, and the now-playing list holds the item once.
            if (item.WavePlayer.PlaybackState != NAudio.Wave.PlaybackState.Playing)
            {
                item.Reader.Volume = 0.0f ;
                item.WavePlayer.Play();
                // リストに一つだけ追加
                m_lstNowPlayingQue.Remove(item);
                m_lstNowPlayingQue.Add(item);
            }

            item.FadeInOutProvider.BeginFadeIn(item.FadeInTime);
            // Master volume is restored after BeginFadeIn, leaving the ramp to the fade provider.
            item.Reader.Volume = m_fMasterVolume;


            System.Diagnostics.Trace.Write(string.Format("FadeIn Started. [{0}]\n", item.Title));

            return true;
        }

        /// <summary>
        /// キューアイテムのフェードアウト
        /// </summary>
        public bool FadeOutQueItem(QueItem item)
        {
            if (item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingIn ||
                item.FadeInOutProvider.fadeState == FadeInOutSampleProviderEx.FadeState.FadingOut)
            {
                System.Diagnostics.Trace.Write(string.Format("FadeOut can not started. fading [{0}]\n", item.Title));
                return true;
            }

            // Only a playing item can fade out; any other state returns true with no change. When
            // the fade reaches Silence, the watch timer stops the item.
            if (item.WavePlayer.PlaybackState != NAudio.Wave.PlaybackState.Playing)
            {
                System.Diagnostics.Trace.Write(string.Format("FadeOut can not started. not playing. [{0}]\n", item.Title));
                return true;
            }

            item.FadeInOutProvider.BeginFadeOut(item.FadeOutTime);


            System.Diagnostics.Trace.Write(string.Format("FadeOut Started. [{0}]\n", item.Title));
            return true;
        }


        /// <summary>
        /// 音楽処理の停止フラグを立てる
        /// </summary>
        public void Halt()
        {
            System.Diagnostics.Trace.WriteLine("Halt開始");
            // Everything stops before the flag is set; PlayQueItem then refuses until the watch
            // timer clears the flag.
            StopAllQueItem();

            m_bHalting = true;
        }

        /// <summary>
        /// 全ての再生を停止する
        /// </summary>
        public void StopAllQueItem()
        {
            // Covers every cue in the sheet, not only the now-playing list, which is left as it
            // is.
            foreach (QueItem item in QueSheetManager.GetInstance().QueItemList)
            {
                StopQueItem(item);
            }
        }

        /// <summary>
        /// マスターボリュームが変更されたことを通知
        /// 現在再生中のqueのボリュームを変更する
        /// </summary>
        public void NotifyMasterVolumeChanged()
        {
            foreach (QueItem item in QueSheetManager.GetInstance().QueItemList)
            {
                if (item.Reader == null) continue;
                // Applies to every item with a reader, playing or not, and replaces the volume of
                // 0 that a fade-in sets at start.
                item.Reader.Volume = m_fMasterVolume;
            }
        }

        /// <summary>
        /// フェードタイプを全てのキューに対して変更する
        /// </summary>
        public void ChangeFadeType(FadeInOutSampleProviderEx.FadeMultipleType fadeType)
        {
            foreach (QueItem item in QueSheetManager.GetInstance().QueItemList)
            {
                if (item.FadeInOutProvider != null)
                {
                    // Items without a fade provider are skipped.
                    item.FadeInOutProvider.MultipleType = fadeType;
                }
            }
        }

        /// <summary>
        /// 再生が終了したことを通知
        /// </summary>
        public void NotifyPlaybackStopped(QueItem item)
        {
            // Stopping rewinds and resets the item, and the removal drops it from the now-playing
            // list.
            StopQueItem(item);

            // リストから削除
            m_lstNowPlayingQue.Remove(item);
        }

        private static readonly string[] NoteNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
        /// <summary>
        /// ノートNoからノート名(C5とか)を取得する
        /// </summary>
        public static string GetNoteName(int nNoteNo)
        {
            // The octave is the note divided by 12 and the name comes from the remainder: 60 gives
            // C5, 61 gives C#5, 0 gives C0. Expects 0 or above, the range QueTrigger keeps for set
            // notes.
            int Oct = nNoteNo / 12;
            return string.Format("{0}{1}", NoteNames[nNoteNo % 12], Oct);
        }


        #region 電源管理

        /// <summary>
        /// Win32 call that sets the thread's execution state; the previous state it returns is not
        /// used.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern ExecutionState SetThreadExecutionState(ExecutionState esFlags);
        
        #endregion
        public void Dispose()
        {
            // Timers are disabled before disposal so no further ticks start; cue items are not
            // disposed here.
            m_timWatch.Enabled = false;
            m_timWatch.Dispose();

            m_timDontSleep.Enabled = false;
            m_timDontSleep.Dispose();

            m_IsDisposed = true;
        }
    }
}
