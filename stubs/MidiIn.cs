// Stand-in for NAudio's MidiIn, whose winmm.dll MIDI input does not exist off Windows. It is
// compiled into the program only when it is not built on Windows. The devices are the raw MIDI
// device files that Linux provides (midiC*D*), in the folder that the environment variable
// MIDI_IN_DIR names (default /dev/snd). A FIFO made with mkfifo under that name stands in for a
// MIDI keyboard: writing the bytes 90 3C 7F into it is a note-on for note 60.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace NAudio.Midi
{
    internal class MidiIn : IDisposable
    {
        /// <summary>
        /// One reading thread per device file for the whole program, so a reopened device never
        /// has two readers taking bytes from the same file. It hands messages to the instance
        /// that is started on that file.
        /// </summary>
        private static readonly Dictionary<string, MidiIn> s_dicStarted = new Dictionary<string, MidiIn>();
        private static readonly HashSet<string> s_setReading = new HashSet<string>();

        private readonly string m_strFileName;
        private readonly int m_nStartTick;

        public event EventHandler<MidiInMessageEventArgs> MessageReceived;
        public event EventHandler<MidiInMessageEventArgs> ErrorReceived;

        public static int NumberOfDevices
        {
            get { return GetDeviceFiles().Length; }
        }

        public static MidiInCapabilities DeviceInfo(int midiInDeviceNumber)
        {
            return new MidiInCapabilities(Path.GetFileName(GetDeviceFiles()[midiInDeviceNumber]));
        }

        public MidiIn(int deviceNo)
        {
            m_strFileName = GetDeviceFiles()[deviceNo];
            m_nStartTick = Environment.TickCount;
        }

        public void Start()
        {
            lock (s_dicStarted)
            {
                s_dicStarted[m_strFileName] = this;
                if (s_setReading.Add(m_strFileName))
                {
                    Thread thread = new Thread(() => ReadThread(m_strFileName));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        public void Stop()
        {
            lock (s_dicStarted)
            {
                MidiIn started;
                if (s_dicStarted.TryGetValue(m_strFileName, out started) && started == this)
                {
                    s_dicStarted.Remove(m_strFileName);
                }
            }
        }

        public void Close()
        {
            Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        private static string[] GetDeviceFiles()
        {
            string strDir = Environment.GetEnvironmentVariable("MIDI_IN_DIR");
            if (string.IsNullOrEmpty(strDir))
            {
                strDir = "/dev/snd";
            }
            if (!Directory.Exists(strDir))
            {
                return new string[0];
            }
            string[] files = Directory.GetFiles(strDir, "midiC*D*");
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// Reads the file byte by byte and assembles channel messages, with running status, into
        /// NAudio's packed form. The file is opened again when a writer closes it.
        /// </summary>
        private static void ReadThread(string strFileName)
        {
            int nStatus = 0;
            int nDataCount = 0;
            int[] data = new int[2];
            while (true)
            {
                try
                {
                    using (FileStream stream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                    {
                        int b;
                        while ((b = stream.ReadByte()) != -1)
                        {
                            if (0xF8 <= b)
                            {
                                // Real-time messages come between any bytes and are ignored.
                                continue;
                            }
                            if (0xF0 <= b)
                            {
                                // System messages end running status; their data is skipped.
                                nStatus = 0;
                                continue;
                            }
                            if (0x80 <= b)
                            {
                                nStatus = b;
                                nDataCount = 0;
                                continue;
                            }
                            if (nStatus == 0)
                            {
                                continue;
                            }
                            data[nDataCount++] = b;
                            int nCommand = nStatus & 0xF0;
                            int nNeeded = (nCommand == 0xC0 || nCommand == 0xD0) ? 1 : 2;
                            if (nDataCount < nNeeded)
                            {
                                continue;
                            }
                            nDataCount = 0;
                            int nMessage = nStatus | (data[0] << 8) | (nNeeded == 2 ? data[1] << 16 : 0);
                            Dispatch(strFileName, nMessage);
                        }
                    }
                }
                catch (IOException)
                {
                    Thread.Sleep(1000);
                }
                catch (UnauthorizedAccessException)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        private static void Dispatch(string strFileName, int nMessage)
        {
            MidiIn started;
            lock (s_dicStarted)
            {
                if (!s_dicStarted.TryGetValue(strFileName, out started))
                {
                    return;
                }
            }
            EventHandler<MidiInMessageEventArgs> handler = started.MessageReceived;
            if (handler != null)
            {
                handler(started, new MidiInMessageEventArgs(nMessage, Environment.TickCount - started.m_nStartTick));
            }
        }
    }

    /// <summary>
    /// The device's name, which is its file's name.
    /// </summary>
    internal struct MidiInCapabilities
    {
        private readonly string m_strProductName;

        public MidiInCapabilities(string strProductName)
        {
            m_strProductName = strProductName;
        }

        public string ProductName
        {
            get { return m_strProductName; }
        }
    }
}
