/*
 * Wraps a WaveStream so reads carry on past its end by rewinding the source to position zero.
 * While looping is on, each request is filled in full. Format, length and position pass straight
 * through to the wrapped stream.
 */
using NAudio.Wave;

namespace MelbeTro
{
    /// <summary>
    /// ループ用のストリーム
    /// </summary>
    public class LoopStream : WaveStream
    {
        /// <summary>
        /// ストリーム
        /// </summary>
        WaveStream sourceStream;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoopStream(WaveStream sourceStream)
        {
            this.sourceStream = sourceStream;
            this.EnableLooping = true;
        }
        
        public bool EnableLooping { get; set; }

        public override WaveFormat WaveFormat { get { return sourceStream.WaveFormat; } }
        public override long Length { get { return sourceStream.Length; } }
        public override long Position
        {
            get { return sourceStream.Position; }
            set { sourceStream.Position = value; }
        }

        /// <summary>
        /// Reads until count bytes are gathered. For example, with 1000 bytes left and count 4096,
        /// 1000 come from the tail, the next read returns 0, the source rewinds, and 3096 come from
        /// the start.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int totalBytesRead = 0;

            while (totalBytesRead < count)
            {
                int bytesRead = sourceStream.Read(buffer, offset + totalBytesRead, count - totalBytesRead);
                if (bytesRead == 0)
                {
                    // A zero read at position 0 means the source yields nothing even from the
                    // start, so the loop stops instead of spinning; with looping off the short
                    // total is returned.
                    if (sourceStream.Position == 0 || !EnableLooping)
                    {
                        // error in source stream, or don't loop
                        break;
                    }

                    // position back to start and continue
                    sourceStream.Position = 0;
                }
                totalBytesRead += bytesRead;
            }
            return totalBytesRead;
        }
    }
}
