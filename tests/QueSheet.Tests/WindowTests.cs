/*
 * Drives the virtual pad and keyboard windows the way a user would, on the one UI thread that Ui
 * keeps. Each test opens a fresh main window, which also resets the sheet and settings, and adds a
 * cue from a generated WAV. It then calls the forms' private handlers by reflection. Assertions
 * inside Ui.Run fail there and come back to the test as rethrown exceptions. Playback state is
 * polled with Ui.WaitFor outside Run, so the message loop stays free while the player starts or
 * stops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MelbeTro.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Presses the pad by calling its protected OnMouseDown directly with a left click at
        /// (5,5), with no window message involved.
        /// </summary>
        private static void Push(PadKey pad)
        {
            Ui.Call(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Fact]
        public void VirtualPadFillsTheFocusedBoxTakesADraggedRowAndFiresItsCues()
        {
            frmMain form = Ui.OpenMainWindow();
            QueItem item = null;
            List<PadKey> pads = null;
            Ui.Run(() =>
            {
                item = Ui.AddCue(form, "pad.wav", 5);
                Message message = new Message();
                // Ctrl+V goes to the main window's command-key handler with an empty message, and
                // the pad window is then read from m_wndVirtualPad.
                form.MainFormProcessCmdKey(ref message, Keys.Control | Keys.V);
                frmVirtualPad pad = Ui.Field<frmVirtualPad>(form, "m_wndVirtualPad");
                pads = Ui.Field<List<PadKey>>(pad, "m_lstPadKey");

                TextBox padPlay = Ui.Field<TextBox>(form, "txtPadPlay");
                // With the play box as target in PadID mode, pushing pad 5 writes 5 into both the
                // box and the selected cue's trigger, and the cue must not start.
                pad.SetPadKeySendTo(padPlay, SendMode.PadID);
                Push(pads[5]);
                Assert.Equal("5", padPlay.Text);
                Assert.Equal(5, item.StartTrigger.PadID);
                Assert.Equal(NAudio.Wave.PlaybackState.Stopped, item.WavePlayer.PlaybackState);
                pad.ClearPadKeySendToTextBox();

                DataGridView grid = Ui.Field<DataGridView>(form, "dgvQueSheet");
                // Mouse down on row 0, a drop on pad 6, then mouse up replay a row drag, which
                // moves the ID to 6 in both places.
                Ui.Call(form, "dgvQueSheet_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.Call(pads[6], "OnDragDrop", new DragEventArgs(new DataObject(0), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Ui.Call(form, "dgvQueSheet_CellMouseUp", grid, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal(6, item.StartTrigger.PadID);
                Assert.Equal("6", padPlay.Text);

                Ui.Field<Button>(form, "cmdExec").PerformClick();
                Push(pads[6]);
            });
            // A second push on the same pad 6 must then stop the playing cue.
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
            Ui.Run(() => Push(pads[6]));
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Stopped));

            Ui.Run(() =>
            {
                frmVirtualPad pad = Ui.Field<frmVirtualPad>(form, "m_wndVirtualPad");
                // With chkNanoPad checked, pad 8 reports note 36; the cue's pad ID is still 6, so
                // playback can start only by the note match.
                Ui.Field<CheckBox>(pad, "chkNanoPad").Checked = true;
                Assert.Equal(36, pads[8].NanoPadModeNoteNo);
                item.StartTrigger.NoteNo = 36;
                Push(pads[8]);
            });
            Assert.True(Ui.WaitFor(() => item.PlayStatus == Status.Playing));
        }

        [Fact]
        public void KeyboardWindowListsTheCuesOfAClickedKey()
        {
            frmMain form = Ui.OpenMainWindow();
            Ui.Run(() =>
            {
                QueItem item = Ui.AddCue(form, "keyboard.wav", 1);
                Ui.Field<TextBox>(form, "txtKeyPlay").Text = "F5";
                Message message = new Message();
                form.MainFormProcessCmdKey(ref message, Keys.Control | Keys.K);
                frmKeyboard keyboard = Ui.Field<frmKeyboard>(form, "m_wndKeyboard");
                NoteKeyboard map = Ui.Field<NoteKeyboard>(keyboard, "noteKeyboard");
                // The middle of the area that the map reports as F5.
                Rectangle area = Rectangle.Empty;
                // Samples every second pixel and unions the hits for F5. For example, hits at
                // (10,20) and (14,24) give a rectangle from (10,20) with width 5 and height 5.
                for (int y = 0; y < map.Height; y += 2)
                {
                    for (int x = 0; x < map.Width; x += 2)
                    {
                        if (map.GetKeyCodeFromMousePos(new Point(x, y)) == Keys.F5)
                        {
                            area = area.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(area, new Rectangle(x, y, 1, 1));
                        }
                    }
                }
                Assert.False(area.IsEmpty);
                // The centre of that box, for example (12,22), keeps the click away from the key's
                // edges.
                Point point = new Point(area.X + area.Width / 2, area.Y + area.Height / 2);
                Ui.Call(keyboard, "noteKeyboard_MouseClick", map, new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
                Assert.Contains("QueNo: 1 / Trigger: SS", Ui.Field<Label>(keyboard, "lblQueInfo").Text);

                // The key is drawn in the active red.
                using (Bitmap bitmap = new Bitmap(map.Width, map.Height))
                {
                    map.DrawToBitmap(bitmap, new Rectangle(Point.Empty, map.Size));
                    bool bRed = false;
                    for (int y = area.Top; y < area.Bottom; y++)
                    {
                        for (int x = area.Left; x < area.Right; x++)
                        {
                            // One pixel in the active red anywhere in the key's box is enough,
                            // since the outline and label may cover part of the key.
                            bRed |= bitmap.GetPixel(x, y).ToArgb() == Color.FromArgb(200, 32, 32).ToArgb();
                        }
                    }
                    Assert.True(bRed);
                }
            });
        }
    }
}
