// Stand-in for NAudio's MMDeviceEnumerator, whose Core Audio meter (a COM object through
// ole32.dll) does not exist off Windows. It is compiled into the program only when it is not built
// on Windows. The default output's meter reports the peaks that the sound output stand-in
// (WaveOutEvent.cs) measured in its latest buffers.
namespace NAudio.CoreAudioApi
{
    internal class MMDeviceEnumerator
    {
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
        {
            return new MMDevice();
        }
    }

    internal class MMDevice
    {
        public AudioMeterInformation AudioMeterInformation
        {
            get { return new AudioMeterInformation(NAudio.Wave.WaveOutEvent.GetPlayingPeaks()); }
        }
    }

    internal class AudioMeterInformation
    {
        private readonly float[] m_fPeaks;

        public AudioMeterInformation(float[] fPeaks)
        {
            m_fPeaks = fPeaks;
        }

        public float MasterPeakValue
        {
            get { return System.Math.Max(m_fPeaks[0], m_fPeaks[1]); }
        }

        public AudioMeterPeakValues PeakValues
        {
            get { return new AudioMeterPeakValues(m_fPeaks); }
        }
    }

    internal class AudioMeterPeakValues
    {
        private readonly float[] m_fPeaks;

        public AudioMeterPeakValues(float[] fPeaks)
        {
            m_fPeaks = fPeaks;
        }

        public int Count
        {
            get { return m_fPeaks.Length; }
        }

        public float this[int index]
        {
            get { return m_fPeaks[index]; }
        }
    }
}
