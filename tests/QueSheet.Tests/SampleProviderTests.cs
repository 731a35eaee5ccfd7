using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelbeTro.Tests
{
    public class SampleProviderTests
    {
        /// <summary>
        /// A mono source at 1000 Hz that counts its samples up from 1, and ends after a length.
        /// </summary>
        private class CountingSource : ISampleProvider
        {
            private readonly int m_nLength;
            public int Position;

            public CountingSource(int nLength)
            {
                m_nLength = nLength;
            }

            public WaveFormat WaveFormat
            {
                get { return WaveFormat.CreateIeeeFloatWaveFormat(1000, 1); }
            }

            public int Read(float[] buffer, int offset, int count)
            {
                int n = Math.Min(count, m_nLength - Position);
                for (int i = 0; i < n; i++)
                {
                    buffer[offset + i] = ++Position;
                }
                return n;
            }
        }

        [Fact]
        public void FadeOutRampsToSilenceAndStaysThere()
        {
            FadeInOutSampleProviderEx fade = new FadeInOutSampleProviderEx(new CountingSource(1000), false);
            fade.MultipleType = FadeInOutSampleProviderEx.FadeMultipleType.AmplitudeLinear;
            fade.BeginFadeOut(10);
            Assert.Equal(TimeSpan.FromMilliseconds(10), fade.FadeTime);

            float[] buffer = new float[20];
            Assert.Equal(20, fade.Read(buffer, 0, 20));
            Assert.Equal(1f, buffer[0]);
            Assert.Equal(2f * 0.9f, buffer[1], 4);
            Assert.Equal(0f, buffer[10]);
            Assert.Equal(FadeInOutSampleProviderEx.FadeState.Silence, fade.fadeState);
        }
    }
}
