/*
 * Draws a 1024x405 picture of a Japanese-layout keyboard into a back buffer and paints it
 * stretched over the control, and maps mouse positions back to key codes. DrawKeyboardToBackBuffer
 * runs on every paint and on resize. It calls DrawKey for each key in six rows and then
 * DrawEnterKey. DrawKey gets the key's top-left corner from GetKeyDrawPoint and its label from
 * GetKeyString. It colours the key from KeyboardHook.IsEnableKey and from the items
 * QueSheetManager returns for that key, and writes their trigger codes and QueNo values under the
 * label. GetKeyCodeFromMousePos repeats a smaller set of the same pixel boundaries, scaled back
 * from control size to buffer size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
	/// <summary>
	/// A user control that owns one BackBuffer for its whole life; every pixel offset in the class
	/// is in that buffer's 1024x405 space, not in control pixels.
	/// </summary>
	public class NoteKeyboard : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Font family for key labels in DrawText and for the trigger and QueNo lines in DrawKey.
		/// </summary>
		private const string FONT_NAME = "Meiryo UI";
		/// <summary>
		/// Point sizes: KEY_FONT_SIZE for the label on each key, INFO_FONT_SIZE for the two info
		/// lines drawn under it.
		/// </summary>
		private const int KEY_FONT_SIZE = 10;
		private const int INFO_FONT_SIZE = 9;

		/// <summary>
		/// Both margins are passed to GetRoundRect as the corner radius. MARGIN is also the left
		/// inset of a key's label rectangle in DrawText.
		/// </summary>
		private const int MARGIN_FUNCTION = 2;
		private const int MARGIN = 2;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Function-row keys (Esc, F1 to F12) are 59x36. With the 2px gap each one steps 61px, so
		/// F12 starts at x 748.
		/// </summary>
		private Size KEY_SIZE_FUNCTION = new Size(59, 36);
		/// <summary>
		/// Key size for rows 2 to 6. The row pitch is 64 + 2 = 66px, which gives the row tops 58,
		/// 124, 190, 256 and 322.
		/// </summary>
		private Size KEY_SIZE = new Size(64, 64);
		/// <summary>
		/// Wide keys at the left end of rows 3, 4 and 5. The first ordinary key of each row starts
		/// at 16 + width + 2: Q at 126, A at 142 and Z at 154.
		/// </summary>
		private int TAB_KEY_WIDTH = 108;
		private int CAPS_KEY_WIDTH = 124;
		private int L_SHIFT_KEY_WIDTH = 136;
		/// <summary>
		/// UP_KEY_WIDTH is used for both Up and Down. IME_KEY_WIDTH is used for the two conversion
		/// keys and Apps. SPACE_KEY_WIDTH is 226, so Space spans x 338 to 564.
		/// </summary>
		private int UP_KEY_WIDTH = 60;
		private int IME_KEY_WIDTH = 56;
		private int SPACE_KEY_WIDTH = 226;

		/// <summary>
		/// Key face colours. ACTIVE is used when QueSheetManager has items for the key, FACE when
		/// the key is enabled but has none, and DISABLE when KeyboardHook.IsEnableKey is false and
		/// for the Enter key.
		/// </summary>
		private Color COLOR_BUTTON_ACTIVE = Color.FromArgb(200, 32, 32);
		private Color COLOR_BUTTON_FACE = Color.FromArgb(32, 32, 32);
		private Color COLOR_DISABLE_BUTTON_FACE = Color.DimGray;
		private Color COLOR_BUTTON_EDGE = Color.Gray;

		/// <summary>
		/// Fixed drawing space for every layout number here. The rightmost keys end at x 1006 and
		/// the bottom row ends at y 386, so both fit inside it.
		/// </summary>
		private Size BACK_BUFFER_SIZE = new Size(1024, 405);
		private BackBuffer m_DrawBuffer;

		/// <summary>
		/// Physical rows from top to bottom. GetKeyDrawPoint uses the row only to choose the y
		/// coordinate. DrawKey uses it to choose the key size and the corner radius.
		/// </summary>
		protected enum KeyboardLine
		{
			Line1,
			Line2,
			Line3,
			Line4,
			Line5,
			Line6,
		}

		public NoteKeyboard()
		{
			InitializeComponent();
			 
			// Sets user painting with double buffering so OnPaint owns all drawing of the control.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			
			// The buffer must exist before the first paint or resize, because both OnPaint and the
			// Resize handler that InitializeComponent attaches draw into it straight away.
			this.m_DrawBuffer = new BackBuffer(this, this.BACK_BUFFER_SIZE);
		}

		/// <summary>
		/// The back buffer is released by Dispose(bool) below, or here when the control is never
		/// disposed.
		/// </summary>
		~NoteKeyboard()
		{
			// Component.Dispose suppresses finalization after Dispose(true), so this path runs
			// only when the control was never disposed.
			this.m_DrawBuffer.Dispose();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// Repaints the whole layout on every paint, so changes in key enablement or cue items
			// show up at the next Invalidate without any other refresh call.
			this.DrawKeyboardToBackBuffer();
			// The buffer is always drawn at its fixed size and then handed to RefreshStretch with
			// the paint Graphics, so the control can be any size.
			this.m_DrawBuffer.RefreshStretch(pe.Graphics);
		}

		private void FullKeyboard_Resize(object sender, System.EventArgs e)
		{
			// Redraws the buffer and then invalidates. The resulting OnPaint draws the layout
			// again, so a resize renders the keyboard twice.
			this.DrawKeyboardToBackBuffer();
			this.Invalidate();
		}

		/// <summary>
		/// Builds a rounded outline clockwise from the top-left corner. Every corner arc has a
		/// diameter of 2*radius, so it meets the straight edges that start radius in from it.
		/// </summary>
		public System.Drawing.Drawing2D.GraphicsPath GetRoundRect(Rectangle rect, int radius)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.StartFigure();
			// Example with rect (16,20,59,36) and radius 2: the top-left arc fills the 4x4 box at
			// (16,20), and the top edge runs from x 18 to 73. rect.Right is Left + Width, so the
			// outline reaches x 75, one past the last pixel column of the rectangle.
			path.AddArc(rect.Left, rect.Top, radius * 2, radius * 2, 180, 90);
			path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);

			path.AddArc(rect.Right - radius * 2, rect.Top, radius * 2, radius * 2, 270, 90);
			path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);

			path.AddArc(rect.Right - radius * 2, rect.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
			path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);

			path.AddArc(rect.Left, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
			path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);

			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Each call first floods the whole buffer, so keys that a later call no longer draws, or
		/// draws smaller, leave no trace behind.
		/// </summary>
		protected void DrawKeyboardToBackBuffer()
		{
			// バックバッファのクリア
			this.m_DrawBuffer.Graphics.FillRectangle(SystemBrushes.ControlDarkDark,
				new Rectangle(0, 0, BACK_BUFFER_SIZE.Width, BACK_BUFFER_SIZE.Height));

			// ファンクションキー、Escキー削除キー
			DrawKey(m_DrawBuffer.Graphics, Keys.Escape, KeyboardLine.Line1);
			// Order within a row does not matter: each key's position comes from GetKeyDrawPoint,
			// not from the previous key.
			DrawKey(m_DrawBuffer.Graphics, Keys.F1, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F2, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F3, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F4, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F5, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F6, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F7, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F8, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F9, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F10, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F11, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.F12, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.Pause, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.Insert, KeyboardLine.Line1);
			DrawKey(m_DrawBuffer.Graphics, Keys.Delete, KeyboardLine.Line1);

			// HanjaMode at x 16 is the leftmost key of the number row. The rest of the row is
			// shifted by line12_offset 1, so D1 starts at x 83 and Back ends at x 1005.
			DrawKey(m_DrawBuffer.Graphics, Keys.HanjaMode, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D1, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D2, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D3, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D4, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D5, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D6, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D7, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D8, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D9, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.D0, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemMinus, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemQuotes, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemPipe, KeyboardLine.Line2);
			DrawKey(m_DrawBuffer.Graphics, Keys.Back, KeyboardLine.Line2);

			DrawKey(m_DrawBuffer.Graphics, Keys.Tab, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.Q, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.W, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.E, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.R, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.T, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.Y, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.U, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.I, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.O, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.P, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.Oemtilde, KeyboardLine.Line3);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemOpenBrackets, KeyboardLine.Line3);

			DrawKey(m_DrawBuffer.Graphics, Keys.Capital, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.A, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.S, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.D, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.F, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.G, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.H, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.J, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.K, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.L, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.Oemplus, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemSemicolon, KeyboardLine.Line4);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemCloseBrackets, KeyboardLine.Line4);

			// Row 5 holds 14 keys. Up (60px wide) sits at x 880 and RShiftKey at x 942, so
			// RShiftKey's right edge at 1006 lines up with Enter's right edge.
			DrawKey(m_DrawBuffer.Graphics, Keys.LShiftKey, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.Z, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.X, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.C, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.V, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.B, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.N, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.M, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.Oemcomma, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemPeriod, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemQuestion, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.OemBackslash, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.Up, KeyboardLine.Line5);
			DrawKey(m_DrawBuffer.Graphics, Keys.RShiftKey, KeyboardLine.Line5);

			// Row 6 mixes 64px keys, 56px IME and Apps keys, and the 226px Space bar. Left, Down
			// and Right end the row at x 814, 880 and 942.
			DrawKey(m_DrawBuffer.Graphics, Keys.ProcessKey, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.LControlKey, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.LWin, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Alt, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.IMENonconvert, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Space, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.IMEConvert, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.KanaMode, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Apps, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.RControlKey, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Left, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Down, KeyboardLine.Line6);
			DrawKey(m_DrawBuffer.Graphics, Keys.Right, KeyboardLine.Line6);

			// Enter spans rows 3 and 4 and is not a Keys entry passed to DrawKey. It is filled
			// last so its face covers the gap between the two rows.
			DrawEnterKey(m_DrawBuffer.Graphics);
		}

		protected void DrawEnterKey(Graphics g)
		{
			// Enter's upper part runs from x 918 (126 + 66*12) to 1006 with width 88. The lower
			// part starts at x 934 (142 + 66*12), just right of OemCloseBrackets, which ends at
			// 932.
			int width = 88;
			int left = 16 + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 12;		
			int left_under = 16 + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 12;
			
			// top is 124, the top of row 3. under is 188, where the upper part stops and the
			// narrower lower part begins.
			int top = 58 + KEY_SIZE.Height + 2;
			int under = 58 + KEY_SIZE.Height * 2 + 2;
			
			int radius = 4;

			var path = new System.Drawing.Drawing2D.GraphicsPath();
			path.StartFigure();
			path.AddArc(left, top, radius * 2, radius * 2, 180, 90);
			path.AddLine(left + radius, top, left + width - radius, top);

			int right = left + width;
			path.AddArc(right - radius * 2, top, radius * 2, radius * 2, 270, 90);
			path.AddLine(right, top + radius, right, top + ((KEY_SIZE.Height + 2) * 2) - radius);
			// Enter's bottom edge at y 254 equals the bottom of row 4 (190 + 64), so both rows end
			// flush.
			int right_under = 58 + ((KEY_SIZE.Height + 2) * 2) + KEY_SIZE.Height;
			path.AddArc(right - radius * 2, right_under - radius*2, radius * 2, radius * 2, 0, 90);
			path.AddLine(right - radius, right_under,  left_under + radius, right_under);
			path.AddArc(left_under, right_under - radius * 2, radius * 2, radius * 2, 90, 90);
			// Goes down the left side of the lower part from y 250 to 188, then goes left at y 188
			// to the upper part's left edge at x 918, giving the L shape.
			path.AddLine(left_under, right_under - radius, left_under, under);
			path.AddLine(left_under, under,  left, under);
			// Rounds the upper part's bottom-left corner; CloseFigure then joins it back up to the
			// top-left arc at y 128. Only the face is filled: Enter gets no label and no cue text.
			path.AddArc(left, under - radius * 2, radius * 2, radius * 2, 90, 90);
			path.CloseFigure();

			// The Enter key always uses the disabled colour, whatever KeyboardHook or
			// QueSheetManager report.
			var b = new System.Drawing.SolidBrush(this.COLOR_DISABLE_BUTTON_FACE);
			g.FillPath(b, path);
			b.Dispose();
			path.Dispose();
		}

		protected void DrawKey(Graphics g, Keys key, KeyboardLine line)
		{
			// Both strings stay empty for a disabled key or for one without cue items, and drawing
			// an empty string below shows nothing.
			string trigger_text = "";
			string que_no_text = "";

			// 描画に必要なものを確認して
			Point pos = GetKeyDrawPoint(key, line);

			// 押せるキーかどうかの処理
			System.Drawing.SolidBrush b;
			// Only enabled keys query QueSheetManager. A disabled key is greyed and shows no
			// trigger codes, even if cue items exist for it.
			if (KeyboardHook.IsEnableKey(key))
			{
				var que_items = QueSheetManager.GetInstance().GetItemsFromKey(key);
				// A null result and an empty list are handled the same way: the key is enabled but
				// inactive.
				if (que_items == null || que_items.Count == 0)
				{
					b = new SolidBrush(COLOR_BUTTON_FACE);
				}
				else
				{
					b = new SolidBrush(COLOR_BUTTON_ACTIVE);
					// Items are read in list order, so the trigger codes and the numbers appear in
					// the order the manager returns them. An item whose key matches twice is
					// listed twice.
					for (int i = 0; i < que_items.Count; i++)
					{
						// One item can report several triggers for the same key. Each one adds its
						// own code, and trigger types not listed below add nothing.
						var triggers = que_items[i].GetTriggerTypeFromKey(key);

						foreach (var entry in triggers)
						{
							// Example: an item with QueNo 3 and Start, followed by an item with
							// QueNo 5 and FadeIn plus FadeOut, gives trigger_text "SS FI FO " and,
							// after trimming, que_no_text "No: 3,5".
							switch(entry)
							{
								case TriggerType.Start:
									trigger_text += "SS ";
									break;
								case TriggerType.Pause:
									trigger_text += "PS ";
									break;
								case TriggerType.FadeIn:
									trigger_text += "FI ";
									break;
								case TriggerType.FadeOut:
									trigger_text += "FO ";
									break;
								default:
									break;
							}
						}

						// Each QueNo is followed by a comma, and the block below cuts off the
						// final one.
						que_no_text += que_items[i].QueNo + ",";
					}

					// Drops the trailing comma.
					if (0 < que_no_text.Length)
					{
						que_no_text = $"No: {que_no_text.Substring(0, que_no_text.Length - 1)}";
					}
				}
			}
			else
			{
				b = new SolidBrush(COLOR_DISABLE_BUTTON_FACE);
			}

			// 描画
			{
				// Size is a struct, so assigning KEY_SIZE or KEY_SIZE_FUNCTION copies it. Changing
				// size.Width below changes only this key, never the shared field.
				Size size;
				Rectangle rect;
				if (line == KeyboardLine.Line1)
				{
					// ファンクションキー、Esc、削除キー
					size = KEY_SIZE_FUNCTION;

					// Pause, Insert and Delete sit on the function row but are as wide as normal
					// keys (64) while keeping the 36px function height.
					switch (key)
					{
						case Keys.Pause:
						case Keys.Insert:
						case Keys.Delete:
							size.Width = KEY_SIZE.Width;
							break;
						default:
							break;
					}

					// Function-row keys use MARGIN_FUNCTION as the corner radius; the other rows
					// use MARGIN.
					rect = new Rectangle(pos, size);
					using (var path = this.GetRoundRect(rect, MARGIN_FUNCTION))
						g.FillPath(b, path);
					DrawText(g, rect, GetKeyString(key), StringAlignment.Center);
				}
				else
				{
					if (line == KeyboardLine.Line2)
					{
						size = KEY_SIZE;
					}
					else if (line == KeyboardLine.Line3)
					{
						size = KEY_SIZE;
						if (key == Keys.Tab)
						{
							size.Width = TAB_KEY_WIDTH;
						}
					}
					else if (line == KeyboardLine.Line4)
					{
						size = KEY_SIZE;
						if (key == Keys.Capital)
						{
							size.Width = CAPS_KEY_WIDTH;
						}
					}
					else if (line == KeyboardLine.Line5)
					{
						size = KEY_SIZE;
						if (key == Keys.LShiftKey)
						{
							size.Width = L_SHIFT_KEY_WIDTH;
						}
						else if (key == Keys.Up)
						{
							size.Width = UP_KEY_WIDTH;
						}
					}
					else
					{
						// Any row value not matched above is laid out as row 6. Down gets the Up
						// key's width, and Space gets its 226px width.
						size = KEY_SIZE;
						if (key == Keys.IMENonconvert ||
							 key == Keys.IMEConvert ||
							 key == Keys.Apps)
						{
							size.Width = IME_KEY_WIDTH;
						}

						// This is a separate if from the IME check above; the two sets of keys
						// never overlap, so neither overrides the other.
						if (key == Keys.Down)
						{
							size.Width = UP_KEY_WIDTH;
						}
						else if (key == Keys.Space)
						{
							size.Width = SPACE_KEY_WIDTH;
						}
					}


					rect = new Rectangle(pos, size);
					using (var path = this.GetRoundRect(rect, MARGIN))
						g.FillPath(b, path);
					DrawText(g, rect, GetKeyString(key), StringAlignment.Center);
				}


				// The info lines use the same rectangle as the key face, moved down. The label
				// takes the top 15px, trigger codes start 12px down and cue numbers start 24px
				// down, all centred and unwrapped.
				var info_font = new Font(FONT_NAME, INFO_FONT_SIZE, FontStyle.Bold, GraphicsUnit.Point);
				var str_fmt = new StringFormat();
				str_fmt.Alignment = StringAlignment.Center;
				str_fmt.LineAlignment = StringAlignment.Near;
				str_fmt.FormatFlags = StringFormatFlags.NoWrap;
				// Offset moves the local rect copy in place, so the second call adds another 12px
				// to the first, not to the key's original top.
				rect.Offset(0, 12);
				g.DrawString(trigger_text, info_font, Brushes.Yellow, rect, str_fmt);
				rect.Offset(0, 12);
				g.DrawString(que_no_text, info_font, Brushes.White, rect, str_fmt);

				// The face brush is created in every branch above and is released here, after the
				// fill and text have used it.
				b.Dispose();
				str_fmt.Dispose();
				info_font.Dispose();
			}
		}

		private void DrawText(Graphics g, Rectangle rect, string keystr, StringAlignment alignment)
		{
			Font font = new Font(FONT_NAME, KEY_FONT_SIZE, FontStyle.Bold, GraphicsUnit.Point);

			// The left edge moves right by MARGIN and the width shrinks by MARGIN, so only the
			// left side is inset and the right edge stays where it was.
			Rectangle text_rect = new Rectangle(rect.Left + MARGIN, rect.Top, rect.Width - MARGIN, rect.Height);

			StringFormat str_fmt = new StringFormat();
			str_fmt.Alignment = StringAlignment.Center;
			// Callers pass Center, so the label is centred both ways inside the 15px band at the
			// top of the key, not in the middle of the key.
			str_fmt.LineAlignment = alignment;
			str_fmt.FormatFlags = StringFormatFlags.NoWrap;
			Rectangle rect_2 = text_rect;
			// Only a 15px-high band is used, which leaves the space below free for the trigger and
			// cue-number lines DrawKey adds.
			rect_2.Height = 15;
			g.DrawString(keystr, font, Brushes.White, rect_2, str_fmt);

			str_fmt.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// キーボードの描画を行うkey indexを、描画用の文字列に変換する処理
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string GetKeyString(Keys key)
		{
			// Gives the label shown on the key. Some labels differ from the enum name: OemQuotes
			// shows "^", Oemtilde shows "@" and OemSemicolon shows "*".
			switch (key)
			{
				case Keys.Escape:
					return "ESC";
				case Keys.HanjaMode:	// 半角/全角キー
					return "半/全";

				case Keys.D1:
					return "1";
				case Keys.D2:
					return "2";
				case Keys.D3:
					return "3";
				case Keys.D4:
					return "4";
				case Keys.D5:
					return "5";
				case Keys.D6:
					return "6";
				case Keys.D7:
					return "7";
				case Keys.D8:
					return "8";
				case Keys.D9:
					return "9";
				case Keys.D0:
					return "0";
				case Keys.OemMinus:
					return "-";
				case Keys.OemQuotes:
					return "^";
				case Keys.OemPipe:
					return "\\"; // 円に見える

				case Keys.Tab:
					return "Tab";

				case Keys.Oemtilde:
					return "@";
				case Keys.OemOpenBrackets:
					return "[";

				case Keys.Capital:
					return "Caps";

				case Keys.Oemplus:
					return "+";
				case Keys.OemSemicolon:
					return "*";
				case Keys.OemCloseBrackets:
					return "]";

				case Keys.LShiftKey:
					return "↑Shift";
				case Keys.Up:
					return "↑";
				case Keys.RShiftKey:
					return "Shift";

				case Keys.LControlKey:
					return "Ctrl";
				case Keys.LWin:
					return "Win";
				case Keys.IMENonconvert:	// 無変換キー

					return "無変換";
				case Keys.Space:
					// A single space, so the Space bar shows no visible label.
					return " ";
				case Keys.IMEConvert:	// 変換キー
					return "変換";
				case Keys.KanaMode:	// ひらがなキー
					return "ひらがな";
				case Keys.Apps:		// 右Altと左に囲まれているところ
					return "Menu";
				// Left and right Control both give "Ctrl". A label alone therefore does not tell
				// the two keys apart.
				case Keys.RControlKey:
					return "Ctrl";

				case Keys.Left:	// ←キー
					return "←";
				case Keys.Down:
					return "↓";
				case Keys.Right:
					return "→";

				case Keys.ProcessKey:
					return "Fn";
				case Keys.Alt:
					return "Alt";
				case Keys.Oemcomma:
					return ",";
				case Keys.OemPeriod:
					return ".";
				case Keys.OemQuestion:
					return "?";
				case Keys.OemBackslash:
					return "_";
				default:
					break;
			}

			// Keys without a case show their enum name, for example "F1", "Q", "Pause", "Insert",
			// "Delete" and "Back".
			return key.ToString();
		}

		/// <summary>
		/// キー番号やインデックスをパラメータに描画座標を取得する
		/// </summary>
		/// <param name="key"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		private Point GetKeyDrawPoint(Keys key, KeyboardLine line)
		{
			// Every row starts at x 16. base_y stays at 20 for row 1 and for any value not matched
			// below.
			int base_x = 16;
			int base_y = 20;
			// Only row 2 sets this to 1. Every other row keeps 0, even though many of their cases
			// add it.
			int line12_offset = 0;

			if ( line == KeyboardLine.Line1)
			{
				base_y = 20;
				line12_offset = 0;
			}
			else if (line == KeyboardLine.Line2)
			{
				base_y = 58;
				line12_offset = 1;
			}
			else if (line == KeyboardLine.Line3)
			{
				// Row tops follow 58 + 66*n: row 3 at 124, row 4 at 190, row 5 at 256, row 6 at
				// 322.
				base_y = 58 + KEY_SIZE.Height + 2;
			}
			else if (line == KeyboardLine.Line4)
			{
				base_y = 58 + (KEY_SIZE.Height + 2) * 2;
			}
			else if (line == KeyboardLine.Line5)
			{
				base_y = 58 + (KEY_SIZE.Height + 2) * 3;
			}
			else if (line == KeyboardLine.Line6)
			{
				base_y = 58 + (KEY_SIZE.Height + 2) * 4;
			}

			// The x value depends only on the key; the row picks only y. A key passed with the
			// wrong row keeps its own x but lands at that row's height.
			switch (key)
			{
				case Keys.Escape:
					return new Point(base_x, base_y);
				case Keys.F1:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2), base_y);
				case Keys.F2:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 2, base_y);
				case Keys.F3:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 3, base_y);
				case Keys.F4:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 4, base_y);
				case Keys.F5:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 5, base_y);
				case Keys.F6:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 6, base_y);
				case Keys.F7:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 7, base_y);
				case Keys.F8:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 8, base_y);
				case Keys.F9:
					// F9 to F12 add line12_offset, which is always 0 on Line1, so they line up
					// with F1 to F8. F12 lands at x 748 (16 + 61*12).
					return new Point(base_x + line12_offset + (KEY_SIZE_FUNCTION.Width + 2) * 9, base_y);
				case Keys.F10:
					return new Point(base_x + line12_offset + (KEY_SIZE_FUNCTION.Width + 2) * 10, base_y);
				case Keys.F11:
					return new Point(base_x + line12_offset + (KEY_SIZE_FUNCTION.Width + 2) * 11, base_y);
				case Keys.F12:
					return new Point(base_x + line12_offset + (KEY_SIZE_FUNCTION.Width + 2) * 12, base_y);
				case Keys.Pause:
					{
						// Pause comes right after F12's 61px slot, at 16 + 61*13 = 809, and is
						// 64px wide.
						return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 13, base_y);
					}
					
				case Keys.Insert:
					// Insert and Delete step by the normal 66px pitch after Pause: Insert at 875
					// and Delete at 941, ending at 1005.
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 13 + (KEY_SIZE.Width + 2), base_y);
				case Keys.Delete:
					return new Point(base_x + (KEY_SIZE_FUNCTION.Width + 2) * 13 + (KEY_SIZE.Width + 2) * 2, base_y);


					//line 2 ----------------------
				case Keys.HanjaMode:
					return new Point(base_x, base_y);
				case Keys.D1:
					// Example for row 2: D1 is at 16 + 1 + 66 = 83 and D0 at 16 + 1 + 660 = 677.
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2), base_y);
				case Keys.D2:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 2, base_y);
				case Keys.D3:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 3, base_y);
				case Keys.D4:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 4, base_y);
				case Keys.D5:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 5, base_y);
				case Keys.D6:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 6, base_y);
				case Keys.D7:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 7, base_y);
				case Keys.D8:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 8, base_y);
				case Keys.D9:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 9, base_y);
				case Keys.D0:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 10, base_y);
				case Keys.OemMinus:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 11, base_y);
				case Keys.OemQuotes:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 12, base_y);
				case Keys.OemPipe:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 13, base_y);
				case Keys.Back:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 14, base_y);

				case Keys.Tab:
					return new Point(base_x, base_y);
				case Keys.Q:
					// Row 3 keys start after Tab: Q at 126, and each next key adds 66, so
					// OemOpenBrackets is at 852.
					return new Point(base_x + TAB_KEY_WIDTH + 2, base_y);
				case Keys.W:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2), base_y);
				case Keys.E:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2, base_y);
				case Keys.R:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3, base_y);
				case Keys.T:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4, base_y);
				case Keys.Y:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5, base_y);
				case Keys.U:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6, base_y);
				case Keys.I:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7, base_y);
				case Keys.O:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 8, base_y);
				case Keys.P:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 9, base_y);
				case Keys.Oemtilde:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 10, base_y);
				case Keys.OemOpenBrackets:
					return new Point(base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 11, base_y);

				case Keys.Capital:
					return new Point(base_x, base_y);
				case Keys.A:
					// Row 4 starts after Caps: A at 142, and L at 142 + 528 = 670.
					return new Point(base_x + CAPS_KEY_WIDTH + 2, base_y);
				case Keys.S:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 1, base_y);
				case Keys.D:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2, base_y);
				case Keys.F:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3, base_y);
				case Keys.G:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4, base_y);
				case Keys.H:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5, base_y);
				case Keys.J:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6, base_y);
				case Keys.K:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7, base_y);
				case Keys.L:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 8, base_y);
				case Keys.Oemplus:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 9, base_y);
				case Keys.OemSemicolon:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 10, base_y);
				case Keys.OemCloseBrackets:
					return new Point(base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 11, base_y);

				case Keys.LShiftKey:
					return new Point(base_x, base_y);
				case Keys.Z:
					// Row 5 starts after left Shift: Z at 154, and OemBackslash at 154 + 660 =
					// 814.
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2, base_y);
				case Keys.X:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 1, base_y);
				case Keys.C:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2, base_y);
				case Keys.V:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3, base_y);
				case Keys.B:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4, base_y);
				case Keys.N:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5, base_y);
				case Keys.M:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6, base_y);
				case Keys.Oemcomma:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7, base_y);
				case Keys.OemPeriod:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 8, base_y);
				case Keys.OemQuestion:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 9, base_y);
				case Keys.OemBackslash:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 10, base_y);
				case Keys.Up:
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 11, base_y);
				case Keys.RShiftKey:
					// Right Shift comes after the 60px Up key instead of a 64px key: 880 + 60 + 2
					// = 942.
					return new Point(base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 11 + UP_KEY_WIDTH + 2, base_y);

				case Keys.ProcessKey:
					return new Point(base_x, base_y);
				case Keys.LControlKey:
					// On row 6, line12_offset is 0, so LControlKey is at 82, LWin at 148 and Alt
					// at 214.
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 1, base_y);
				case Keys.LWin:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 2, base_y);
				case Keys.Alt:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 3, base_y);
				case Keys.IMENonconvert:	// 無変換キー
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 4, base_y);
				case Keys.Space:
					// Space starts at x 338 (16 + 66*4 + 56 + 2) and is 226px wide. That puts the
					// Convert key at x 566.
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 4 + IME_KEY_WIDTH + 2, base_y);
				case Keys.IMEConvert:	// 変換キー
					// Convert comes after Space: 338 + 226 + 2 = 566. KanaMode then follows
					// Convert's 56px width at 624, and Apps follows at 690.
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 4 + IME_KEY_WIDTH + 2 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.KanaMode:	// ひらがなキー
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 4 + (IME_KEY_WIDTH + 2) * 2 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.Apps:		// 右Altと左に囲まれているところ
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 5 + (IME_KEY_WIDTH + 2) * 2 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.RControlKey:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 5 + (IME_KEY_WIDTH + 2) * 3 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.Left:	// ←キー
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 6 + (IME_KEY_WIDTH + 2) * 3 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.Down:
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 7 + (IME_KEY_WIDTH + 2) * 3 + SPACE_KEY_WIDTH + 2, base_y);
				case Keys.Right:
					// Right comes after the 60px Down key: 880 + 60 + 2 = 942, ending at 1006.
					return new Point(base_x + line12_offset + (KEY_SIZE.Width + 2) * 7 + (IME_KEY_WIDTH + 2) * 3 + SPACE_KEY_WIDTH + 2 + UP_KEY_WIDTH + 2, base_y);

				default:
					// Keys with no case get (1024, 768), outside the 1024x405 buffer, so DrawKey
					// paints them where they cannot be seen.
					return new Point(1024, 768);
			}
		}

		/// <summary>
		/// マウスの座標からキーを
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		public Keys GetKeyCodeFromMousePos(Point pos)
		{
			// The keyboard is drawn stretched from the back buffer, so the position is scaled
			// back into the buffer's layout first.
			pos = new Point(pos.X * this.BACK_BUFFER_SIZE.Width / this.Width, pos.Y * this.BACK_BUFFER_SIZE.Height / this.Height);

			// Uses the same origin as GetKeyDrawPoint, but only some keys are recognised. Every
			// other position returns Escape.
			int base_x = 16;
			int base_y = 20;

			// インデックス取得
			if (pos.Y < base_y)
			{
				// Escape is returned both for a hit on Esc and for any position that matches no
				// listed key, so callers cannot tell these apart from the result alone.
				return Keys.Escape;
			}

			if (pos.X < base_x)
			{
				return Keys.Escape;
			}

			// Unlike in GetKeyDrawPoint, this 1 applies to every row that adds it here, including
			// row 6.
			int line12_offset = 1;
			// The function row band is y 20 to 55. The 2px gap above row 2 (y 56 to 57) falls into
			// the number-row test below.
			if (pos.Y < base_y + KEY_SIZE_FUNCTION.Height)
			{
				// Each boundary is the start of the next key, so the 2px gap after a key counts as
				// part of that key. Example: x 100 is below 77 + 61 = 138, so it gives F1.
				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2))
				{
					return Keys.Escape;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 2)
				{
					return Keys.F1;
				}
				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 3)
				{
					return Keys.F2;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 4)
				{
					return Keys.F3;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 5)
				{
					return Keys.F4;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 6)
				{
					return Keys.F5;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 7)
				{
					return Keys.F6;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 8)
				{
					return Keys.F7;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 9)
				{
					return Keys.F8;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 10)
				{
					return Keys.F9;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 11)
				{
					return Keys.F10;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 12)
				{
					return Keys.F11;
				}

				if (pos.X < base_x + (KEY_SIZE_FUNCTION.Width + 2) * 13)
				{
					// F12 covers x up to 808. Pause, Insert and Delete further right are not
					// matched and fall through to Escape.
					return Keys.F12;
				}
			}
			else if (pos.Y < 58 + KEY_SIZE.Height)
			{
				// The number row covers y up to 121. Its first test, x below 83, is where
				// HanjaMode is drawn, and it gives Escape.
				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2))
				{
					return Keys.Escape;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 2)
				{
					return Keys.D1;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 3)
				{
					return Keys.D2;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 4)
				{
					return Keys.D3;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 5)
				{
					return Keys.D4;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 6)
				{
					return Keys.D5;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 7)
				{
					return Keys.D6;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 8)
				{
					return Keys.D7;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 9)
				{
					return Keys.D8;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 10)
				{
					return Keys.D9;
				}

				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 11)
				{
					// D0 covers x up to 742. OemMinus, OemQuotes, OemPipe and Back are not
					// matched.
					return Keys.D0;
				}
			}
			else if (pos.Y < 58 + (KEY_SIZE.Height + 2) * 2)
			{
				// Row 3 covers y 122 to 189. The Tab area (x below 126) gives Escape.
				if (pos.X < base_x + TAB_KEY_WIDTH + 2)
				{
					return Keys.Escape;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2))
				{
					return Keys.Q;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2)
				{
					return Keys.W;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3)
				{
					return Keys.E;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4)
				{
					return Keys.R;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5)
				{
					return Keys.T;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6)
				{
					return Keys.Y;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7)
				{
					return Keys.U;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 8)
				{
					return Keys.I;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 9)
				{
					return Keys.O;
				}

				if (pos.X < base_x + TAB_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 10)
				{
					// P covers x up to 785. The keys to its right and the upper part of Enter fall
					// through to Escape.
					return Keys.P;
				}
			}
			else if (pos.Y < 58 + (KEY_SIZE.Height + 2) * 3)
			{
				// Row 4 covers y 190 to 255. x below 142 (the Caps area) gives Escape, and only A
				// to L are recognised.
				if (pos.X < base_x + CAPS_KEY_WIDTH + 2)
				{
					return Keys.Escape;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 1)
				{
					return Keys.A;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2)
				{
					return Keys.S;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3)
				{
					return Keys.D;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4)
				{
					return Keys.F;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5)
				{
					return Keys.G;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6)
				{
					return Keys.H;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7)
				{
					return Keys.J;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 8)
				{
					return Keys.K;
				}

				if (pos.X < base_x + CAPS_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 9)
				{
					return Keys.L;
				}
			}
			else if (pos.Y < 58 + (KEY_SIZE.Height + 2) * 4)
			{
				// Row 5 covers y 256 to 321. Only Z to M are recognised; the Shift keys,
				// punctuation and Up give Escape.
				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2)
				{
					return Keys.Escape;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 1)
				{
					return Keys.Z;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 2)
				{
					return Keys.X;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 3)
				{
					return Keys.C;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 4)
				{
					return Keys.V;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 5)
				{
					return Keys.B;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 6)
				{
					return Keys.N;
				}

				if (pos.X < base_x + L_SHIFT_KEY_WIDTH + 2 + (KEY_SIZE.Width + 2) * 7)
				{
					return Keys.M;
				}
			}
			else if (pos.Y < 58 + (KEY_SIZE.Height + 2) * 5)
			{
				// Row 6 covers y 322 to 387. Everything left of x 339 gives Escape.
				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 4 + IME_KEY_WIDTH + 2)
				{
					return Keys.Escape;
				}

				// Space is recognised for x 339 to 566. No other key of row 6 is matched.
				if (pos.X < base_x + line12_offset + (KEY_SIZE.Width + 2) * 4 + IME_KEY_WIDTH + 2 + SPACE_KEY_WIDTH + 2)
				{
					return Keys.Space;
				}
			}

			// Reached for positions past the last matched key of a row and below row 6. A zero
			// control width or height would already have thrown in the integer division at the
			// top.
			return Keys.Escape;
		}


		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless designer code creates it, so this check avoids
			// disposing a container that was never made.
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			if (disposing)
			{
				// The back buffer is released only on an explicit Dispose. When the control is
				// finalized instead, the finalizer above releases it.
				this.m_DrawBuffer.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FullKeyboard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(FONT_NAME, 9.75F);
			this.Name = "FullKeyboard";
			this.Resize += new System.EventHandler(this.FullKeyboard_Resize);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
