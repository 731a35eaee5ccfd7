/*
 * Draws a vertical volume fader scaled in decibels, from +24 at the top down to a bottom labelled
 * -∞, with a bitmap thumb and a boxed readout. The value is held twice, as decibels and as a
 * volume ratio. Each setter derives the other form through Utility, clamps the decibels, raises
 * ValueChanged, moves the thumb and repaints. The Resize handler caches all pixel positions in the
 * DrawInfo instance, which CalcThumbPos and the paint methods read. Dragging turns the thumb's y
 * back into decibels through SetValueFromThumPos, which assigns Decivel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelbeTro
{
	public partial class MiniFaderTrackbar : UserControl
	{
		#region Private定数
		/// <summary>
		/// Layout cache filled by the Resize handler; the named meter points are the y positions of
		/// the labelled ticks, spaced 12 dB apart.
		/// </summary>
		private class DrawInfo
		{
			public const int VALUE_TOP_POS = 0;
			public const int LEFT_MARGIN = 20;
			public const int METER_LINE_LENGTH = 16;
			public const int SHORT_METER_LEFT_MARGIN = 26;
			public const int SHORT_METER_LINE_LENGTH = 10;
			/// <summary>
			/// The thumb's center line lies this many pixels below its top edge, so thumb top =
			/// track y - 5.
			/// </summary>
			public const int THUMB_TOP_TO_CENTER_LINE = 5;
			public static readonly Color ENABLE_LINE_COLOR = Color.DarkSlateGray;
			public static readonly Color DISABLE_LINE_COLOR = Color.Gray;
			public static readonly Pen ENABLE_LINE_PEN = Pens.DarkSlateGray;
			public static readonly Pen DISABLE_LINE_PEN = Pens.Gray;
			public static readonly Pen ENABLE_LINE_SHADOW_PEN = Pens.White;
			public static readonly Pen DISABLE_LINE_SHADOW_PEN = Pens.LightGray;
			public static readonly Pen ENABLE_STRING_PEN = Pens.Black;
			public static readonly Pen DISABLE_STRING_PEN = Pens.Gray;
			public static readonly Brush ENABLE_STRING_BRUSH = Brushes.Black;
			public static readonly Brush DISABLE_STRING_BRUSH = Brushes.Gray;


			public Rectangle ValueRect;
			public Point MeterMaxLeftPos;
			public Point MeterMinLeftPos;
			public Point MeterZeroLeftPos;
			public Point Meter12LeftPos;
			public Point MeterMinus12LeftPos;
			public Point MeterMinus24LeftPos;
			public Point MeterMinus36LeftPos;
			public Point MeterMinus48LeftPos;
			public Point SliderTopPos;
			public Point SliderBottomPos;
			public float MeterOneSize;
			/// <summary>
			/// Pixels per dB over the 84-dB span from +24 down to -60.
			/// </summary>
			public float PixcelPerOneDb;
			public int ThumbLeftPos;
			public Rectangle rctThumb;
		}
		#endregion


		#region Private定数
		private const string FONT_NAME = "Meiryo UI";
		/// <summary>
		/// The upper clamp is this value plus 8, which is +24 dB, the top of the scale.
		/// </summary>
		private const float MAX_DB_VALUE = 16.0f;
		private const float MIN_DB_VALUE = -60.0f;
		#endregion

		#region クラス変数

		// デシベル値
		private float m_fDecibel;
		// Volume
		private float m_fVolume;

		private bool m_bDraging;
		private DrawInfo DI = new DrawInfo();
		/// <summary>
		/// Pointer offset from the thumb's top-left corner at the press, kept for the drag so the
		/// thumb does not jump to the cursor.
		/// </summary>
		private Point m_ptDiff;

		private Bitmap bmpMiniFader = Properties.Resources.MiniFader;
		#endregion

		#region クラスの外からアクセスされる可能性のある変数

		// 値が変更された時のイベントハンドラ
		public event EventHandler ValueChanged;

		// デシベル値
		[System.ComponentModel.Browsable(true)]
		public float Decivel
		{
			get
			{
				return m_fDecibel;
			}
			set
			{
				m_fDecibel = value;

				// Values from -60.01 up to -60 pass unchanged, anything lower becomes -60, and
				// anything above 24 becomes 24; the ratio is then taken from the clamped value.
				if (m_fDecibel < MIN_DB_VALUE - 0.01f) m_fDecibel = MIN_DB_VALUE;
				if (MAX_DB_VALUE + 8 < m_fDecibel) m_fDecibel = MAX_DB_VALUE + 8;

				// DecibelからVolumeに値を反映
				m_fVolume = Utility.ConvetdbToRatio(m_fDecibel);

				// Volumeを変更した時に通知するイベント
				if (ValueChanged != null) ValueChanged(this, new EventArgs());

				CalcThumbPos();
				Invalidate();
			}
		}

		// Volumeの値
		[System.ComponentModel.Browsable(true)]
		public float Volume
		{
			get
			{
				return m_fVolume;
			}
			set
			{
				m_fVolume = value;
				// Decibels are derived from the new ratio and then clamped to the same range as in
				// Decivel.
				m_fDecibel = Utility.ConvetRatioTodb(m_fVolume);

				if (m_fDecibel < MIN_DB_VALUE - 0.01f) m_fDecibel = MIN_DB_VALUE;
				if (MAX_DB_VALUE + 8 < m_fDecibel) m_fDecibel = MAX_DB_VALUE + 8;

				// Volumeを変更した時に通知するイベント
				if (ValueChanged != null) ValueChanged(this, new EventArgs());

				CalcThumbPos();
				Invalidate();
			}
		}
		#endregion

		#region コンストラクタ
		public MiniFaderTrackbar()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			m_bDraging = false;
			m_fDecibel = 0;
			// Fields are set directly, pairing 0 dB with a ratio of 1, so no ValueChanged fires
			// during construction.
			m_fVolume = 1.0f;
			// 既定の大きさのままでは Resize が来ないので、ここで配置を計算する
			MiniFaderTrackbar_Resize(this, EventArgs.Empty);
		}
		#endregion

		#region デストラクタ
		~MiniFaderTrackbar()
		{
			bmpMiniFader.Dispose();
		}
		#endregion

		#region 位置を値に反映させる
		public void SetValueFromThumPos(int nPosY)
		{
			// Pixel distance from the +24 tick down to the thumb's center line.
			int nDiff = nPosY + DrawInfo.THUMB_TOP_TO_CENTER_LINE - DI.MeterMaxLeftPos.Y;

			// Decibels per pixel, the inverse of PixcelPerOneDb; at the default height of 124 the
			// span is 117 - 18 = 99 px, about 0.85 dB per pixel.
			float fDbPerPixel = 84.0f / (DI.MeterMinLeftPos.Y - DI.MeterMaxLeftPos.Y);

			// Measured downward from +24. Example: 1.18 px per dB and nDiff 28 give about 24 -
			// 23.76 = 0.24 dB.
			Decivel = fDbPerPixel * nDiff * -1 + 24;
		}
		#endregion

		#region このコントロールのサイズが変更されたら実行されるハンドラ
		private void MiniFaderTrackbar_Resize(object sender, EventArgs e)
		{
			Font font = new Font(FONT_NAME, 9, FontStyle.Regular, GraphicsUnit.Point);

			StringFormat stringFormat = new StringFormat();

			Bitmap bmp = new Bitmap(this.Width, this.Height);
			Graphics g = Graphics.FromImage(bmp);
			SizeF sizef = g.MeasureString("-60.0 db", font, this.Width, stringFormat);

			// The box is as wide as the measured "-60.0 db" text plus 6 px; the x formula reduces
			// to (Width - boxWidth) / 2, which centers it at the top.
			DI.ValueRect = new Rectangle((int)(((float)this.Width + sizef.Width + 6) / 2f - (sizef.Width + 6f)), DrawInfo.VALUE_TOP_POS, (int)sizef.Width + 6, (int)sizef.Height + 4);

			font.Dispose();
			stringFormat.Dispose();
			g.Dispose();
			bmp.Dispose();


			DI.MeterMaxLeftPos.X = DrawInfo.LEFT_MARGIN;
			// The scale runs from 15% to 95% of the height; at the default 124 px that is y 18
			// (18.6 truncated) down to 117.
			DI.MeterMaxLeftPos.Y = (int)((float)this.Height * 0.15);

			DI.MeterMinLeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterMinLeftPos.Y = (int)((float)this.Height * 0.95);

			// Seven equal intervals of 12 dB cover the 84 dB, e.g. 99 / 7 = 14.14 px each at
			// default size, so tick k lies at 24 - 12k dB.
			float fOneSize = ((float)DI.MeterMinLeftPos.Y - (float)DI.MeterMaxLeftPos.Y) / 7.0f;
			DI.Meter12LeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.Meter12LeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 1));

			DI.MeterZeroLeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterZeroLeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 2));

			DI.MeterMinus12LeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterMinus12LeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 3));

			DI.MeterMinus24LeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterMinus24LeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 4));

			DI.MeterMinus36LeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterMinus36LeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 5));

			DI.MeterMinus48LeftPos.X = DrawInfo.LEFT_MARGIN;
			DI.MeterMinus48LeftPos.Y = (int)((float)DI.MeterMaxLeftPos.Y + (fOneSize * 6));


			DI.MeterOneSize = ((float)DI.MeterMinLeftPos.Y - (float)DI.MeterMaxLeftPos.Y) / 100;

			// The track x is the horizontal center of the thumb image, because ThumbLeftPos is the
			// same 36-px offset without the half width.
			DI.SliderTopPos.X = DrawInfo.SHORT_METER_LEFT_MARGIN + DrawInfo.SHORT_METER_LINE_LENGTH + (bmpMiniFader.Width / 2);
			DI.SliderTopPos.Y = DI.MeterMaxLeftPos.Y;
			DI.SliderBottomPos.X = DI.SliderTopPos.X;
			DI.SliderBottomPos.Y = DI.MeterMinLeftPos.Y;

			DI.ThumbLeftPos = DrawInfo.SHORT_METER_LEFT_MARGIN + DrawInfo.SHORT_METER_LINE_LENGTH;


			// Both ends are ints, but dividing by 84.0f keeps the fraction, e.g. 99 / 84 = 1.18 px
			// per dB.
			DI.PixcelPerOneDb = (DI.MeterMinLeftPos.Y - DI.MeterMaxLeftPos.Y) / 84.0f;

			CalcThumbPos();
		}
		#endregion

		#region つまみの座標を計算する
		private void CalcThumbPos()
		{
			int nTop = 0;

			// The thumb goes (24 - dB) times pixels-per-dB below the +24 tick, less the 5-px
			// center offset. At default size, 0 dB gives 18 - 5 + round(1.18 * 24) = 41, which
			// puts the center line at 46, on the 0 dB tick.
			nTop = DI.MeterMaxLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE + (int)Math.Round(DI.PixcelPerOneDb * (m_fDecibel * -1 + 24));

			DI.rctThumb = new Rectangle(DI.ThumbLeftPos, nTop, bmpMiniFader.Width, bmpMiniFader.Height);
		}
		#endregion

		#region 描画
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// The thumb is drawn after the meter and track so it covers them, and the readout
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

			Font font = new Font(FONT_NAME, 6, FontStyle.Regular, GraphicsUnit.Point);

			// 上辺の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMaxLeftPos.X, DI.MeterMaxLeftPos.Y, DI.MeterMaxLeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMaxLeftPos.Y);
			// Labels are raised 5 px so the 6-point text sits roughly centered on its tick.
			pe.Graphics.DrawString("+24", font, brush, 0, DI.MeterMaxLeftPos.Y - 5);

			// 下辺の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMinLeftPos.X, DI.MeterMinLeftPos.Y, DI.MeterMinLeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMinLeftPos.Y);
			pe.Graphics.DrawString("-∞", font, brush, 2, DI.MeterMinLeftPos.Y - 5);

			// +12の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.Meter12LeftPos.X, DI.Meter12LeftPos.Y, DI.Meter12LeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.Meter12LeftPos.Y);
			pe.Graphics.DrawString("+12", font, brush, 2, DI.Meter12LeftPos.Y - 5);

			// 0の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterZeroLeftPos.X, DI.MeterZeroLeftPos.Y, DI.MeterZeroLeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterZeroLeftPos.Y);
			pe.Graphics.DrawString("  0", font, brush, 2, DI.MeterZeroLeftPos.Y - 5);

			// -12の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMinus12LeftPos.X, DI.MeterMinus12LeftPos.Y, DI.MeterMinus12LeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMinus12LeftPos.Y);
			pe.Graphics.DrawString("-12", font, brush, 2, DI.MeterMinus12LeftPos.Y - 5);

			// -24の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMinus24LeftPos.X, DI.MeterMinus24LeftPos.Y, DI.MeterMinus24LeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMinus24LeftPos.Y);
			pe.Graphics.DrawString("-24", font, brush, 2, DI.MeterMinus24LeftPos.Y - 5);

			// -36の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMinus36LeftPos.X, DI.MeterMinus36LeftPos.Y, DI.MeterMinus36LeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMinus36LeftPos.Y);
			pe.Graphics.DrawString("-36", font, brush, 2, DI.MeterMinus36LeftPos.Y - 5);

			// -48の目盛りと目盛り文字
			pe.Graphics.DrawLine(pen, DI.MeterMinus48LeftPos.X, DI.MeterMinus48LeftPos.Y, DI.MeterMinus48LeftPos.X + DrawInfo.METER_LINE_LENGTH, DI.MeterMinus48LeftPos.Y);
			pe.Graphics.DrawString("-48", font, brush, 2, DI.MeterMinus48LeftPos.Y - 5);

			// 細かい目盛りの表示
			for (int i = 0; i <= 84; i += 3)
			{
				// Positions are measured down from the +24 tick and truncated to whole pixels.
				int nTop = DI.MeterMaxLeftPos.Y + (int)(DI.PixcelPerOneDb * i);

				if (i % 4 != 0)
				{
					pe.Graphics.DrawLine(pen, DrawInfo.SHORT_METER_LEFT_MARGIN, nTop, DrawInfo.SHORT_METER_LEFT_MARGIN + (DrawInfo.SHORT_METER_LINE_LENGTH), nTop);
				}
			}

			font.Dispose();
		}

		// スライダーの表示
		private void DrawSlider(PaintEventArgs pe)
		{
			Pen pen;

			if (Enabled == true) pen = DrawInfo.ENABLE_LINE_PEN;
			else pen = DrawInfo.DISABLE_LINE_PEN;

			pe.Graphics.DrawLine(pen, DI.SliderTopPos.X, DI.SliderTopPos.Y, DI.SliderBottomPos.X, DI.SliderBottomPos.Y);
			// A white copy one pixel to the right gives the track a highlight edge.
			pe.Graphics.DrawLine(Pens.White, DI.SliderTopPos.X + 1, DI.SliderTopPos.Y, DI.SliderBottomPos.X + 1, DI.SliderBottomPos.Y);
		}

		// つまみの表示
		private void DrawThumb(PaintEventArgs pe)
		{
			if (Enabled == true)
			{
				pe.Graphics.DrawImage(bmpMiniFader, DI.rctThumb);
			}
			else
			{
				// When disabled, a greyed copy of the bitmap is drawn at its natural size from the
				// thumb's corner.
				ControlPaint.DrawImageDisabled(pe.Graphics, bmpMiniFader, DI.rctThumb.Left, DI.rctThumb.Top, Color.White);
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

			string str;
			// Any value that rounds to -60, from the clamp floor up to -59.5 under
			// round-half-to-even, shows as -∞. Other values show one decimal, e.g. -12.34 as
			// "-12.3 db".
			if (Math.Round(m_fDecibel) == -60) str = "-∞ db";
			else str = String.Format("{0:f1} db", Math.Round(m_fDecibel, 1));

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
		private void MiniFaderTrackbar_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

			// Only a left press on the thumb itself starts a drag; clicks on the scale do nothing.
			if (DI.rctThumb.Contains(e.Location) == false) return;

			m_bDraging = true;
			Cursor.Current = Cursors.Hand;
			m_ptDiff.X = e.Location.X - DI.rctThumb.Location.X;
			m_ptDiff.Y = e.Location.Y - DI.rctThumb.Location.Y;

			int nY = e.Y - m_ptDiff.Y;

			// Keeps the thumb's center line between the top and bottom ticks, i.e. a top edge of
			// 13..112 at default size.
			if (nY < DI.MeterMaxLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE) nY = DI.MeterMaxLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE;
			else if (DI.MeterMinLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE < nY) nY = DI.MeterMinLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE;

			// Replaced when the Decivel setter reruns CalcThumbPos, so the thumb snaps to the
			// pixel computed from the new value.
			DI.rctThumb.Y = nY;

			// 値反映
			SetValueFromThumPos(DI.rctThumb.Y);
		}

		private void MiniFaderTrackbar_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bDraging == false) return;

			int nY = e.Y - m_ptDiff.Y;

			if (nY < DI.MeterMaxLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE) nY = DI.MeterMaxLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE;
			else if (DI.MeterMinLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE < nY) nY = DI.MeterMinLeftPos.Y - DrawInfo.THUMB_TOP_TO_CENTER_LINE;

			DI.rctThumb.Y = nY;

			// 値反映
			SetValueFromThumPos(DI.rctThumb.Y);

			Invalidate();
		}

		private void MiniFaderTrackbar_MouseUp(object sender, MouseEventArgs e)
		{
			// The drag ends on release of any button.
			Cursor.Current = Cursors.Default;
			m_bDraging = false;
		}
		#endregion

		#region ダブルクリックでつまみ位置を初期化
		private void MiniFaderTrackbar_DoubleClick(object sender, EventArgs e)
		{
			// Resets to 0 dB through the setter, so the ratio is recomputed from 0 dB and
			// ValueChanged fires.
			Decivel = 0;
		}
		#endregion
	}
}
