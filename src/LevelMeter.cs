/*
 * Draws left and right peak levels as lime bars on black, one per picture box. Each 0 to 1 level
 * is converted to dB and then to a width on a -60 to 0 dB scale. A box's bitmap is replaced
 * whenever it no longer matches the box size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// L/Rのレベルメーター。レベルをフェーダーと同じdB目盛(-60dB～0dB)の横棒で描く。
    /// </summary>
    public class LevelMeter
    {
        private const float MIN_DB_VALUE = -60.0f;

        private PictureBox m_picLeft;
        private PictureBox m_picRight;

        public void Initialize(PictureBox picLeft, PictureBox picRight)
        {
            m_picLeft = picLeft;
            m_picRight = picRight;
            SetLevelValue(0.0f, 0.0f);
        }

        /// <summary>
        /// 0～1のピーク値を描く
        /// </summary>
        public void SetLevelValue(float fLeft, float fRight)
        {
            DrawLevel(m_picLeft, fLeft);
            DrawLevel(m_picRight, fRight);
        }

        private void DrawLevel(PictureBox pic, float fLevel)
        {
            if (pic.Width <= 0 || pic.Height <= 0)
            {
                return;
            }
            if (pic.Image == null || pic.Image.Size != pic.Size)
            {
                // The old image is kept until the new one is assigned, then disposed, so the box
                // never holds a disposed image.
                Image old = pic.Image;
                pic.Image = new Bitmap(pic.Width, pic.Height);
                if (old != null)
                {
                    old.Dispose();
                }
            }
            // A level of zero or below skips the conversion and goes to the bottom of the scale.
            float fDecibel = (0.0f < fLevel) ? Utility.ConvetRatioTodb(fLevel) : MIN_DB_VALUE;
            // For example, -30 dB gives (-30 + 60) / 60 = 0.5, a bar half the box width. Values
            // below -60 dB or above 0 dB are clamped to the edges.
            float fRate = Math.Max(0.0f, Math.Min(1.0f, (fDecibel - MIN_DB_VALUE) / -MIN_DB_VALUE));
            int nWidth = (int)(pic.Width * fRate);
            using (Graphics g = Graphics.FromImage(pic.Image))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.Lime, 0, 0, nWidth, pic.Height);
            }
            pic.Invalidate();
        }
    }
}
