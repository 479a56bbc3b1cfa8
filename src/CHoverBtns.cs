/*
 * Draws a small transparent overlay showing the label "Cam-" followed by a cell index in bold
 * red-tinted text, with a left- or right-pointing arrow image beneath it. The direction is fixed
 * at construction and selects both the resource image and the arrow's horizontal position.
 * Transparency comes from the extended window style set in CreateParams together with an empty
 * background painter, so only the text and arrow cover what lies behind.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace MViewWin
{
    public class CHoverBtns : Control
    {
        /** Reference to parent window */
        private CComp m_Parent;
        /** The arrow points to the left or right */
        private bool m_bDirLeft;
        /** Arrow image */
        private Image m_imgArrows;

        /** font for cell name */
        private Font m_Font;
        /** brush for drawing cell name */
        private Brush m_br;
        /** index of cell; used for cell name */
        private int m_nIndex;

        public CHoverBtns(CComp pParent, bool bDirLeft)
        {
            m_Parent = pParent;
            m_bDirLeft = bDirLeft;

            m_imgArrows = bDirLeft ? Properties.Resources.arrow_left : Properties.Resources.arrow_right;

            m_Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold, GraphicsUnit.Pixel);
            m_br = new SolidBrush(Color.FromArgb(255, 65, 65));

            this.Paint += new PaintEventHandler(OnPaint);
        }
        /// <summary>
        /// Only stores the number; the label changes on the next repaint, because nothing here
        /// invalidates the control.
        /// </summary>
        public void SetIndex (int nIndex) { m_nIndex = nIndex; }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT extended style.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        /// <summary>
        /// Left empty so the area behind the control is never erased.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void OnPaint (object? sender, PaintEventArgs e)
        {
            if (m_bDirLeft)
            {
                e.Graphics.DrawString ("Cam-" + m_nIndex.ToString(), m_Font, m_br, 0, 0);
                // The arrow sits at y 12, below the 11-pixel label, and is scaled to 25 by 35.
                e.Graphics.DrawImage (m_imgArrows, 1, 12, 25, 35);
            }
            else
            {
                e.Graphics.DrawString("Cam-" + m_nIndex.ToString(), m_Font, m_br, 0, 0);
                // The label is the same; the right-pointing arrow is shifted to x 17.
                e.Graphics.DrawImage(m_imgArrows, 17, 12, 25, 35);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Font.Dispose();
                m_br.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
