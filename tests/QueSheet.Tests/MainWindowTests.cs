/*
 * Drives frmMain and its dialogs through private controls and handlers and checks start-up state,
 * cue list editing, cue details, saving and reopening a sheet, settings, the master fader, the
 * external tool and the about box. The tests share program-wide state in
 * Properties.Settings.Default and in the QueSheetManager, ConfigManager and SoundManager
 * instances. Counts such as rows and cue numbers therefore assume the state each test builds
 * itself. Most work runs inside Ui.Run, and results that appear later, such as a cleared sheet or
 * a tool's output file, are polled with Ui.WaitFor outside it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelbeTro.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Reads one column's values in row order as text, so the cue numbers shown in the grid can
        /// be compared as strings.
        /// </summary>
        private static string[] GridColumn(DataGridView grid, string strColumn)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[strColumn].Value.ToString()).ToArray();
        }

        [Fact]
        public void StartOpensInEditingModeAndRestoresTheSavedWindows()
        {
            frmMain form = Ui.Get(() =>
            {
                Ui.ResetState();
                // Both settings are set before the window is made, so the size and the keyboard
                // window checked below come from them.
                Properties.Settings.Default.MainFormSize = new Size(900, 650);
                Properties.Settings.Default.KeyboardFormShow = true;
                frmMain main = new frmMain();
                main.Show();
                return main;
            });
            Ui.Run(() =>
            {
                // A fresh window is in editing mode: the button reads 開始, the menu bar is hidden
                // and no active-cue window exists yet.
                Assert.Equal("開始", Ui.Field<Button>(form, "cmdExec").Text);
                Assert.Equal("編集モード", Ui.Field<ToolStripStatusLabel>(form, "tsLabelStatus").Text);
                Assert.Equal(SystemStatus.Editing, form.SystemStatus);
                Assert.False(Ui.Field<MenuStrip>(form, "menuStrip").Visible);
                Assert.Equal(new Size(900, 650), form.Size);
                Assert.True(Ui.Field<frmKeyboard>(form, "m_wndKeyboard").Visible);
                Assert.Null(Ui.Field<frmActiveQue>(form, "m_wndActiveQue"));
            });
        }

        [Fact]
        public void CueListAddsMovesRenumbersRemovesAndTakesDroppedFiles()
        {
            frmMain form = Ui.OpenMainWindow();
            string strWave = Ui.MakeWave("drop.wav", 1);
            Ui.Run(() =>
            {
                DataGridView grid = Ui.Field<DataGridView>(form, "dgvQueSheet");
                Button add = Ui.Field<Button>(form, "cmdAdd");
                add.PerformClick();
                add.PerformClick();
                add.PerformClick();
                Assert.Equal(new[] { "1", "2", "3" }, GridColumn(grid, "colQueNo"));

                // The up button moves the third, last added row above the second, so the grid
                // order reads 1, 3, 2.
                Ui.Field<Button>(form, "cmdUp").PerformClick();
                Assert.Equal(new[] { "1", "3", "2" }, GridColumn(grid, "colQueNo"));

                Ui.AnswerMessageBox(DialogResult.OK);
                // Renumbering gives the cues 1, 2, 3 again in their new grid order.
                Ui.Call(form, "キューNoふり直しToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { "1", "2", "3" }, GridColumn(grid, "colQueNo"));
                // Selects the first row so the remove button below takes it out. The manager's
                // list is compared sorted because its order need not match the grid's.
                grid.CurrentCell = grid[1, 0];
                Assert.Equal(new[] { 1, 2, 3 }, QueSheetManager.GetInstance().QueItemList.Select(q => q.QueNo).OrderBy(n => n));

                Ui.Field<Button>(form, "cmdRemove").PerformClick();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(2, QueSheetManager.GetInstance().QueItemList.Count);

                DataObject files = new DataObject(DataFormats.FileDrop, new[] { strWave });
                // The drop handler is called directly with a file list. The new row takes the file
                // name without its extension as title and gets number 4 rather than the row count
                // 3.
                Ui.Call(form, "dgvQueSheet_DragDrop", grid, new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("drop", grid.Rows[2].Cells["colTitle"].Value);
                Assert.Equal("4", grid.Rows[2].Cells["colQueNo"].Value);
            });
        }

        [Fact]
        public void CueDetailsTakeAFileWithASpaceAndShowItsLength()
        {
            frmMain form = Ui.OpenMainWindow();
            string strWave = Ui.MakeWave("my song.wav", 2);
            Ui.Run(() =>
            {
                Ui.Field<Button>(form, "cmdAdd").PerformClick();
                // Setting the text box loads the file named there; the name keeps its space
                // instead of %20, and the audio is loaded.
                Ui.Field<TextBox>(form, "txtFileName").Text = strWave;
                QueItem item = form.m_SelectedQueItem;
                Assert.DoesNotContain("%20", item.FileName);
                Assert.True(item.IsAudioLoaded);
                // A name stored relative to the program's folder is found from another working
                // directory.
                string strRelative = Path.Combine("sounds", "my song.wav");
                // The copy lives under the program's folder and the working directory is moved to
                // the temp folder, so CheckAudioFile succeeds only by resolving the relative name
                // against the program's folder.
                Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sounds"));
                File.Copy(strWave, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strRelative), true);
                item.FileName = strRelative;
                string strWorking = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(Path.GetTempPath());
                bool bLoaded = item.CheckAudioFile();
                // The working directory is put back before the assertion, so a failure does not
                // leave it changed for later tests.
                Directory.SetCurrentDirectory(strWorking);
                Assert.True(bLoaded);
                // The length picker shows the 2 seconds the file was made with.
                Assert.Equal(TimeSpan.FromSeconds(2), Ui.Field<TimePicker>(form, "tpkLength").Value);
            });
        }

        [Fact]
        public void SavedSheetReopensWithItsCuesTriggersConditionsAndMasterVolume()
        {
            frmMain form = Ui.OpenMainWindow();
            string strWave = Ui.MakeWave("saved.wav", 1);
            string strSheet = Path.Combine(Path.GetTempPath(), "QueSheet.Tests", "sheet.qst");
            Ui.Run(() =>
            {
                Ui.Field<Button>(form, "cmdAdd").PerformClick();
                QueItem item = form.m_SelectedQueItem;
                item.FileName = strWave;
                item.Title = "保存";
                item.StartTrigger.Key = Keys.F5;
                item.PauseTrigger.NoteNo = 61;
                item.FadeOutTrigger.PadID = 7;
                item.VolumeValue = 0.5f;
                // Pan is set through the trackbar on the form rather than on the item, and it
                // comes back as the grid's pan text -53.
                Ui.Field<H_FaderTrackbar>(form, "trbPan").PanValue = -53f;
                item.FadeInTime = 1500;
                item.DelayBy = TimeSpan.FromSeconds(1);
                item.SkipOver = TimeSpan.FromMilliseconds(250);
                item.EndPos = TimeSpan.FromMilliseconds(750);
                item.IsLoop = true;
                // The master volume 0.25 is saved with the sheet. It is set to 1 afterwards, so
                // the load must bring 0.25 back.
                form.RestoreMasterVolume(0.25f);
                Assert.True(form.SaveQueSheetFile(strSheet));
                // A sheet whose unset pads carry no PadID.
                File.WriteAllText(strSheet, File.ReadAllText(strSheet).Replace("<PadID>-1</PadID>", ""));

                form.RestoreMasterVolume(1f);
                // Loading happens while a detail text box has focus.
                Ui.Field<TextBox>(form, "txtTitle").Focus();
                Assert.True(form.LoadQueSheetFile(strSheet));
                // The grid is rebuilt from the loaded list before its pan cell is read.
                Ui.Call(form, "RestoreGrid");
                QueItem loaded = QueSheetManager.GetInstance().QueItemList.Single();
                // Loading replaces the item with a new object holding the same values.
                Assert.NotSame(item, loaded);
                Assert.Equal("保存", loaded.Title);
                Assert.Equal(Keys.F5, loaded.StartTrigger.Key);
                Assert.Equal(61, loaded.PauseTrigger.NoteNo);
                Assert.Equal(7, loaded.FadeOutTrigger.PadID);
                // The start trigger's PadID tag was removed from the file and still loads as -1.
                Assert.Equal(-1, loaded.StartTrigger.PadID);
                Assert.Equal(0.5f, loaded.VolumeValue);
                Assert.Equal("-53", Ui.Field<DataGridView>(form, "dgvQueSheet").Rows[0].Cells["colPan"].Value);
                Assert.Equal(1500, loaded.FadeInTime);
                Assert.Equal(TimeSpan.FromSeconds(1), loaded.DelayBy);
                Assert.Equal(TimeSpan.FromMilliseconds(250), loaded.SkipOver);
                Assert.Equal(TimeSpan.FromMilliseconds(750), loaded.EndPos);
                Assert.True(loaded.IsLoop);
                Assert.True(loaded.IsAudioLoaded);
                Assert.Equal(0.25f, SoundManager.GetInstance().MasterVolume);

                // 新規 with a box on a tab focused.
                Ui.Field<TextBox>(form, "txtTitle").Focus();
                // The new-sheet handler is called with a detail box focused and No prepared as the
                // message box answer.
                Ui.AnswerMessageBox(DialogResult.No);
                Ui.Call(form, "新規作成NToolStripMenuItem_Click", form, EventArgs.Empty);
            });
            // Tabs and cue list are checked until both are empty, and the form is then repainted
            // with no detail tabs.
            Assert.True(Ui.WaitFor(() => Ui.Field<TabControl>(form, "tabDetail").TabPages.Count == 0 && QueSheetManager.GetInstance().QueItemList.Count == 0));
            Ui.Run(() => form.Refresh());
        }

        [Fact]
        public void SettingsAreSavedReadAtStartAndTakeEffect()
        {
            frmMain form = Ui.OpenMainWindow();
            string strWave = Ui.MakeWave("fade.wav", 1);
            Ui.Run(() =>
            {
                Ui.Field<Button>(form, "cmdAdd").PerformClick();
                Ui.Field<TextBox>(form, "txtFileName").Text = strWave;

                // The callback fills the settings dialog when the menu handler below opens it, and
                // closes it with OK.
                Ui.WhenFormOpens(f => f is frmConfig, f =>
                {
                    Ui.Field<CheckBox>(f, "chkRestoreWindowPos").Checked = false;
                    TextBox tick = Ui.Field<TextBox>(f, "txtTimerTick");
                    tick.Text = "abc";
                    // Text that is not a number is replaced by 100 in the box.
                    Assert.Equal("100", tick.Text);
                    tick.Text = "250";
                    // Fade type index 1 becomes AmplitudeLinear on the selected cue's fade
                    // provider.
                    Ui.Field<ComboBox>(f, "cmbFadeType").SelectedIndex = 1;
                    Ui.Field<ComboBox>(f, "cmbWheelToVolumeAmount").SelectedIndex = 0;
                    Ui.Field<CheckBox>(f, "chkUseMidiInDevice").Checked = false;
                    Ui.Field<CheckBox>(f, "chkUseWaveformTool").Checked = true;
                    Ui.Field<TextBox>(f, "txtWaveformTool").Text = "/bin/true";
                    Ui.Field<Button>(f, "cmdOK").PerformClick();
                });
                Ui.Call(form, "設定CToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal(NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeMultipleType.AmplitudeLinear,
                    form.m_SelectedQueItem.FadeInOutProvider.MultipleType);

                // The wheel step 特大 moves the master fader 4 dB a notch.
                Ui.Call(form, "frmMain_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                // A wheel delta of -120 is one notch down, leaving the fader at -4 dB, compared to
                // three decimal places.
                Assert.Equal(-4f, Ui.Field<MiniFaderTrackbar>(form, "faderMasterVolume").Decivel, 3);

                // A new ConfigManager and a new frmMain read the settings back, so the values
                // below come from what OK saved.
                ConfigManager.SetNewInstance(new ConfigManager());
                new frmMain();
                ConfigManager config = ConfigManager.GetInstance();
                Assert.False(config.IsRestoreWindow);
                Assert.Equal(250, config.TimerTick);
                Assert.Equal(0, config.WheelToVolumeAmount);
                Assert.False(config.IsUseMidiInDevice);
                Assert.True(config.IsUseWaveformTool);
                Assert.Equal("/bin/true", config.WaveformToolFileName);

                // A tick the timer cannot take is saved as 100 ms.
                Ui.WhenFormOpens(f => f is frmConfig, f =>
                {
                    Ui.Field<TextBox>(f, "txtTimerTick").Text = "0";
                    Ui.Field<Button>(f, "cmdOK").PerformClick();
                });
                Ui.Call(form, "設定CToolStripMenuItem_Click", form, EventArgs.Empty);
                // Read back as before through a new ConfigManager and frmMain.
                ConfigManager.SetNewInstance(new ConfigManager());
                new frmMain();
                Assert.Equal(100, ConfigManager.GetInstance().TimerTick);

                // A file that cannot be read leaves the defaults.
                File.WriteAllText(config.ConfigFileName, "<ConfigManager><TimerTick>x");
                // After the truncated file, IsRestoreWindow is true again although false was saved
                // earlier, which shows the defaults came back.
                ConfigManager.SetNewInstance(new ConfigManager());
                new frmMain();
                Assert.Equal(100, ConfigManager.GetInstance().TimerTick);
                Assert.True(ConfigManager.GetInstance().IsRestoreWindow);
            });
        }

        [Fact]
        public void MiddleClickPutsTheMasterFaderBackToZero()
        {
            frmMain form = Ui.OpenMainWindow();
            Ui.Run(() =>
            {
                MiniFaderTrackbar fader = Ui.Field<MiniFaderTrackbar>(form, "faderMasterVolume");
                fader.Decivel = -12f;
                // The message is built for the form's handle and passed straight to WndProc. The
                // fader, set to -12 dB, must read 0 afterwards.
                Message message = Message.Create(form.Handle, 0x0207, IntPtr.Zero, IntPtr.Zero);
                Ui.Call(form, "WndProc", message);
                Assert.Equal(0f, fader.Decivel);
            });
        }

        [Fact]
        public void ExternalWaveformToolStartsWithTheCuesFile()
        {
            frmMain form = Ui.OpenMainWindow();
            string strDir = Path.Combine(Path.GetTempPath(), "QueSheet.Tests");
            string strWave = Ui.MakeWave("tool.wav", 1);
            string strTool = Path.Combine(strDir, "tool.sh");
            string strOut = Path.Combine(strDir, "tool.out");
            // Output left from an earlier run is deleted so the wait below cannot pass on stale
            // content.
            File.Delete(strOut);
            // The script writes its first argument to tool.out, and chmod makes it runnable.
            File.WriteAllText(strTool, "#!/bin/sh\necho \"$1\" > '" + strOut + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + strTool + "'").WaitForExit();
            Ui.Run(() =>
            {
                ConfigManager.GetInstance().IsUseWaveformTool = true;
                ConfigManager.GetInstance().WaveformToolFileName = strTool;
                Ui.Field<Button>(form, "cmdAdd").PerformClick();
                Ui.Field<TextBox>(form, "txtFileName").Text = strWave;
                Ui.Call(form, "波形編集ツールWToolStripMenuItem_Click", form, EventArgs.Empty);
            });
            // The tool runs as a separate process, so the file is polled until it names tool.wav,
            // the cue's file passed as the first argument.
            Assert.True(Ui.WaitFor(() => File.Exists(strOut) && File.ReadAllText(strOut).Contains("tool.wav")));
        }

        [Fact]
        public void AboutBoxShowsTheAssemblysTitleVersionAndCopyright()
        {
            Ui.Run(() =>
            {
                frmAboutBox about = new frmAboutBox();
                // The version text must contain the version of the assembly that holds frmMain.
                System.Reflection.Assembly assembly = typeof(frmMain).Assembly;
                Assert.Equal("キューシート", Ui.Field<Label>(about, "lblTitle").Text);
                Assert.Contains(assembly.GetName().Version.ToString(), Ui.Field<Label>(about, "lblVersion").Text);
                Assert.StartsWith("Copyright", Ui.Field<Label>(about, "lblCopyright").Text);
                about.Dispose();
            });
        }
    }
}
