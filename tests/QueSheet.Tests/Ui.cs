using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MelbeTro.Tests
{
    /// <summary>
    /// Runs test code on one long-lived UI thread with a message loop, as the program runs its
    /// forms, and reaches the forms' private members the way their own event handlers do.
    /// </summary>
    internal static class Ui
    {
        private static readonly Control s_Invoker;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control invoker = null;
            Thread thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            s_Invoker = invoker;
        }

        public static T Get<T>(Func<T> func)
        {
            T result = default(T);
            Exception error = null;
            s_Invoker.Invoke(new Action(() =>
            {
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            if (error != null)
            {
                throw new Exception("On the UI thread: " + error.Message, error);
            }
            return result;
        }

        public static void Run(Action action)
        {
            Get(() => { action(); return 0; });
        }

        /// <summary>
        /// Waits, with the UI thread running, until the condition read on it holds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int nTimeoutMilliseconds = 5000)
        {
            DateTime limit = DateTime.Now.AddMilliseconds(nTimeoutMilliseconds);
            while (DateTime.Now < limit)
            {
                if (Get(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return Get(condition);
        }

        /// <summary>
        /// A fresh main window with an empty sheet and default settings, opened as the program
        /// opens it.
        /// </summary>
        public static frmMain OpenMainWindow()
        {
            return Get(() =>
            {
                ResetState();
                frmMain form = new frmMain();
                form.Show();
                return form;
            });
        }

        public static void ResetState()
        {
            File.Delete(ConfigManager.GetInstance().ConfigFileName);
            ConfigManager.SetNewInstance(new ConfigManager());
            SoundManager.GetInstance().StopAllQueItem();
            SoundManager.GetInstance().Halting = false;
            QueSheetManager.GetInstance().Clear();
            KeyboardHook.Stop();
            foreach (System.Configuration.SettingsProperty property in Properties.Settings.Default.Properties)
            {
                Properties.Settings.Default[property.Name] = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)property.DefaultValue);
            }
        }

        /// <summary>
        /// Acts on the next form that matches once it is open, from inside the modal loop that
        /// shows it, as a user would.
        /// </summary>
        public static void WhenFormOpens(Func<Form, bool> match, Action<Form> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && match(form))
                    {
                        timer.Stop();
                        action(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void AnswerMessageBox(DialogResult result)
        {
            WhenFormOpens(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
        }

        /// <summary>
        /// Hands a key message to the keyboard hook, as the message loop does for a key that
        /// reaches one of the program's windows.
        /// </summary>
        public static void PressKey(Control target, Keys key)
        {
            IMessageFilter filter = (IMessageFilter)typeof(KeyboardHook).GetField("m_Filter", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Message message = Message.Create(target.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero);
            if (filter != null)
            {
                filter.PreFilterMessage(ref message);
            }
        }

        /// <summary>
        /// Adds a cue for a new WAV file through 追加 and the file name box.
        /// </summary>
        public static QueItem AddCue(frmMain form, string strName, double dSeconds)
        {
            string strWave = MakeWave(strName, dSeconds);
            Field<Button>(form, "cmdAdd").PerformClick();
            Field<TextBox>(form, "txtFileName").Text = strWave;
            return form.m_SelectedQueItem;
        }

        public static T Field<T>(object target, string strName)
        {
            return (T)target.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string strName, params object[] args)
        {
            return target.GetType().GetMethod(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// A 16-bit stereo 44.1 kHz WAV of a sine at half scale, in the test's temp folder.
        /// </summary>
        public static string MakeWave(string strName, double dSeconds)
        {
            string strDir = Path.Combine(Path.GetTempPath(), "QueSheet.Tests");
            Directory.CreateDirectory(strDir);
            string strPath = Path.Combine(strDir, strName);
            using (NAudio.Wave.WaveFileWriter writer = new NAudio.Wave.WaveFileWriter(strPath, new NAudio.Wave.WaveFormat(44100, 16, 2)))
            {
                int nFrames = (int)(dSeconds * 44100);
                for (int i = 0; i < nFrames; i++)
                {
                    float fValue = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / 44100);
                    writer.WriteSample(fValue);
                    writer.WriteSample(fValue);
                }
            }
            return strPath;
        }
    }
}
