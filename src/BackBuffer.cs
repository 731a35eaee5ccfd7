/*
 * Keeps an off-screen bitmap for one control, with a Graphics bound to that bitmap. Callers draw
 * into Graphics and then copy the bitmap onto the control in one of two ways: stretched over the
 * whole client area, or at 1:1 scale starting from a chosen column. Dispose releases the Graphics
 * before the bitmap it draws on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// コントロールの裏画面。ビットマップとそのGraphicsを持つ。
    /// </summary>
    public class BackBuffer : IDisposable
    {
        private Control m_Control;
        private Bitmap m_Bitmap;
        private Graphics m_Graphics;

        /// <summary>
        /// 決まった大きさの裏画面
        /// </summary>
        public BackBuffer(Control control, Size size)
        {
            m_Control = control;
            // GDI+ は大きさ 0 のビットマップを作れないので、最低 1 ピクセルにする
            m_Bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            // This Graphics draws into m_Bitmap and is only usable while the bitmap exists, which
            // is why Dispose releases it first.
            m_Graphics = Graphics.FromImage(m_Bitmap);
        }

        /// <summary>
        /// 幅を指定し、高さはコントロールに合わせた裏画面
        /// </summary>
        public BackBuffer(Control control, int nWidth)
            : this(control, new Size(nWidth, control.Height))
        {
        }

        /// <summary>
        /// 裏画面のGraphics。呼び出し側では破棄しない。
        /// </summary>
        public Graphics Graphics
        {
            get { return m_Graphics; }
        }

        public Rectangle Rect
        {
            // Rect is taken from the actual bitmap, so a buffer requested at 0×0 reports 1×1.
            get { return new Rectangle(0, 0, m_Bitmap.Width, m_Bitmap.Height); }
        }

        /// <summary>
        /// 裏画面全体をコントロールのクライアント領域に拡大縮小して描く
        /// </summary>
        public void RefreshStretch(Graphics g)
        {
            g.DrawImage(m_Bitmap, m_Control.ClientRectangle);
        }

        /// <summary>
        /// 裏画面の srcX 列目からを、コントロールの left～right の間に等倍で描く
        /// </summary>
        public void Refresh(Graphics g, int left, int right, int srcX)
        {
            // The copy width is limited both by the destination span and by the columns left after
            // srcX. For example, left 10, right 110 and srcX 950 on a 1000-wide bitmap copies 50
            // columns.
            int nWidth = Math.Min(right - left, m_Bitmap.Width - srcX);
            // An empty or reversed span, or a srcX at or past the bitmap's right edge, draws
            // nothing.
            if (nWidth <= 0)
            {
                return;
            }
            g.DrawImage(m_Bitmap, new Rectangle(left, 0, nWidth, m_Bitmap.Height), new Rectangle(srcX, 0, nWidth, m_Bitmap.Height), GraphicsUnit.Pixel);
        }

        public void Dispose()
        {
            if (m_Graphics != null)
            {
                m_Graphics.Dispose();
                m_Graphics = null;
            }
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
        }
    }
}
