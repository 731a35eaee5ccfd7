/*
 * Drives cue playback through the main window the way a user would. Each test opens the window and
 * adds a cue, then makes UI changes inside Ui.Run. Playback changes the cue's status, the grid
 * cells and the meters while it runs, so the test thread polls for them with Ui.WaitFor rather
 * than asserting at once. Private handlers and fields are reached by name through Ui.Call and
 * Ui.Field. The loop and active-window tests call the shared SoundManager instance directly, so
 * every test relies on runs that do not overlap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NAudio.Wave.SampleProviders;
using Xunit;

namespace MelbeTro.Tests
{
    public class PlaybackTests
    {
        /// <summary>
        /// Double-clicking the same cue cell toggles the cue, first into playing and then back to
        /// stopped, and the status image, progress cell and level meters follow each change.
        /// </summary>
        [Fact]
        public void DoubleClickedCueShowsItsStatusProgressAndPanOnTheMeterUntilItStops()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            DataGridView grid = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "meter.wav", 5);
                // The slider's far end that pans the cue hard left.
                Ui.Field<H_FaderTrackbar>(form, "trbPan").PanValue = 100f;
                // The slider value of 100 is stored on the cue inverted as -1, the left end of the
                // pan range.
                Assert.Equal(-1f, item.PanValue);
                grid = Ui.Field<DataGridView>(form, "dgvQueSheet");
                // Cell arguments are column 1 and row 0, which is the first and only cue row.
                Ui.Call(form, "dgvQueSheet_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
            });
            // Both conditions are polled together, because the grid's progress cell is filled some
            // time after the status changes.
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing && grid.Rows[0].Cells["colProgress"].Value != null));
            // A reader position past 300 ms shows that samples are really being pulled, not only
            // that the status flag was set.
            Assert.True(Ui.WaitFor(() => item.Reader.CurrentTime > TimeSpan.FromMilliseconds(300)));
            Ui.Run(() =>
            {
                Assert.Same(Ui.Field<Bitmap>(form, "m_bmpPlay"), grid.Rows[0].Cells["colStatusImage"].Value);
                // Under two seconds shows that playback began near the start of the file.
                Assert.True(item.Reader.CurrentTime < TimeSpan.FromSeconds(2));
            });
            // Reads one pixel at column x on row 4 of the named meter's bitmap, so the same probe
            // serves the left and right meters.
            Func<string, int, Color> meter = (strName, x) => ((Bitmap)Ui.Field<PictureBox>(form, strName).Image).GetPixel(x, 4);
            // With the cue panned hard left, the left bar is lit out to x = 150 while the right
            // bar stays black even at x = 1.
            Assert.True(Ui.WaitFor(() => meter("picLevelLeft", 150).ToArgb() == Color.Lime.ToArgb()));
            Assert.Equal(Color.Black.ToArgb(), Ui.Get(() => meter("picLevelRight", 1).ToArgb()));

            Ui.Run(() => Ui.Call(form, "dgvQueSheet_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0)));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped && grid.Rows[0].Cells["colStatusImage"].Value == Ui.Field<Bitmap>(form, "m_bmpStop")));
            // The meter is only cleared after the stop, so it is polled until its first pixel is
            // back to black.
            Assert.True(Ui.WaitFor(() => meter("picLevelLeft", 1).ToArgb() == Color.Black.ToArgb()));
        }

        /// <summary>
        /// Drives SoundManager directly. With a 400 ms end point, the 1.5 s wait spans several
        /// passes, so a cue that did not loop would have stopped by then.
        /// </summary>
        [Fact]
        public void LoopCueStartsAgainAtItsEndPoint()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "loop.wav", 5);
                item.IsLoop = true;
                item.EndPos = TimeSpan.FromMilliseconds(400);
                Assert.True(SoundManager.GetInstance().PlayQueItem(item));
            });
            System.Threading.Thread.Sleep(1500);
            Ui.Run(() =>
            {
                Assert.Equal(NAudio.Wave.PlaybackState.Playing, item.WavePlayer.PlaybackState);
                // The reader never runs past the end point, because every pass rewinds before it.
                Assert.True(item.Reader.CurrentTime <= TimeSpan.FromMilliseconds(400));
            });
            // A stop that lands within the last buffer before the end point counts as the end
            // and loops again, so the loop is turned off before the cue is stopped.
            Ui.Run(() =>
            {
                item.IsLoop = false;
                SoundManager.GetInstance().StopAllQueItem();
            });
        }

        /// <summary>
        /// Ctrl+A is routed through the form's command-key handler, which opens the active-cue
        /// window that then mirrors and controls every sounding cue.
        /// </summary>
        [Fact]
        public void ActiveCueWindowListsSoundingCuesAndPausesAndStopsThemAll()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            frmActiveQue active = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "active.wav", 5);
                Message message = new Message();
                // An empty Message is enough here. A true return means the shortcut was consumed.
                Assert.True(form.MainFormProcessCmdKey(ref message, Keys.Control | Keys.A));
                active = Ui.Field<frmActiveQue>(form, "m_wndActiveQue");
                Assert.True(active.Visible);
                SoundManager.GetInstance().PlayQueItem(item);
            });
            // The sounding-cue count is refreshed on its own schedule, so the label is polled
            // until it reads "1".
            Assert.True(Ui.WaitFor(() => Ui.Field<Label>(active, "lblSoundInQue").Text == "1"));
            Ui.Run(() =>
            {
                Assert.NotNull(Ui.Field<DataGridView>(active, "dgvActiveQue").Rows[0].Cells["colPlayStatus"].Value);
                // Remaining time is shown negative as mm:ss, so the prefix "-00:0" matches any
                // remainder below ten seconds.
                Assert.StartsWith("-00:0", Ui.Field<Label>(active, "lblRemainTime").Text);
                // The pause button toggles: the first click pauses every player and the second
                // click resumes it.
                Ui.Field<Button>(active, "cmdAllPause").PerformClick();
                Assert.Equal(NAudio.Wave.PlaybackState.Paused, item.WavePlayer.PlaybackState);
                Ui.Field<Button>(active, "cmdAllPause").PerformClick();
                Assert.Equal(NAudio.Wave.PlaybackState.Playing, item.WavePlayer.PlaybackState);
                Ui.Field<Button>(active, "cmdAllStop").PerformClick();
            });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped && Ui.Field<Label>(active, "lblSoundInQue").Text == "0"));
        }

        /// <summary>
        /// The waveform dialog opens on the cue's current range. A preview plays that range, and
        /// only OK writes a dragged range back into the cue.
        /// </summary>
        [Fact]
        public void WaveformDialogPreviewsTheDraggedRangeAndOkPutsItIntoTheCue()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            frmWaveform preview = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "wave.wav", 4);
                item.SkipOver = TimeSpan.FromMilliseconds(500);
                item.EndPos = TimeSpan.FromMilliseconds(3000);
                // In PlayPos mode the two cursors start at the cue's SkipOver and EndPos, counted
                // in milliseconds.
                preview = new frmWaveform(item, Mode.PlayPos);
                preview.Show();
                Waveform control = preview.GetWaveFormControl();
                Assert.Equal(500, control.CursorFrom);
                Assert.Equal(3000, control.CursorTo);
                Assert.Equal("開始 00:00.500", Ui.Field<Label>(preview, "lblCursorFrom").Text);
                Ui.Field<Button>(preview, "cmdPlay").PerformClick();
            });
            // The play-time text has a fixed width, so its text order follows time order, and
            // passing 00:00.700 shows the preview is advancing.
            Assert.True(Ui.WaitFor(() => Ui.Field<Label>(preview, "lblPlayTime").Text.CompareTo("再生 00:00.700") > 0));
            // The play button is enabled again once the preview has reached the end of the range,
            // which can take up to the four-second timeout.
            Assert.True(Ui.WaitFor(() => Ui.Field<Button>(preview, "cmdPlay").Enabled, 4000));
            // Played again, the first preview's timer stops.
            System.Timers.Timer timer = null;
            Ui.Run(() =>
            {
                // The timer is read before the second click, so it belongs to the first preview.
                timer = Ui.Field<System.Timers.Timer>(preview.GetWaveFormControl(), "m_timWatch");
                Ui.Field<Button>(preview, "cmdPlay").PerformClick();
            });
            Assert.False(timer.Enabled);
            Ui.Run(() => preview.Close());

            int nFrom = 0;
            int nTo = 0;
            Ui.Run(() =>
            {
                // The callback is registered before the click because the handler returns only
                // after the dialog has closed. The values it records are then checked straight
                // after the call.
                Ui.WhenFormOpens(f => f is frmWaveform, f =>
                {
                    Waveform control = ((frmWaveform)f).GetWaveFormControl();
                    // Dragging from x = 100 to x = 300 sets the cursors from pixel positions, so
                    // only their order and their use on the cue are checked, not exact times.
                    Ui.Call(control, "Waveform_MouseDown", control, new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                    Ui.Call(control, "Waveform_MouseMove", control, new MouseEventArgs(MouseButtons.Left, 0, 200, 50, 0));
                    Ui.Call(control, "Waveform_MouseUp", control, new MouseEventArgs(MouseButtons.Left, 0, 300, 50, 0));
                    nFrom = control.CursorFrom;
                    nTo = control.CursorTo;
                    Ui.Field<Button>(f, "cmdOK").PerformClick();
                });
                Ui.Call(form, "cmdWaveformPlayPos_Click", form, EventArgs.Empty);
                Assert.True(0 < nFrom && nFrom < nTo);
                Assert.Equal(TimeSpan.FromMilliseconds(nFrom), item.SkipOver);
                Assert.Equal(TimeSpan.FromMilliseconds(nTo), item.EndPos);
                // OK also updates the end-position picker on the main form, not only the cue.
                Assert.Equal(item.EndPos, Ui.Field<TimePicker>(form, "tpkEndPos").Value);

                // Cancel leaves SkipOver as the earlier OK set it.
                Ui.WhenFormOpens(f => f is frmWaveform, f => Ui.Field<Button>(f, "cmdCancel").PerformClick());
                Ui.Call(form, "cmdWaveformPlayPos_Click", form, EventArgs.Empty);
                Assert.Equal(TimeSpan.FromMilliseconds(nFrom), item.SkipOver);
            });
        }
    }
}
