using System;
using System.IO;
using NAudio.Wave.SampleProviders;

namespace MelbeTro
{
    /// <summary>
    /// 設定ファイルの内容を保持するシングルトン。XmlSerializer で設定ファイルに読み書きされる。
    /// </summary>
    public class ConfigManager
    {
        #region インスタンス

        private static ConfigManager _sInstance = new ConfigManager();

        public static ConfigManager GetInstance()
        {
            return _sInstance;
        }

        /// <summary>
        /// 設定ファイルから読み込んだインスタンスに差し替える
        /// </summary>
        public static void SetNewInstance(ConfigManager config)
        {
            _sInstance = config;
        }

        #endregion

        #region 設定値

        /// <summary>
        /// ウィンドウの状態を記憶する
        /// </summary>
        public bool IsRestoreWindow = true;

        /// <summary>
        /// OSのスリープやスクリーンセーバーを抑制する
        /// </summary>
        public bool IsDontSleep = true;

        /// <summary>
        /// 監視タイマー間隔(msec)
        /// </summary>
        public int TimerTick = 100;

        /// <summary>
        /// MIDI入力デバイスの番号。-1 は未設定。
        /// </summary>
        public int MidiInDeviceNo = -1;

        /// <summary>
        /// MIDI入力デバイスを使用する
        /// </summary>
        public bool IsUseMidiInDevice = true;

        /// <summary>
        /// フェードタイプ
        /// </summary>
        public FadeInOutSampleProviderEx.FadeMultipleType FadeType = FadeInOutSampleProviderEx.FadeMultipleType.dBLinear;

        /// <summary>
        /// マウスホイール時のマスタボリューム変化量(コンボの番号。2 が標準)
        /// </summary>
        public int WheelToVolumeAmount = 2;

        /// <summary>
        /// 外部波形編集ツールを使用する
        /// </summary>
        public bool IsUseWaveformTool = false;

        /// <summary>
        /// 外部波形編集ツールのファイル名
        /// </summary>
        public string WaveformToolFileName = "";

        /// <summary>
        /// 設定ファイルはプログラムと同じフォルダに置く。読み取り専用なので保存されない。
        /// </summary>
        public string ConfigFileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"); }
        }

        #endregion
    }
}
