/*
 * Tests the keyboard and MIDI triggers that start, pause and fade cues. In editing mode, a key or
 * note arriving in a focused trigger box is recorded on the selected cue. Clicking cmdExec
 * switches modes, and in playing mode the same keys and notes, sent to the form, act on the cues.
 * Escape halts every cue. MIDI input is simulated by writing raw message bytes into a named pipe
 * in the directory given by MIDI_IN_DIR. The last test checks the filter that decides which keys
 * can be triggers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MelbeTro.Tests
{
    public class TriggerTests
    {
        [Fact]
        public void KeysAreCapturedInEditingAndToggleCuesOnceAfterSwitchingModesThreeTimes()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "keys.wav", 5);
                Ui.Field<TabControl>(form, "tabDetail").SelectedTab = Ui.Field<TabPage>(form, "pageTrigger");
                TextBox keyPlay = Ui.Field<TextBox>(form, "txtKeyPlay");
                TextBox keyPause = Ui.Field<TextBox>(form, "txtKeyPause");
                keyPlay.Focus();
                // The lone Shift press is not recorded: afterwards the box shows only the F5 that
                // followed it.
                Ui.PressKey(keyPlay, Keys.ShiftKey);
                Ui.PressKey(keyPlay, Keys.F5);
                Assert.Equal("F5", keyPlay.Text);
                keyPause.Focus();
                Ui.PressKey(keyPause, Keys.F6);
                Assert.Equal("F6", keyPause.Text);
                // Keys typed into the boxes are written straight onto the selected cue's triggers.
                Assert.Equal(Keys.F5, item.StartTrigger.Key);
                Assert.Equal(Keys.F6, item.PauseTrigger.Key);
                TextBox keyFadeIn = Ui.Field<TextBox>(form, "txtKeyFadeIn");
                keyFadeIn.Focus();
                Ui.PressKey(keyFadeIn, Keys.F7);
                // The trigger column gives one short token for each assigned trigger, in start,
                // pause, fade-in order.
                Assert.Equal("SS PS FI", Ui.Field<DataGridView>(form, "dgvQueSheet").Rows[0].Cells["colTrigger"].Value);

                Button exec = Ui.Field<Button>(form, "cmdExec");
                // Each click switches mode, so three clicks end in playing mode, where editing
                // controls such as cmdAdd are disabled.
                exec.PerformClick();
                exec.PerformClick();
                exec.PerformClick();
                Assert.Equal("再生モード", Ui.Field<ToolStripStatusLabel>(form, "tsLabelStatus").Text);
                Assert.False(Ui.Field<Button>(form, "cmdAdd").Enabled);
                Ui.PressKey(form, Keys.F5);
            });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            // In playing mode the pause key toggles: pause, resume, then pause again.
            Ui.Run(() => Ui.PressKey(form, Keys.F6));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Paused));
            Ui.Run(() => Ui.PressKey(form, Keys.F6));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            Ui.Run(() => Ui.PressKey(form, Keys.F6));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Paused));
            // The fade-in key resumes a paused cue.
            Ui.Run(() => Ui.PressKey(form, Keys.F7));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            // The start key on a playing cue stops it.
            Ui.Run(() => Ui.PressKey(form, Keys.F5));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));

            // Cues play again once a halt has ended.
            Ui.Run(() => Ui.PressKey(form, Keys.Escape));
            // Waits for the halt to finish, because the check that follows is that a cue can be
            // started again afterwards.
            Assert.True(Ui.WaitFor(() => !SoundManager.GetInstance().Halting));
            Ui.Run(() => Ui.PressKey(form, Keys.F5));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            Ui.Run(() => Ui.PressKey(form, Keys.Escape));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));
        }

        /// <summary>
        /// Fade triggers move a stopped cue to playing through FadingIn, and a fade-out ends in
        /// Stopped rather than just silence.
        /// </summary>
        [Fact]
        public void FadeKeysFadeInFromStoppedAndFadeOutToAStop()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "fadekeys.wav", 5);
                item.FadeInTrigger.Key = Keys.F7;
                item.FadeOutTrigger.Key = Keys.F8;
                item.FadeInTime = 300;
                item.FadeOutTime = 300;
                // A range from 3 s to 5 s gives a two-second cue, so the natural stop below
                // arrives soon.
                item.SkipOver = TimeSpan.FromSeconds(3);
                item.EndPos = TimeSpan.FromSeconds(5);
                // Values set directly on the cue are passed through the form before it is switched
                // to playing mode.
                Ui.Call(form, "UpdateSelectedQueItemInfo", item);
                Ui.Field<Button>(form, "cmdExec").PerformClick();
                Ui.PressKey(form, Keys.F7);
                // The fade state changes as soon as the key is handled, before the status is seen
                // as Playing.
                Assert.Equal(NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeState.FadingIn, item.FadeInOutProvider.fadeState);
            });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            Assert.True(Ui.WaitFor(() => item.FadeInOutProvider.fadeState == NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeState.FullVolume));
            Ui.Run(() => Ui.PressKey(form, Keys.F8));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));

            // A stopped cue fades in from its skip-over point at once, and again after it has
            // played to its end position.
            Ui.Run(() => Ui.PressKey(form, Keys.F7));
            // A position of at least 3 s within 1.5 s shows that the fade-in starts from the
            // skip-over point.
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing && TimeSpan.FromSeconds(3) <= item.Reader.CurrentTime, 1500));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));
            Ui.Run(() => Ui.PressKey(form, Keys.F7));
            // After the cue has played out to its end position, a fade-in starts from the
            // skip-over point again, not from the end.
            Assert.True(Ui.WaitFor(() => TimeSpan.FromSeconds(3) <= item.Reader.CurrentTime, 1500));
        }

        [Fact]
        public void MidiNotesFillTheFocusedBoxInEditingFireCuesInPlayingAndControlChangeStopsAll()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "QueSheet.Tests", "midi");
            string strFifo = Path.Combine(strDir, "midiC0D0");
            Directory.CreateDirectory(strDir);
            if (!File.Exists(strFifo))
            {
                Process.Start("mkfifo", "'" + strFifo + "'").WaitForExit();
            }
            Environment.SetEnvironmentVariable("MIDI_IN_DIR", strDir);
            // Opening a FIFO for writing blocks until the form opens it for reading, so each write
            // runs in a task bounded to three seconds.
            Action<byte[]> send = bytes => Assert.True(Task.Run(() => File.WriteAllBytes(strFifo, bytes)).Wait(3000));

            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            TextBox midiPlay = null;
            Ui.Run(() =>
            {
                PictureBox led = Ui.Field<PictureBox>(form, "imgMidiConStatus");
                // The LED image shows green-on while input is set up and green-off once MIDI input
                // is turned off. Input is then turned back on for the rest of the test.
                ConfigManager.GetInstance().MidiInDeviceNo = 0;
                Ui.Call(form, "SetupMidiInputDevice");
                Assert.Same(Ui.Field<System.Drawing.Bitmap>(form, "m_bmpGreenOn"), led.Image);
                ConfigManager.GetInstance().IsUseMidiInDevice = false;
                Ui.Call(form, "SetupMidiInputDevice");
                Assert.Same(Ui.Field<System.Drawing.Bitmap>(form, "m_bmpGreenOff"), led.Image);
                ConfigManager.GetInstance().IsUseMidiInDevice = true;
                Ui.Call(form, "SetupMidiInputDevice");

                item = Ui.AddCue(form, "midi.wav", 5);
                Ui.Field<TabControl>(form, "tabDetail").SelectedTab = Ui.Field<TabPage>(form, "pageTrigger");
                midiPlay = Ui.Field<TextBox>(form, "txtMidiPlay");
                midiPlay.Focus();
            });
            // A note-on on channel 1 for note 60 (0x3C) at velocity 127. In editing mode it fills
            // the focused box with "60".
            send(new byte[] { 0x90, 0x3C, 0x7F });
            Assert.True(Ui.WaitFor(() => midiPlay.Text == "60"));
            Ui.Run(() =>
            {
                // Note 60 is shown as C5 in this naming of octaves.
                Assert.Equal("C5", Ui.Field<Label>(form, "lblNoteNamePlay").Text);
                Assert.Equal(60, item.StartTrigger.NoteNo);
                Ui.Field<Button>(form, "cmdExec").PerformClick();
            });
            // A key release (a note-on with velocity 0) fires nothing: the note-on after it starts
            // the cue.
            send(new byte[] { 0x90, 0x3C, 0x00 });
            send(new byte[] { 0x90, 0x3C, 0x7F });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            // A control-change message on channel 1 stops the playing cue.
            send(new byte[] { 0xB0, 0x07, 0x7F });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));
        }

        /// <summary>
        /// Modifier, lock and IME keys are rejected, along with None and Escape (Escape is the halt
        /// key above). Ordinary keys, function keys, keypad keys, Space and Enter are accepted.
        /// </summary>
        [Fact]
        public void OnlyKeysThatCanStandAloneAreTriggerKeys()
        {
            foreach (Keys key in new[] { Keys.None, Keys.Escape, Keys.ShiftKey, Keys.ControlKey, Keys.Menu, Keys.LWin, Keys.Capital, Keys.NumLock, Keys.Scroll, Keys.KanaMode, Keys.KanjiMode, Keys.IMEConvert, Keys.IMENonconvert })
            {
                Assert.False(KeyboardHook.IsEnableKey(key), key.ToString());
            }
            foreach (Keys key in new[] { Keys.F5, Keys.A, Keys.Space, Keys.NumPad0, Keys.Enter })
            {
                Assert.True(KeyboardHook.IsEnableKey(key), key.ToString());
            }
        }
    }
}
