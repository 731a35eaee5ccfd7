/*
 * Tests the sample providers against a fixed mono source at 1000 Hz whose n-th sample has the
 * value n. At that rate a millisecond is one sample, so each time setting maps to a sample count,
 * and the gain applied at index i is the output divided by i + 1. The assembly attribute turns off
 * parallel runs across the whole test assembly, so UI tests that share the SoundManager instance
 * never overlap.
 */
using System;
using System.IO;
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
            /// <summary>
            /// Counts the samples produced so far, which is also the value of the last sample
            /// written.
            /// </summary>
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
                // Near the end this returns fewer than count samples, and after the end it returns
                // 0, which readers treat as end of stream.
                int n = Math.Min(count, m_nLength - Position);
                for (int i = 0; i < n; i++)
                {
                    // The pre-increment makes the first sample 1, so no sample is 0 and a zero
                    // output always means a gain of 0.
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
            // Ten milliseconds at 1000 Hz is a ramp of ten samples.
            fade.BeginFadeOut(10);
            Assert.Equal(TimeSpan.FromMilliseconds(10), fade.FadeTime);

            float[] buffer = new float[20];
            Assert.Equal(20, fade.Read(buffer, 0, 20));
            Assert.Equal(1f, buffer[0]);
            // The linear ramp drops the gain by 0.1 per sample, so sample 2 is scaled by 0.9.
            Assert.Equal(2f * 0.9f, buffer[1], 4);
            // Index 10 is past the ten-sample ramp, so the output is fully silent and the state
            // moves to Silence.
            Assert.Equal(0f, buffer[10]);
            Assert.Equal(FadeInOutSampleProviderEx.FadeState.Silence, fade.fadeState);
            // Once silent, reads still return the full count but keep writing zeros.
            Assert.Equal(20, fade.Read(buffer, 0, 20));
            Assert.Equal(0f, buffer[19]);
        }

        [Fact]
        public void FadeInRampsUpOnTheChosenCurveAndAZeroTimeActsAtOnce()
        {
            FadeInOutSampleProviderEx linear = new FadeInOutSampleProviderEx(new CountingSource(1000), false);
            linear.MultipleType = FadeInOutSampleProviderEx.FadeMultipleType.AmplitudeLinear;
            // Left on its default curve, which the half-way check below shows is the decibel one.
            FadeInOutSampleProviderEx decibel = new FadeInOutSampleProviderEx(new CountingSource(1000), false);
            linear.BeginFadeIn(100);
            decibel.BeginFadeIn(100);
            float[] fLinear = new float[200];
            float[] fDecibel = new float[200];
            linear.Read(fLinear, 0, 200);
            decibel.Read(fDecibel, 0, 200);
            Assert.Equal(0f, fLinear[0]);
            Assert.Equal(0f, fDecibel[0]);
            // Half way: half the amplitude, or -30 dB.
            Assert.Equal(51f * 0.5f, fLinear[50], 3);
            // At index 50 the source value is 51. A gain of 10^(-30/20) ≈ 0.0316 gives about 1.61.
            Assert.Equal(51f * (float)Math.Pow(10, -30 / 20.0), fDecibel[50], 3);
            // Index 149 is past the 100-sample fade, so the source value 150 comes through
            // unscaled.
            Assert.Equal(150f, fLinear[149]);
            Assert.Equal(FadeInOutSampleProviderEx.FadeState.FullVolume, linear.fadeState);

            FadeInOutSampleProviderEx instant = new FadeInOutSampleProviderEx(new CountingSource(1000), true);
            // A zero fade time skips the ramp and jumps straight to the end state. The negative
            // time below does the same and is reported as a FadeTime of zero.
            instant.BeginFadeIn(0);
            Assert.Equal(FadeInOutSampleProviderEx.FadeState.FullVolume, instant.fadeState);
            instant.BeginFadeOut(-5);
            Assert.Equal(FadeInOutSampleProviderEx.FadeState.Silence, instant.fadeState);
            Assert.Equal(TimeSpan.Zero, instant.FadeTime);
        }

        [Fact]
        public void OffsetDelaysThenSkipsThenTakesAndEndsTheStream()
        {
            CountingSource source = new CountingSource(1000);
            OffsetSampleProviderEx offset = new OffsetSampleProviderEx(source);
            // At 1000 Hz this means three silent samples first, then the source's first ten
            // samples (values 1 to 10) are dropped, then five samples are passed.
            offset.DelayBy = TimeSpan.FromMilliseconds(3);
            offset.SkipOver = TimeSpan.FromMilliseconds(10);
            offset.Take = TimeSpan.FromMilliseconds(5);
            float[] buffer = new float[20];
            // Only 3 + 5 = 8 samples come back, even though 20 were asked for.
            Assert.Equal(8, offset.Read(buffer, 0, 20));
            Assert.Equal(new float[] { 0, 0, 0, 11, 12, 13, 14, 15 }, new ArraySegment<float>(buffer, 0, 8));
            Assert.False(offset.IsSkipping);
            // After the take is used up, the provider ends the stream even though the source has
            // more.
            Assert.Equal(0, offset.Read(buffer, 0, 20));
        }

        [Fact]
        public void LoopRewindsAtTheEndOnlyWhileLoopingIsOn()
        {
            // Forty zero bytes of 32-bit float make a stream of ten samples.
            WaveStream stream = new RawSourceWaveStream(new MemoryStream(new byte[40]), WaveFormat.CreateIeeeFloatWaveFormat(1000, 1));
            LoopSampleProvider loop = new LoopSampleProvider(stream.ToSampleProvider(), stream);
            float[] buffer = new float[8];
            Assert.Equal(8, loop.Read(buffer, 0, 8));
            // A read stops at the end of the stream with the last two samples, and the rewind
            // shows only on the next read, which gets 8 again.
            Assert.Equal(2, loop.Read(buffer, 0, 8));
            Assert.Equal(8, loop.Read(buffer, 0, 8));
            loop.EnableLooping = false;
            // With looping off, the end is passed through: 2 samples and then 0.
            Assert.Equal(2, loop.Read(buffer, 0, 8));
            Assert.Equal(0, loop.Read(buffer, 0, 8));
        }

        [Fact]
        public void OffsetTakeOfZeroOrLessPlaysToTheEnd()
        {
            OffsetSampleProviderEx offset = new OffsetSampleProviderEx(new CountingSource(30));
            offset.SkipOver = TimeSpan.FromMilliseconds(10);
            offset.Take = TimeSpan.FromMilliseconds(-10);
            float[] buffer = new float[50];
            // The 30-sample source minus 10 skipped gives 20 samples, and the last one has the
            // source's final value, 30.
            Assert.Equal(20, offset.Read(buffer, 0, 50));
            Assert.Equal(30f, buffer[19]);
        }
    }
}
