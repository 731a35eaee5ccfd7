/*
 * Wraps a sample source and applies a fade gain to what it reads. Samples pass through unchanged
 * at full volume, are zeroed in silence, and get a per-frame gain during a fade. BeginFadeIn and
 * BeginFadeOut turn a duration into a frame count, reset the position and pick the state. Read
 * then advances the position and switches to FullVolume or Silence once the count is reached.
 * State, position, count and curve share one lock, because they are changed from other threads
 * while Read runs on the audio thread.
 */
using System;
using MelbeTro;

namespace NAudio.Wave.SampleProviders
{
    /// <summary>
    /// フェードイン・フェードアウトを行うプロバイダ。
    /// フェードアウトが終わると Silence のまま無音を出し続け、ストリームは終わらせない。
    /// 再生の停止は SoundManager の監視タイマーが Silence を見て行う。
    /// </summary>
    public class FadeInOutSampleProviderEx : ISampleProvider
    {
        #region 定義

        /// <summary>
        /// フェードの状態
        /// </summary>
        public enum FadeState
        {
            Silence,
            FadingIn,
            FullVolume,
            FadingOut,
        }

        /// <summary>
        /// フェードのカーブ。設定画面のコンボの並び(db線形, 音圧線形)と同じ順番。
        /// </summary>
        public enum FadeMultipleType
        {
            dBLinear,
            AmplitudeLinear,
        }

        /// <summary>
        /// db線形で無音とみなす値。Utility.ConvetdbToRatio は -60dB を 0 にする。
        /// </summary>
        private const float SILENCE_DB = -60.0f;

        #endregion

        #region メンバ変数

        /// <summary>
        /// Guards m_nFadeSamplePosition, m_nFadeSampleCount, m_FadeState and m_MultipleType
        /// together, so a fade restarted mid-buffer is never half-applied.
        /// </summary>
        private readonly object m_LockObject = new object();
        private readonly ISampleProvider m_Source;
        private int m_nFadeSamplePosition;
        private int m_nFadeSampleCount;
        private FadeState m_FadeState;
        private FadeMultipleType m_MultipleType;

        #endregion

        #region プロパティ

        /// <summary>
        /// UIスレッド・タイマースレッドから書かれ、オーディオスレッドから読まれるのでロックする
        /// </summary>
        public FadeState fadeState
        {
            get { lock (m_LockObject) { return m_FadeState; } }
            set { lock (m_LockObject) { m_FadeState = value; } }
        }

        public FadeMultipleType MultipleType
        {
            get { lock (m_LockObject) { return m_MultipleType; } }
            set { lock (m_LockObject) { m_MultipleType = value; } }
        }

        /// <summary>
        /// 実行中のフェードの残り時間。フェード中でなければ 0。
        /// </summary>
        public TimeSpan FadeTime
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_FadeState != FadeState.FadingIn && m_FadeState != FadeState.FadingOut)
                    {
                        return TimeSpan.Zero;
                    }
                    // Remaining frames divided by the sample rate. For example, at 44100 Hz with
                    // count 88200 and position 22050, 1.5 seconds remain.
                    return TimeSpan.FromSeconds((double)(m_nFadeSampleCount - m_nFadeSamplePosition) / m_Source.WaveFormat.SampleRate);
                }
            }
        }

        public WaveFormat WaveFormat
        {
            get { return m_Source.WaveFormat; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FadeInOutSampleProviderEx(ISampleProvider source, bool initiallySilent)
        {
            m_Source = source;
            m_FadeState = initiallySilent ? FadeState.Silence : FadeState.FullVolume;
            m_MultipleType = FadeMultipleType.dBLinear;
        }

        /// <summary>
        /// 無音からフェードインを始める。0以下の時間はすぐにフルボリュームにする。
        /// </summary>
        public void BeginFadeIn(int nFadeDurationInMilliseconds)
        {
            lock (m_LockObject)
            {
                m_nFadeSamplePosition = 0;
                m_nFadeSampleCount = GetSampleCount(nFadeDurationInMilliseconds);
                // A duration that converts to 0 frames skips the fade and goes straight to full
                // volume.
                m_FadeState = (0 < m_nFadeSampleCount) ? FadeState.FadingIn : FadeState.FullVolume;
            }
        }

        /// <summary>
        /// フェードアウトを始める。0以下の時間はすぐに無音にする。
        /// </summary>
        public void BeginFadeOut(int nFadeDurationInMilliseconds)
        {
            lock (m_LockObject)
            {
                m_nFadeSamplePosition = 0;
                m_nFadeSampleCount = GetSampleCount(nFadeDurationInMilliseconds);
                // Likewise, a zero-length fade-out mutes at once.
                m_FadeState = (0 < m_nFadeSampleCount) ? FadeState.FadingOut : FadeState.Silence;
            }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            // The source is read before the lock is taken, and the gain is applied to those
            // samples afterwards, under the lock.
            int nSamplesRead = m_Source.Read(buffer, offset, count);
            lock (m_LockObject)
            {
                switch (m_FadeState)
                {
                    // FullVolume has no case here, so those samples are returned as read.
                    case FadeState.Silence:
                        Array.Clear(buffer, offset, nSamplesRead);
                        break;
                    case FadeState.FadingIn:
                    case FadeState.FadingOut:
                        ApplyFade(buffer, offset, nSamplesRead);
                        break;
                }
            }
            return nSamplesRead;
        }

        /// <summary>
        /// フレーム単位でゲインを掛ける。フェードが終わったら残りは次の状態で処理する。
        /// </summary>
        private void ApplyFade(float[] buffer, int offset, int nSamples)
        {
            int nChannels = m_Source.WaveFormat.Channels;
            int nSample = 0;
            while (nSample < nSamples)
            {
                // This check runs once per frame, so a fade that ends mid-buffer hands the rest of
                // the buffer to the new state. After a fade-in the remaining samples are left as
                // read; after a fade-out they are zeroed.
                if (m_nFadeSampleCount <= m_nFadeSamplePosition)
                {
                    if (m_FadeState == FadeState.FadingIn)
                    {
                        m_FadeState = FadeState.FullVolume;
                        return;
                    }
                    m_FadeState = FadeState.Silence;
                    Array.Clear(buffer, offset + nSample, nSamples - nSample);
                    return;
                }
                // Progress from 0 to 1 through the fade. For a fade-out it is reversed, so the
                // gain falls from full to silence.
                float fRate = (float)m_nFadeSamplePosition / m_nFadeSampleCount;
                if (m_FadeState == FadeState.FadingOut)
                {
                    fRate = 1.0f - fRate;
                }
                float fGain = GetGain(fRate);
                // One gain covers every channel of a frame. The nSample bound stops early if the
                // buffer ends mid-frame.
                for (int ch = 0; ch < nChannels && nSample < nSamples; ch++)
                {
                    buffer[offset + nSample] *= fGain;
                    nSample++;
                }
                // The position counts frames, not samples, matching GetSampleCount and FadeTime.
                m_nFadeSamplePosition++;
            }
        }

        /// <summary>
        /// 0(無音)～1(フル)の進み具合をゲインにする
        /// </summary>
        private float GetGain(float fRate)
        {
            // With the linear curve the gain equals the progress directly, for example 0.5 gives
            // half amplitude.
            if (m_MultipleType == FadeMultipleType.AmplitudeLinear)
            {
                return fRate;
            }
            // The dB curve maps progress 0 to -60 dB, 0.5 to -30 dB and 1 to 0 dB, then converts
            // that to a ratio.
            return Utility.ConvetdbToRatio(SILENCE_DB - SILENCE_DB * fRate);
        }

        private int GetSampleCount(int nMilliseconds)
        {
            if (nMilliseconds <= 0)
            {
                return 0;
            }
            // The multiplication is widened to long so it cannot overflow int. For example, 60000
            // ms × 48000 Hz is 2,880,000,000, beyond int range, and divides down to 2,880,000
            // frames.
            return (int)((long)nMilliseconds * m_Source.WaveFormat.SampleRate / 1000);
        }
    }
}
