/*
 * Shows and edits a TimeSpan as minutes in one label and seconds with milliseconds ("ss.mmm") in
 * another, drawing each digit itself. The value lives in m_tsValue and is mirrored one character
 * per slot in m_chValue, whose indices match TsPos; slot 4 stands for the dot and is never filled.
 * Setting Value refreshes those characters and raises ValueChanged. A typed digit goes the other
 * way: it is written into m_chValue, then ConvertCharsToTimeSpan rebuilds the TimeSpan and assigns
 * it through Value. Label clicks choose the digit position and start entry mode, arrows and typed
 * digits move the position, Leave ends entry mode, and the paint handlers highlight the current
 * position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
	/// <summary>
	/// 時間を選択する為のユーザーコントロールを提供するクラスです。
	/// </summary>
	public class TimePicker : UserControl
	{
		/// <summary>
		/// 1バイト文字の幅をピクセルで表現します。
		/// </summary>
		private const int OneDigitCharWidth = 10;
		/// <summary>
		/// 小数点の幅をピクセルで表現します。
		/// </summary>
		private const int DotCharWidth      = 5;

		/// <summary>
		/// 各文字の開始位置を保持するテーブルです。
		/// </summary>
		private int[] m_nBorderPos;

		#region プロパティ

		/// <summary>
		/// 値の変更を許可しない場合はtrue、許可する場合はfalseを指定します。
		/// </summary>
		[Browsable(true)]
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set 
			{ 
				m_bReadOnly = value;
				// Invalidate(true) also repaints the child labels, whose Paint handlers pick the
				// background from m_bReadOnly.
				this.Invalidate(true);
			}
		}
		/// <summary>
		/// 現在の表示時間を取得または設定します。
		/// </summary>
		[Browsable(true)]
		public TimeSpan Value
		{
			get { return m_tsValue; }
			set 
			{
				m_tsValue = value;
				// ValueChanged is raised on every assignment, even when the value is unchanged, so
				// each accepted keystroke raises it once.
				if (ValueChanged != null)
				{
					ValueChanged(this, new EventArgs());
				}
				this.Invalidate(true);
				// Invalidate only queues a repaint, so refreshing the digit slots after it still
				// lets the next paint show the new value.
				ConvertTimeSpanToChars();
			}
		}

		/// <summary>
		/// 値の変更を許可しない場合はtrue、許可する場合はfalseを保持します。
		/// </summary>
		private bool m_bReadOnly;

		/// <summary>
		/// 現在の表示時間を保持します。
		/// </summary>
		private TimeSpan m_tsValue;
		#endregion

		#region イベント
		/// <summary>
		/// 値が変更された場合に発生します。
		/// </summary>
		public event       EventHandler     ValueChanged;
		#endregion

		/// <summary>
		/// 各文字を格納する配列です。
		/// </summary>
		private string[] m_chValue = new string[8];

		/// <summary>
		/// TimePickerクラスの新しいインスタンスを初期化します。
		/// </summary>
		public TimePicker()
		{
			InitializeComponent();

			m_bReadOnly = false;

			// Right edge in pixels of each glyph's hit zone inside lblSeconds: 11, 21, 26, 36, 46,
			// 56. Index 1 to 2 is the narrower dot slot.
			m_nBorderPos = new int[6];
			m_nBorderPos[0]		 =									 11;
			m_nBorderPos[1]		 =									 m_nBorderPos[0] + OneDigitCharWidth;
			m_nBorderPos[2]		 =									 m_nBorderPos[1] + DotCharWidth;
			m_nBorderPos[3]		 =									 m_nBorderPos[2] + OneDigitCharWidth;
			m_nBorderPos[4]		 =									 m_nBorderPos[3] + OneDigitCharWidth;
			m_nBorderPos[5]		 =									 m_nBorderPos[4] + OneDigitCharWidth;

			// Repaints the whole control whenever it is resized.
			SetStyle(ControlStyles.ResizeRedraw, true);

			// The labels exist only after InitializeComponent, so their Paint handlers are
			// attached here, after it; these handlers draw the digits from m_chValue.
			lblMinutes.Paint += new PaintEventHandler(OnLabelMinutesPaint);
			lblSeconds.Paint += new PaintEventHandler(OnLabelSecondsPaint);

			// Value を設定しなくても各文字を表示できるようにする
			ConvertTimeSpanToChars();
		}

		/// <summary>
		/// m_chValueにm_tsValueの値を格納します。
		/// </summary>
		private void ConvertTimeSpanToChars()
		{
			// ミニッツの変換
			m_chValue[0] = this.m_tsValue.Minutes.ToString("d2").Substring(0, 1);
			// Minutes is the 0–59 component, so hours and days are not shown, and "d2" yields two
			// characters; for example, 7 gives "07", split into "0" and "1"... that is, "0" and
			// "7".
			m_chValue[1] = this.m_tsValue.Minutes.ToString("d2").Substring(1, 1);

			// セコンズの変換
			m_chValue[2] = this.m_tsValue.Seconds.ToString("d2").Substring(0, 1);
			m_chValue[3] = this.m_tsValue.Seconds.ToString("d2").Substring(1, 1);

			// Dotはm_chValueに文字を格納しない。

			// ミリ秒はmmmまで表示する。
			m_chValue[5] = this.m_tsValue.Milliseconds.ToString("d3").Substring(0, 1);
			// "d3" pads to three places; for example, 45 ms gives "045", stored as "0", "4", "5"
			// in slots 5 to 7.
			m_chValue[6] = this.m_tsValue.Milliseconds.ToString("d3").Substring(1, 1);
			m_chValue[7] = this.m_tsValue.Milliseconds.ToString("d3").Substring(2, 1);

		}

		/// <summary>
		/// m_chValueの値をm_tsValueに変換します。
		/// </summary>
		private void ConvertCharsToTimeSpan()
		{
			// Concatenating the two digit strings gives "05" from "0" and "5"; the constructor
			// fills every digit slot, so parsing does not fail.
			int nMinutes = 0;
			// メソッドが失敗した場合はnMinutesにゼロが代入されます。
			if (int.TryParse(m_chValue[0] + m_chValue[1], out nMinutes) == false)
			{
				// On a parse failure the whole value is reset to zero rather than keeping the
				// other fields.
				this.Value = TimeSpan.Zero;
				return;
			}

			int nSeconds = 0;
			// メソッドが失敗した場合はnSecondsにゼロが代入されます。
			if (int.TryParse(m_chValue[2] + m_chValue[3], out nSeconds) == false)
			{
				this.Value = TimeSpan.Zero;
				return;
			}

			int nMilliseconds = 0;
			// メソッドが失敗した場合はnMillisecondsにゼロが代入されます。
			if (int.TryParse(m_chValue[5] + m_chValue[6] + m_chValue[7], out nMilliseconds) == false)
			{
				this.Value = TimeSpan.Zero;
				return;
			}

			// Example: slots "1","2","3","4",(dot),"5","6","7" give 12 min + 34 s + 567 ms. Only
			// these three fields are rebuilt, so any hours or days in the previous value are
			// dropped on the first edit. Assigning through Value raises ValueChanged and
			// re-derives m_chValue.
			this.Value = 	TimeSpan.FromMinutes(nMinutes) +
							TimeSpan.FromSeconds(nSeconds) +
							TimeSpan.FromMilliseconds(nMilliseconds);
		}

		/// <summary>
		/// 分を表示するラベルのPaintイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="pe">Paintイベントデータを保持するイベントです。</param>
		protected void OnLabelMinutesPaint(object sender, PaintEventArgs pe)
		{
			// The background shows the state: gray when disabled, the caption gradient when
			// read-only, and white when editable.
			if (this.Enabled)
			{
				if (m_bReadOnly)
				{
					pe.Graphics.FillRectangle(SystemBrushes.GradientActiveCaption, this.ClientRectangle);
				}
				else
				{
					pe.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
				}
			}
			else
			{
				pe.Graphics.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
			}

			// The pink highlight marks the digit that the next keypress will replace, and is drawn
			// only while entry mode is on.
			if (m_bInputing == true)
			{
				if (m_nInputingPos == TsPos.Minute_10)
				{
					// this.ClientRectangle is the whole control's area, not the label's; drawing
					// is clipped to the label, so the height simply covers it. The tens box starts
					// at x=3 and the units box at 11+2=13, each 10 px wide.
					Rectangle rect10m = new Rectangle(3, 1, OneDigitCharWidth, this.ClientRectangle.Height);//1文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect10m);
				}
				else if (m_nInputingPos == TsPos.Minute_1)
				{
					Rectangle rect1m  = new Rectangle(m_nBorderPos[0] + 2	, 1, OneDigitCharWidth, this.ClientRectangle.Height);//2文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect1m);
				}
			}

			Brush foreBrush;
			if (this.Enabled)
			{
				foreBrush = SystemBrushes.ActiveCaption;
			}
			else
			{
				foreBrush = SystemBrushes.GrayText;
			}

			using (Font font = new Font("MS UI Gothic", 12, FontStyle.Regular, GraphicsUnit.Point))
			{
				// Digits are drawn at x=1 and x=11, the left edges of the first two hit zones.
				pe.Graphics.DrawString(m_chValue[0], font, foreBrush, 1, 1); //0
				pe.Graphics.DrawString(m_chValue[1], font, foreBrush, m_nBorderPos[0], 1); //1
			}
		}

		/// <summary>
		/// 秒を表示するラベルのPaintイベント。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="pe">Paintイベントデータを保持するイベントです。</param>
		protected void OnLabelSecondsPaint(object sender, PaintEventArgs pe)
		{
			if (this.Enabled)
			{
				if (m_bReadOnly)
				{
					pe.Graphics.FillRectangle(SystemBrushes.GradientActiveCaption, this.ClientRectangle);
				}
				else
				{
					pe.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
				}
			}
			else
			{
				pe.Graphics.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
			}

			if (m_bInputing == true)
			{
				if (m_nInputingPos == TsPos.Second_10)
				{
					// The seconds boxes follow the same layout as the minutes boxes; the
					// millisecond boxes start at 21+5+2=28, 38 and 48.
					Rectangle rect101s	= new Rectangle(3										, 1, OneDigitCharWidth	, this.ClientRectangle.Height);//1文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect101s);
				}
				else if(m_nInputingPos == TsPos.Second_1)
				{	
					Rectangle rect11s	= new Rectangle(m_nBorderPos[0] + 2						, 1, OneDigitCharWidth	, this.ClientRectangle.Height);//2文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect11s);
				}
				else if (m_nInputingPos == TsPos.Second_Dot10)
				{
					Rectangle rect101ms	= new Rectangle(m_nBorderPos[2] + 2						, 1, OneDigitCharWidth	, this.ClientRectangle.Height);//4文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect101ms);
				}
				else if (m_nInputingPos == TsPos.Second_Dot100)
				{
					Rectangle rect102ms	= new Rectangle(m_nBorderPos[3] + 2						, 1, OneDigitCharWidth	, this.ClientRectangle.Height);//5文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect102ms);
				}
				else if (m_nInputingPos == TsPos.Second_Dot1000)
				{
					Rectangle rect103ms	= new Rectangle(m_nBorderPos[4] + 2						, 1, OneDigitCharWidth	, this.ClientRectangle.Height);//6文字目
					pe.Graphics.FillRectangle(Brushes.Pink, rect103ms);
				}
			}

			Brush foreBrush;
			if (this.Enabled)
			{
				foreBrush = SystemBrushes.ActiveCaption;
			}
			else
			{
				foreBrush = SystemBrushes.GrayText;
			}

			using (Font font = new Font("MS UI Gothic", 12, FontStyle.Regular, GraphicsUnit.Point))
			{
				// Glyph x positions: 1 and 11 for the seconds digits, 21 for the dot, then 26, 36
				// and 46 for the milliseconds.
				pe.Graphics.DrawString(m_chValue[2], font, foreBrush, 1, 1);//0
				pe.Graphics.DrawString(m_chValue[3], font, foreBrush, m_nBorderPos[0], 1);//1
				
				// The dot has no entry in m_chValue, so it is drawn directly, in black regardless
				// of Enabled.
				pe.Graphics.DrawString(".", font, Brushes.Black, m_nBorderPos[1], 1); //ドットは数字と違うので直接書く

				pe.Graphics.DrawString(m_chValue[5], font, foreBrush, m_nBorderPos[2], 1);//4
				pe.Graphics.DrawString(m_chValue[6], font, foreBrush, m_nBorderPos[3], 1);//5
				pe.Graphics.DrawString(m_chValue[7], font, foreBrush, m_nBorderPos[4], 1);//6
			}
		}

		/// <summary>
		/// Labelがクリックされた際のイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">フォームがマウスでクリックされます。</param>
		private	void	lblMinutes_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.m_bReadOnly)
			{
				return;
			}

			this.m_bInputing = true;
			// Focus is taken so that the control's KeyPress and KeyDown handlers receive the typed
			// digits.
			this.Focus();

			// lblMinutes is 28 px wide, so a click left of x=14 selects the tens digit and any
			// other click selects the units digit.
			if (e.X < this.lblMinutes.Width / 2)
			{
				this.m_nInputingPos = TsPos.Minute_10;
			}
			else
			{
				this.m_nInputingPos = TsPos.Minute_1;
			}

			this.Invalidate(true);
		}

		/// <summary>
		/// Labelがクリックされた際のイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">フォームがマウスでクリックされます。</param>
		private	void	lblSeconds_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.m_bReadOnly)
			{
				return;
			}

			// This is the fallback when the click lies at or right of the last border (56 px).
			this.m_nInputingPos = TsPos.Second_Dot1000;

			for (int nIndex = 0;
					nIndex < this.m_nBorderPos.Length;
					nIndex++)
			{
				if (e.X < this.m_nBorderPos[nIndex])
				{
					// Zone index i maps to TsPos i+2, because the seconds label starts at
					// Second_10. For example, x=23 is first below border 26 (index 2) and gives
					// Second_Dot; x=40 is first below border 46 (index 4) and gives Second_Dot100.
					this.m_nInputingPos = (TsPos)(nIndex + 2);
					break;
				}
			}

			// A click on the dot selects no digit, so entry mode is left off and focus is not
			// taken; the highlight is repainted away.
			if (this.m_nInputingPos == TsPos.Second_Dot)
			{
				this.m_bInputing = false;
				this.Invalidate(true);
				return;
			}
			else
			{
				this.m_bInputing = true;
			}
			this.Focus();

			this.Invalidate(true);
		}

		/// <summary>
		/// Previewkeydownイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">PreviewkeydownEventArgsクラスの新しいインスタンスを初期化します。</param>
		private void TimePicker_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Arrow keys are not marked as input keys while read-only, so KeyDown receives them
			// only if the form lets them through.
			if (this.m_bReadOnly)
			{
				return;
			}

			// IsInputKey プロパティの値を "true" に設定すると,
			// 矢印キーが入力キーとして扱われ, KeyDown イベントが発生します。
			if ((Keys.Left== e.KeyCode))
			{
				e.IsInputKey = true;
				return;
			}
			else if (Keys.Right== e.KeyCode)
			{
				e.IsInputKey = true;
				return;
			}
		}
	
		/// <summary>
		/// WM_KEYDOWNとWM_KEYUPの間の文字がキーを押した際のイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">キーイベント時に、キーデータを提供するイベントです。</param>
		private void TimePicker_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.m_bReadOnly)
			{
				return;
			}

			// Typed characters are ignored until a label click starts entry mode.
			if (m_bInputing == false)
			{
				return;
			}

			// Backspace sets the current digit to "0", commits the value, and moves one position
			// left, skipping the dot; at Minute_10 it stays put.
			if ('\b' == e.KeyChar)
			{
				// The TsPos value doubles as the m_chValue index.
				this.m_chValue[(int)m_nInputingPos] = "0";
				ConvertCharsToTimeSpan();
				if (m_nInputingPos != TsPos.Minute_10)
				{
					this.m_nInputingPos--;

					if (this.m_nInputingPos == TsPos.Second_Dot)
					{
						this.m_nInputingPos--;
					}
				}
				this.Invalidate(true);

				return;
			}
			else if (e.KeyChar < '0'
					|| '9' < e.KeyChar)
			{
				return;
			}

			// 分、セコンド（10の位の場合）なら、6以上は入力させない。
			if (m_nInputingPos == TsPos.Minute_10
					|| m_nInputingPos == TsPos.Second_10)
			{
				// The tens digits of minutes and seconds accept only 0–5, so the rebuilt fields
				// stay within 0–59.
				if ('6' <= e.KeyChar)
				{
					return;
				}
			}


			m_chValue[(int)m_nInputingPos] = e.KeyChar.ToString();
			ConvertCharsToTimeSpan();

			// At the last millisecond digit the position does not advance, so further digits keep
			// overwriting that slot.
			if (m_nInputingPos == TsPos.Second_Dot1000)
			{
				this.Invalidate(true);
				return;
			}

			m_nInputingPos++;

			// The dot slot holds no character, so the cursor jumps over it; for example, after
			// Second_1 the next position is Second_Dot10.
			if (this.m_nInputingPos == TsPos.Second_Dot)
			{
				this.m_nInputingPos++;
			}
			this.Invalidate(true);
		}

		/// <summary>
		/// keydownのイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">キーイベント時に、キーデータを提供するイベントです。</param>
		private void TimePicker_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.m_bReadOnly)
			{
				return;
			}

			// Unlike KeyPress, arrow keys move the position even when entry mode is off; the new
			// position is highlighted only after a click starts entry mode again.
			if (Keys.Left == e.KeyCode)
			{
				if (m_nInputingPos != TsPos.Minute_10)
				{
					this.m_nInputingPos--;
					if (m_nInputingPos == TsPos.Second_Dot)
					{
						this.m_nInputingPos--;
					}
				}
				this.Invalidate(true);
				return;
			}
			else if (Keys.Right == e.KeyCode)
			{
				if (m_nInputingPos != TsPos.Second_Dot1000)
				{
					this.m_nInputingPos++;
					if (m_nInputingPos == TsPos.Second_Dot)
					{
						this.m_nInputingPos++;
					}
				}
				this.Invalidate(true);
				return;
			}
		}

		/// <summary>
		/// TimePickerのLeaveイベントです。
		/// </summary>
		/// <param name="sender">イベントを発生させたオブジェクトを示します。</param>
		/// <param name="e">イベントのデータ。</param>
		private void TimePicker_Leave(object sender, EventArgs e)
		{
			// Leaving the control ends entry mode and repaints, which removes the highlight; the
			// value itself was already committed on each keystroke.
			this.m_bInputing = false;
			this.Invalidate(true);
		}

		#region Component Designer

		/// <summary>
		/// 分を表示するLabel。
		/// </summary>
		private System.Windows.Forms.Label lblMinutes;
		/// <summary>
		/// 秒・ミリ秒を表示するLabel。
		/// </summary>
		private System.Windows.Forms.Label lblSeconds;
		/// <summary>
		/// 単位表記の"m"。
		/// </summary>
		private System.Windows.Forms.Label lblMin;
		/// <summary>
		/// 単位表記の"s"。
		/// </summary>
		private System.Windows.Forms.Label lblSec;
		/// <summary>
		/// 入力待ちの場合はtrue、値が確定している場合はfalseを保持します。
		/// </summary>
		private bool m_bInputing;

		/// <summary>
		/// 入力中の時間の位置を示します。
		/// </summary>
		private TsPos m_nInputingPos;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMinutes = new System.Windows.Forms.Label();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.lblMin = new System.Windows.Forms.Label();
			this.lblSec = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMinutes
			// 
			this.lblMinutes.BackColor = System.Drawing.Color.White;
			this.lblMinutes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMinutes.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblMinutes.Location = new System.Drawing.Point(1, 1);
			this.lblMinutes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(28, 22);
			this.lblMinutes.TabIndex = 0;
			this.lblMinutes.Text = "00";
			this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMinutes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMinutes_MouseClick);
			// 
			// lblSeconds
			// 
			this.lblSeconds.BackColor = System.Drawing.Color.White;
			this.lblSeconds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSeconds.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSeconds.Location = new System.Drawing.Point(45, 1);
			this.lblSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSeconds.Name = "lblSeconds";
			this.lblSeconds.Size = new System.Drawing.Size(64, 22);
			this.lblSeconds.TabIndex = 1;
			this.lblSeconds.Text = "00.000";
			this.lblSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSeconds.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSeconds_MouseClick);
			// 
			// lblMin
			// 
			this.lblMin.AutoSize = true;
			this.lblMin.BackColor = System.Drawing.Color.Transparent;
			this.lblMin.Location = new System.Drawing.Point(27, 5);
			this.lblMin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(20, 16);
			this.lblMin.TabIndex = 2;
			this.lblMin.Text = "m";
			// 
			// lblSec
			// 
			this.lblSec.AutoSize = true;
			this.lblSec.BackColor = System.Drawing.Color.Transparent;
			this.lblSec.Location = new System.Drawing.Point(110, 5);
			this.lblSec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSec.Name = "lblSec";
			this.lblSec.Size = new System.Drawing.Size(15, 16);
			this.lblSec.TabIndex = 4;
			this.lblSec.Text = "s";
			// 
			// TimePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblMinutes);
			this.Controls.Add(this.lblSeconds);
			this.Controls.Add(this.lblSec);
			this.Controls.Add(this.lblMin);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "TimePicker";
			this.Size = new System.Drawing.Size(139, 25);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimePicker_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimePicker_KeyPress);
			this.Leave += new System.EventHandler(this.TimePicker_Leave);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TimePicker_PreviewKeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 変数定数
		/// <summary>
		/// Digit positions in display order. The values 0–7 index m_chValue directly, and
		/// lblSeconds_MouseClick maps hit-zone index i to the value i+2. Second_Dot is never an
		/// entry position: arrow keys and typed digits step over it, and a click on it turns entry
		/// mode off.
		/// </summary>
		private enum TsPos
		{
			Minute_10,
			Minute_1,
			Second_10,
			Second_1,
			Second_Dot,
			Second_Dot10,
			Second_Dot100,
			Second_Dot1000,
		}
		#endregion
	}
}
