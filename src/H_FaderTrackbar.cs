/*
 * Draws a horizontal pan slider whose value runs from -100 to 100, with a tick scale, a track
 * line, a bitmap thumb and a boxed numeric readout above them. The Resize handler works out every
 * coordinate into the shared DrawInfo instance. CalcThumbPos turns the current value into the
 * thumb rectangle, and OnPaint draws only from those cached numbers. Dragging converts the thumb's
 * pixel position back into a value through SetValueFromThumPos, which assigns PanValue. The
 * PanValue setter clamps the value, raises ValueChanged, recomputes the thumb and repaints, so
 * layout must exist before any value is mapped to pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelbeTro
{
	public partial class H_FaderTrackbar : UserControl
	{
		#region Private定数
		/// <summary>
		/// Per-instance layout cache that the Resize handler fills and the painting and mouse code
		/// read; the constants are pixel offsets and palettes shared by all instances.
		/// </summary>
		private class DrawInfo
		{
			public const int MARGIN_H = 8;
			public const int METER_LINE_LENGTH = 18;
			public const int SHORT_METER_LINE_LENGTH = 3;
			public const int METER_COUNT = 11;
			/// <summary>
			/// The thumb bitmap's center line sits this many pixels right of its left edge, so
			/// thumb left = track x - 5 and track x = thumb left + 5.
			/// </summary>
			public const int THUMB_LEFT_TO_CENTER_LINE = 5;
			public static readonly Color ENABLE_LINE_COLOR = Color.DarkSlateGray;
			public static readonly Color DISABLE_LINE_COLOR = Color.Gray;
			public static readonly Pen ENABLE_LINE_PEN = Pens.DarkSlateGray;
			public static readonly Pen DISABLE_LINE_PEN = Pens.Gray;
			public static readonly Pen ENABLE_STRING_PEN = Pens.Black;
			public static readonly Pen DISABLE_STRING_PEN = Pens.Gray;
			public static readonly Brush ENABLE_STRING_BRUSH = Brushes.Black;
			public static readonly Brush DISABLE_STRING_BRUSH = Brushes.Gray;

			/// <summary>
			/// Left and right ends of the track line, each MARGIN_H in from its side, both at the
			/// same y.
			/// </summary>
			public Point SliderLeftPos;
			public Point SliderRightPos;
			public Rectangle ValueRect;
			/// <summary>
			/// Pixel gap between the 11 ticks, (width - 16) / 10, e.g. 16.6 px at the default
			/// 182-px width.
			/// </summary>
			public float MeterOneSize;
			/// <summary>
			/// Pixels per pan unit. The track spans 200 units
			/// from -100 to 100, so a 182-px control gives (182-16)/200 = 0.83 px per unit.
			/// </summary>
			public float PixelPerValue;
			/// <summary>
			/// Top of the thumb image, chosen to center the image on the track and clamped so it is
			/// never above y 0.
			/// </summary>
			public int ThumbTopPos;
			public Rectangle rctThumb;
		}
		#endregion

		#region Private定数
		private const string FONT_NAME = "Meiryo UI";
		#endregion

		#region クラス変数
		private float m_fPanValue;
		private bool m_bDraging;
		private DrawInfo DI = new DrawInfo();
		/// <summary>
		/// Offset from the thumb's top-left corner to the pointer at the press, kept for the whole
		/// drag so the thumb follows the grab point instead of jumping to the cursor.
		/// </summary>
		private Point m_ptDiff;
		private Bitmap bmpFaderH = Properties.Resources.FaderH;
		#endregion

		#region クラスの外からアクセスされる可能性のある変数
		[System.ComponentModel.Browsable(true)]
		public float PanValue
		{
			get
			{
				return m_fPanValue;
			}
			set
			{
				// 値域が-100 ～ 100なので
				m_fPanValue = value;
				// Out-of-range input is clamped, not rejected, e.g. 150 becomes 100.
				if (m_fPanValue < -100) m_fPanValue = -100;
				if (100 < m_fPanValue) m_fPanValue = 100;

				// The event fires on every assignment, even when the value is unchanged. It fires
				// before the thumb moves, so handlers see the new value while rctThumb still holds
				// the old position.
				if (ValueChanged != null) ValueChanged(this, new EventArgs());

				CalcThumbPos();
				Invalidate();
			}
		}
		#endregion

		#region 値が変わった時に呼ばれるイベント
		[System.ComponentModel.Browsable(true)]
		public event EventHandler ValueChanged;
		#endregion

		#region コンストラクタ
		public H_FaderTrackbar()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			m_bDraging = false;
			// The field is set directly, so no ValueChanged fires during construction.
			m_fPanValue = 0;
			// 既定の大きさのままでは Resize が来ないので、ここで配置を計算する
			H_FaderTrackbar_Resize(this, EventArgs.Empty);
		}
		#endregion

		#region デストラクタ
		/// <summary>
		/// The bitmap from the resources is released by Dispose, or here when the control is never
		/// disposed.
		/// </summary>
		~H_FaderTrackbar()
		{
			bmpFaderH.Dispose();
		}
		#endregion

		#region 位置を値に反映させる
		public void SetValueFromThumPos(int nPosX)
		{
			// Inverse of CalcThumbPos: adding the 5-px offset gives the track x, and dividing by
			// pixels per unit gives 0..200 units from the left end. At width 182, a thumb left of
			// 86 gives (86 - 8 + 5) / 0.83 = 100 units, which is 0.
			float fUnitsFromLeft = (nPosX - DI.SliderLeftPos.X + DrawInfo.THUMB_LEFT_TO_CENTER_LINE) / DI.PixelPerValue;
			PanValue = fUnitsFromLeft - 100f;
		}
		#endregion

		#region このコントロールのサイズが変更されたら実行されるハンドラ
		private void H_FaderTrackbar_Resize(object sender, EventArgs e)
		{
			Font font = new Font(FONT_NAME, 9, FontStyle.Regular, GraphicsUnit.Point);

			StringFormat stringFormat = new StringFormat();

			Bitmap bmp = new Bitmap(this.Width, this.Height);
			Graphics g = Graphics.FromImage(bmp);
			SizeF sizef = g.MeasureString("-100", font, this.Width, stringFormat);

			// The box is as wide as "-100", the widest readout, plus 6 px, and as tall as the text
			// plus 4. The x formula reduces to (Width - boxWidth) / 2, which centers it.
			DI.ValueRect = new Rectangle((int)(((float)this.Width + sizef.Width + 6) / 2f - (sizef.Width + 6f)), 1, (int)sizef.Width + 6, (int)sizef.Height + 4);

			font.Dispose();
			stringFormat.Dispose();
			g.Dispose();
			bmp.Dispose();


			DI.SliderLeftPos.X = DrawInfo.MARGIN_H;
			// The track sits below the readout box with room above it for the upper half of the
			// long ticks.
			DI.SliderLeftPos.Y = DI.ValueRect.Bottom + DrawInfo.METER_LINE_LENGTH + DrawInfo.THUMB_LEFT_TO_CENTER_LINE;

			DI.SliderRightPos.X = this.Width - DrawInfo.MARGIN_H;
			DI.SliderRightPos.Y = DI.SliderLeftPos.Y;

			DI.MeterOneSize = ((float)this.Width - (DrawInfo.MARGIN_H * 2f)) / (DrawInfo.METER_COUNT - 1f);
			DI.PixelPerValue = ((float)this.Width - (DrawInfo.MARGIN_H * 2f)) / 200f;
			DI.ThumbTopPos = DI.SliderLeftPos.Y - (bmpFaderH.Height / 2);
			if (DI.ThumbTopPos < 0) DI.ThumbTopPos = 0;

			// Resize must run before the first meaningful CalcThumbPos. Until then PixelPerValue
			// is 0 and every pan value maps to the same x.
			CalcThumbPos();
		}
		#endregion

		#region つまみの座標を計算する
		private void CalcThumbPos()
		{
			// Example at width 182 and value 0: 8 + round(100 * 0.83) - 5 = 86.
			int nLeft = DI.SliderLeftPos.X + (int)Math.Round((m_fPanValue + 100) * DI.PixelPerValue) - DrawInfo.THUMB_LEFT_TO_CENTER_LINE;

			DI.rctThumb = new Rectangle(nLeft, DI.ThumbTopPos, bmpFaderH.Width, bmpFaderH.Height);
		}
		#endregion

		#region 描画
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// The thumb is drawn after the ticks and track so it covers them, and the readout
			// comes last.
			DrawMeter(pe);
			DrawSlider(pe);
			DrawThumb(pe);
			DrawValue(pe);
		}

		// 目盛りの表示
		private void DrawMeter(PaintEventArgs pe)
		{
			Pen pen;

			if (Enabled == true) pen = DrawInfo.ENABLE_LINE_PEN;
			else pen = DrawInfo.DISABLE_LINE_PEN;

			for (int i = 0; i < DrawInfo.METER_COUNT; i++ )
			{
				int x = DI.SliderLeftPos.X + (int)Math.Round(DI.MeterOneSize * i);

				// With 11 ticks, indices 0, 5 and 10 get long lines at the -100, 0 and 100
				// positions; all other indices get short lines.
				if (i % 5 == 0) // 長い線
				{
					pe.Graphics.DrawLine(pen, x, DI.SliderLeftPos.Y - DrawInfo.METER_LINE_LENGTH, x, DI.SliderLeftPos.Y + DrawInfo.METER_LINE_LENGTH);
					// A white copy one pixel to the right gives each tick a highlight edge.
					pe.Graphics.DrawLine(Pens.White, x + 1, DI.SliderLeftPos.Y - DrawInfo.METER_LINE_LENGTH, x + 1, DI.SliderLeftPos.Y + DrawInfo.METER_LINE_LENGTH);
				}
				else // 短い線
				{
					pe.Graphics.DrawLine(pen, x, DI.SliderLeftPos.Y - DrawInfo.SHORT_METER_LINE_LENGTH, x, DI.SliderLeftPos.Y + DrawInfo.SHORT_METER_LINE_LENGTH);
					pe.Graphics.DrawLine(Pens.White, x + 1, DI.SliderLeftPos.Y - DrawInfo.SHORT_METER_LINE_LENGTH, x + 1, DI.SliderLeftPos.Y + DrawInfo.SHORT_METER_LINE_LENGTH);
				}
			}

		}

		// スライダーの表示
		private void DrawSlider(PaintEventArgs pe)
		{
			Pen pen;

			if (Enabled == true) pen = DrawInfo.ENABLE_LINE_PEN;
			else pen = DrawInfo.DISABLE_LINE_PEN;

			pe.Graphics.DrawLine(pen, DI.SliderLeftPos.X, DI.SliderLeftPos.Y, DI.SliderRightPos.X, DI.SliderRightPos.Y);
			pe.Graphics.DrawLine(Pens.Gray, DI.SliderLeftPos.X + 1, DI.SliderLeftPos.Y, DI.SliderRightPos.X + 1, DI.SliderRightPos.Y);
		}

		// つまみの表示
		private void DrawThumb(PaintEventArgs pe)
		{
			if (Enabled == true)
			{
				pe.Graphics.DrawImage(bmpFaderH, DI.rctThumb);
			}
			else
			{
				// When disabled, a greyed copy of the bitmap is drawn at its natural size from the
				// thumb's corner.
				ControlPaint.DrawImageDisabled(pe.Graphics, bmpFaderH, DI.rctThumb.Left, DI.rctThumb.Top, Color.White);
			}
		}

		// 値の表示
		private void DrawValue(PaintEventArgs pe)
		{
			Pen pen;
			Brush brush;

			if (Enabled == true)
			{
				pen = DrawInfo.ENABLE_STRING_PEN;
				brush = DrawInfo.ENABLE_STRING_BRUSH;
			}
			else
			{
				pen = DrawInfo.DISABLE_STRING_PEN;
				brush = DrawInfo.DISABLE_STRING_BRUSH;
			}

			Font font = new Font(FONT_NAME, 9, FontStyle.Regular, GraphicsUnit.Point);

			// Math.Round rounds halves to even by default, so 2.5 shows "2" and 3.5 shows "4"; the
			// field itself keeps its fraction.
			string str = String.Format("{0}", Math.Round(m_fPanValue));

			// 周りの四角
			pe.Graphics.DrawRectangle(pen, DI.ValueRect);

			// 文字列
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			pe.Graphics.DrawString(str, font, brush, DI.ValueRect, stringFormat);

			stringFormat.Dispose();
			font.Dispose();
		}
		#endregion

		#region 左ドラッグでつまみを移動
		private void H_FaderTrackbar_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

			// Presses outside the thumb are ignored, so clicking the track does not move it.
			if (DI.rctThumb.Contains(e.Location) == false) return;

			m_bDraging = true;
			Cursor.Current = Cursors.Hand;
			m_ptDiff.X = e.Location.X - DI.rctThumb.Location.X;
			m_ptDiff.Y = e.Location.Y - DI.rctThumb.Location.Y;

			int x = e.X - m_ptDiff.X;

			// Keeps the thumb's center line between the track ends, i.e. a left edge of 3..169 at
			// width 182.
			if (x < DI.SliderLeftPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE) x = DI.SliderLeftPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE;
			else if (DI.SliderRightPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE < x) x = DI.SliderRightPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE;

			// This x is replaced when the PanValue setter reruns CalcThumbPos, so the drawn thumb
			// reflects the clamped value.
			DI.rctThumb.X = x;

			// 値反映
			SetValueFromThumPos(DI.rctThumb.X);
		}

		private void H_FaderTrackbar_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bDraging == false) return;

			int x = e.X - m_ptDiff.X;

			if (x < DI.SliderLeftPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE) x = DI.SliderLeftPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE;
			else if (DI.SliderRightPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE < x) x = DI.SliderRightPos.X - DrawInfo.THUMB_LEFT_TO_CENTER_LINE;

			DI.rctThumb.X = x;

			// 値反映
			SetValueFromThumPos(DI.rctThumb.X);

			Invalidate();
		}

		private void H_FaderTrackbar_MouseUp(object sender, MouseEventArgs e)
		{
			// Clears drag state on release of any button.
			Cursor.Current = Cursors.Default;
			m_bDraging = false;
		}
		#endregion

		#region ダブルクリックでつまみ位置を初期化
		private void H_FaderTrackbar_DoubleClick(object sender, EventArgs e)
		{
			// Goes through the setter, so the reset raises ValueChanged and repaints.
			PanValue = 0;
		}
		#endregion
	}
}
