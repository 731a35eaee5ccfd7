namespace MelbeTro
{
    /// <summary>
    /// トリガーの種類
    /// </summary>
    public enum TriggerType
    {
        Start,
        Pause,
        FadeIn,
        FadeOut,
    }

    /// <summary>
    /// キューの再生状態
    /// </summary>
    public enum Status
    {
        Playing,
        Stopped,
        Paused,
        Error,
    }

    /// <summary>
    /// システムの状態。Editing が先頭なので、未設定の状態は編集モードになる。
    /// </summary>
    public enum SystemStatus
    {
        Editing,
        Playing,
    }

    /// <summary>
    /// バーチャルパッドから送る値の種類
    /// </summary>
    public enum SendMode
    {
        PadID,
        Midi,
    }

    /// <summary>
    /// 波形表示の用途
    /// </summary>
    public enum Mode
    {
        None,
        PlayPos,
    }
}
