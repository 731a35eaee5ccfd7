// Stand-in for NAudio's WaveOutEvent and WaveOut, whose winmm.dll sound output does not exist off
// Windows. It is compiled into the program only when it is not built on Windows. It plays the
// provider at the pace of real time on a background thread, measures each buffer's peaks for the
// output meter stand-in (MMDeviceEnumerator.cs), and drops the samples.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
    internal class WaveOutEvent : IWavePlayer
    {
        /// <summary>
        /// Every player that has not been disposed, for the output meter.
        /// </summary>
        private static readonly List<WaveOutEvent> s_lstPlayers = new List<WaveOutEvent>();

        private readonly object m_LockObject = new object();
        private readonly SynchronizationContext m_SyncContext;
        private IWaveProvider m_Provider;
        private Thread m_Thread;
        private PlaybackState m_State = PlaybackState.Stopped;
        private float[] m_fPeaks = new float[2];

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        /// <summary>
        /// Kept for callers; the samples are dropped, so it changes nothing that is heard.
        /// </summary>
        public float Volume { get; set; }

        public PlaybackState PlaybackState
        {
            get { lock (m_LockObject) { return m_State; } }
        }

        public WaveOutEvent()
        {
            // PlaybackStopped is raised on the context of the thread that made the player, as
            // NAudio's players do.
            m_SyncContext = SynchronizationContext.Current;
            Volume = 1.0f;
            lock (s_lstPlayers)
            {
                s_lstPlayers.Add(this);
            }
        }

        public void Init(IWaveProvider waveProvider)
        {
            m_Provider = waveProvider;
        }

        /// <summary>
        /// Starts from where the provider stands, or resumes a pause.
        /// </summary>
        public void Play()
        {
            Thread oldThread = null;
            lock (m_LockObject)
            {
                if (m_Provider == null || m_State == PlaybackState.Playing)
                {
                    return;
                }
                if (m_State == PlaybackState.Paused)
                {
                    m_State = PlaybackState.Playing;
                    Monitor.PulseAll(m_LockObject);
                    return;
                }
                oldThread = m_Thread;
            }
            // A thread that was told to stop is let finish first, so two threads never read the
            // provider.
            if (oldThread != null && oldThread != Thread.CurrentThread)
            {
                oldThread.Join();
            }
            lock (m_LockObject)
            {
                m_State = PlaybackState.Playing;
                m_Thread = new Thread(PlaybackThread);
                m_Thread.IsBackground = true;
                m_Thread.Start();
            }
        }

        public void Pause()
        {
            lock (m_LockObject)
            {
                if (m_State == PlaybackState.Playing)
                {
                    m_State = PlaybackState.Paused;
                    Monitor.PulseAll(m_LockObject);
                }
            }
        }

        public void Stop()
        {
            lock (m_LockObject)
            {
                m_State = PlaybackState.Stopped;
                Monitor.PulseAll(m_LockObject);
            }
        }

        public void Dispose()
        {
            Stop();
            // The thread is let finish before the caller releases the provider's reader.
            Thread thread;
            lock (m_LockObject)
            {
                thread = m_Thread;
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            lock (s_lstPlayers)
            {
                s_lstPlayers.Remove(this);
            }
        }

        /// <summary>
        /// The loudest peaks of the players now playing, per channel; 0 when none plays.
        /// </summary>
        internal static float[] GetPlayingPeaks()
        {
            float[] fPeaks = new float[2];
            lock (s_lstPlayers)
            {
                foreach (WaveOutEvent player in s_lstPlayers)
                {
                    lock (player.m_LockObject)
                    {
                        if (player.m_State != PlaybackState.Playing)
                        {
                            continue;
                        }
                        for (int ch = 0; ch < fPeaks.Length; ch++)
                        {
                            fPeaks[ch] = Math.Max(fPeaks[ch], player.m_fPeaks[ch]);
                        }
                    }
                }
            }
            return fPeaks;
        }

        /// <summary>
        /// Reads one buffer of a tenth of a second at a time and waits out its duration, so the
        /// provider's position moves in real time.
        /// </summary>
        private void PlaybackThread()
        {
            WaveFormat format = m_Provider.WaveFormat;
            int nBufferBytes = Math.Max(format.BlockAlign, format.AverageBytesPerSecond / 10 / format.BlockAlign * format.BlockAlign);
            byte[] buffer = new byte[nBufferBytes];
            Stopwatch clock = Stopwatch.StartNew();
            double dNextMilliseconds = 0;
            Exception error = null;
            try
            {
                while (true)
                {
                    lock (m_LockObject)
                    {
                        if (m_State == PlaybackState.Paused)
                        {
                            m_fPeaks = new float[2];
                            Monitor.Wait(m_LockObject);
                            dNextMilliseconds = clock.Elapsed.TotalMilliseconds;
                            continue;
                        }
                        if (m_State == PlaybackState.Stopped)
                        {
                            break;
                        }
                    }
                    int nRead = m_Provider.Read(buffer, 0, buffer.Length);
                    if (nRead <= 0)
                    {
                        break;
                    }
                    float[] fPeaks = MeasurePeaks(format, buffer, nRead);
                    dNextMilliseconds += nRead * 1000.0 / format.AverageBytesPerSecond;
                    lock (m_LockObject)
                    {
                        m_fPeaks = fPeaks;
                        int nWait = (int)(dNextMilliseconds - clock.Elapsed.TotalMilliseconds);
                        if (0 < nWait && m_State == PlaybackState.Playing)
                        {
                            Monitor.Wait(m_LockObject, nWait);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            lock (m_LockObject)
            {
                m_State = PlaybackState.Stopped;
                m_fPeaks = new float[2];
            }
            RaisePlaybackStopped(error);
        }

        private void RaisePlaybackStopped(Exception error)
        {
            EventHandler<StoppedEventArgs> handler = PlaybackStopped;
            if (handler == null)
            {
                return;
            }
            if (m_SyncContext == null)
            {
                handler(this, new StoppedEventArgs(error));
                return;
            }
            m_SyncContext.Post(state => handler(this, new StoppedEventArgs(error)), null);
        }

        /// <summary>
        /// The peak of each channel from 32-bit float or 16-bit data; a mono buffer feeds both.
        /// </summary>
        private static float[] MeasurePeaks(WaveFormat format, byte[] buffer, int nBytes)
        {
            float[] fPeaks = new float[2];
            int nChannels = format.Channels;
            int nBytesPerSample = format.BitsPerSample / 8;
            if (nChannels <= 0 || (nBytesPerSample != 4 && nBytesPerSample != 2))
            {
                return fPeaks;
            }
            int nSamples = nBytes / nBytesPerSample;
            for (int i = 0; i < nSamples; i++)
            {
                float fValue;
                if (nBytesPerSample == 4)
                {
                    fValue = BitConverter.ToSingle(buffer, i * 4);
                }
                else
                {
                    fValue = BitConverter.ToInt16(buffer, i * 2) / 32768f;
                }
                int ch = Math.Min(i % nChannels, 1);
                fPeaks[ch] = Math.Max(fPeaks[ch], Math.Abs(fValue));
            }
            if (nChannels == 1)
            {
                fPeaks[1] = fPeaks[0];
            }
            return fPeaks;
        }
    }

    /// <summary>
    /// Waveform's preview player is the same stand-in.
    /// </summary>
    internal class WaveOut : WaveOutEvent
    {
    }
}
