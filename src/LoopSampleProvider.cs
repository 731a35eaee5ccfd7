using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace MelbeTro
{
    public class LoopSampleProvider : ISampleProvider
    {
        /// <summary>
        /// プロバイダ
        /// </summary>
        ISampleProvider source;

        /// <summary>
        /// ストリーム
        /// </summary>
        WaveStream stream;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoopSampleProvider(ISampleProvider source, WaveStream stream)
        {
            this.source = source;
            this.stream = stream;
            this.EnableLooping = true;
        }

        public bool EnableLooping { get; set; }

        public WaveFormat WaveFormat { get { return source.WaveFormat; } }
        
        /// <summary>
        /// Does not loop inside one read. A short read only rewinds, so the next Read continues
        /// from the start, and the player sees one short buffer at each wrap. A read that finds
        /// nothing left reads again from the start, since an empty read ends the player.
        /// </summary>
        public int Read(float[] buffer, int offset, int sampleCount)
        {
            int totalSamplesRead = source.Read(buffer, offset, sampleCount);
            // プロバイダがそれ自身で再生を終了しているらしいので
            // ここで最初にもどす
            if (totalSamplesRead < sampleCount && EnableLooping)
            {
                // Rewinds the underlying stream that feeds source; this assumes source reads from
                // that stream.
                stream.Position = 0;
                if (totalSamplesRead == 0)
                    totalSamplesRead = source.Read(buffer, offset, sampleCount);
            }

            return totalSamplesRead;
        }
    }
}
