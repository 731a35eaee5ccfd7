/*
 * Wraps a sample source to play one section of it. It first outputs zeros for DelayBy, then
 * discards SkipOver worth of source samples, then passes source samples through until Take is used
 * up, or to the end of the source when Take is not positive. All three lengths become interleaved
 * sample counts at the first Read, so changing them after that has no effect.
 */
using System;

namespace NAudio.Wave.SampleProviders
{
    /// <summary>
    /// 先頭に無音を入れ(DelayBy)、元の音声の先頭を読み飛ばし(SkipOver)、
    /// そこから決まった長さだけ(Take)再生するプロバイダ。
    /// Take が 0 以下の時は最後まで再生する。
    /// </summary>
    public class OffsetSampleProviderEx : ISampleProvider
    {
        #region メンバ変数

        private readonly ISampleProvider m_Source;
        private bool m_bStarted;
        /// <summary>
        /// All three remaining counts are interleaved samples (frames × channels), matching the
        /// buffer Read fills.
        /// </summary>
        private long m_nDelaySamplesRemaining;
        private long m_nSkipSamplesRemaining;
        private long m_nTakeSamplesRemaining;
        /// <summary>
        /// Volatile so that IsSkipping, read from another thread, sees the latest value written by
        /// Read.
        /// </summary>
        private volatile bool m_bSkipping;

        #endregion

        #region プロパティ

        /// <summary>
        /// 先頭に入れる無音の長さ
        /// </summary>
        public TimeSpan DelayBy { get; set; }

        /// <summary>
        /// 元の音声の先頭から読み飛ばす長さ
        /// </summary>
        public TimeSpan SkipOver { get; set; }

        /// <summary>
        /// 読み飛ばした後に再生する長さ。0 以下なら最後まで。
        /// </summary>
        public TimeSpan Take { get; set; }

        /// <summary>
        /// 読み飛ばしの最中かどうか
        /// </summary>
        public bool IsSkipping
        {
            get { return m_bSkipping; }
        }

        public WaveFormat WaveFormat
        {
            get { return m_Source.WaveFormat; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetSampleProviderEx(ISampleProvider source)
        {
            m_Source = source;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            // 設定値は最初の Read で確定する
            if (!m_bStarted)
            {
                m_bStarted = true;
                m_nDelaySamplesRemaining = TimeSpanToSamples(DelayBy);
                m_nSkipSamplesRemaining = TimeSpanToSamples(SkipOver);
                // -1 marks "no limit", which is why the later checks test 0 <= rather than 0 <.
                m_nTakeSamplesRemaining = (TimeSpan.Zero < Take) ? TimeSpanToSamples(Take) : -1;
            }

            int nSamplesWritten = 0;
            if (0 < m_nDelaySamplesRemaining)
            {
                // For example, count 1000 with 300 delay samples left writes 300 zeros and then
                // fills the other 700 from the source in the same call.
                int nDelay = (int)Math.Min(count, m_nDelaySamplesRemaining);
                Array.Clear(buffer, offset, nDelay);
                m_nDelaySamplesRemaining -= nDelay;
                nSamplesWritten += nDelay;
                if (nSamplesWritten == count)
                {
                    return nSamplesWritten;
                }
            }

            // This is reached only after the delay has run out within this call, so skipping never
            // happens during the silent lead-in.
            if (0 < m_nSkipSamplesRemaining)
            {
                SkipSource(count);
            }

            int nToRead = count - nSamplesWritten;
            // Once Take is used up, nToRead becomes 0 and the source is not read. A call with no
            // delay left then returns 0, which ends the stream.
            if (0 <= m_nTakeSamplesRemaining)
            {
                nToRead = (int)Math.Min(nToRead, m_nTakeSamplesRemaining);
            }
            int nRead = 0;
            if (0 < nToRead)
            {
                nRead = m_Source.Read(buffer, offset + nSamplesWritten, nToRead);
            }
            if (0 <= m_nTakeSamplesRemaining)
            {
                m_nTakeSamplesRemaining -= nRead;
            }
            return nSamplesWritten + nRead;
        }

        /// <summary>
        /// 読み飛ばす分を読んで捨てる
        /// </summary>
        private void SkipSource(int nBufferSize)
        {
            m_bSkipping = true;
            // The buffer is at least one frame long, so the skip loop always has room for a read
            // even when count is 0.
            float[] skipBuffer = new float[Math.Max(nBufferSize, m_Source.WaveFormat.Channels)];
            while (0 < m_nSkipSamplesRemaining)
            {
                int nRead = m_Source.Read(skipBuffer, 0, (int)Math.Min(skipBuffer.Length, m_nSkipSamplesRemaining));
                // If the source ends before the skip is done, the rest of the skip is dropped and
                // later reads start at the end.
                if (nRead == 0)
                {
                    break;
                }
                m_nSkipSamplesRemaining -= nRead;
            }
            m_nSkipSamplesRemaining = 0;
            m_bSkipping = false;
        }

        /// <summary>
        /// 時間をサンプル数(全チャンネル分)にする。終了位置まで届くようにフレーム数は切り上げる。
        /// </summary>
        private long TimeSpanToSamples(TimeSpan ts)
        {
            // Partial frames are rounded up. For example, 0.5 ms at 44100 Hz is 22.05 frames,
            // which becomes 23; with 2 channels that is 46 samples.
            long nFrames = (long)Math.Ceiling(ts.TotalSeconds * m_Source.WaveFormat.SampleRate);
            return nFrames * m_Source.WaveFormat.Channels;
        }
    }
}
