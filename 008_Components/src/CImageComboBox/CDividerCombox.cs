using System.Drawing;
using System.Windows.Forms;

namespace Components.CImageComboBox
{
    /// <summary>
    /// CCombobox whose drop-down items are separated by a line of LineWidth pixels (0 for none),
    /// drawn in CBorderColor.
    /// </summary>
    public class CDividerCombox : CCombobox
    {
        private int m_iLineWidth = 1;

        public int LineWidth
        {
            get { return m_iLineWidth; }
            set
            {
                m_iLineWidth = value < 0 ? 0 : value;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // The divider goes under each list item but the last; the edit part (ComboBoxEdit)
            // has none.
            if (m_iLineWidth > 0 && e.Index > -1 && e.Index < Items.Count - 1 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                using (Pen pen = new Pen(CBorderColor, m_iLineWidth))
                {
                    int y = e.Bounds.Bottom - (m_iLineWidth + 1) / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left, y, e.Bounds.Right, y);
                }
            }
        }
    }
}
