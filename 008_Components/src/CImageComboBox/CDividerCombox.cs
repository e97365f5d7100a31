using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CImageComboBox
{
    /// <summary>
    /// CCombobox whose list is split into sections by divider lines: DrawLine(n) draws a line of
    /// LineWidth pixels, in CBorderColor, above item n. Items given to DisabledItems are drawn
    /// grey and cannot be chosen. CommitedIndex / CommitedText hold the last choice made (by the
    /// user or in code), not an item only passed over while the list is open.
    /// </summary>
    public class CDividerCombox : CCombobox
    {
        private int m_iLineWidth = 1;
        private List<int> m_LineIndexes = new List<int>();
        private List<int> m_DisabledIndexes = new List<int>();
        private int m_iCommitedIndex = -1;

        public int LineWidth
        {
            get { return m_iLineWidth; }
            set
            {
                m_iLineWidth = value < 0 ? 0 : value;
                Invalidate();
            }
        }

        /// <summary>
        /// Draws a divider above the item at iIndex (usually Items.Count, before the next Add).
        /// </summary>
        public void DrawLine(int iIndex)
        {
            if (!m_LineIndexes.Contains(iIndex)) m_LineIndexes.Add(iIndex);
        }

        /// <summary>
        /// Removes every divider and every disabled mark, before the items are filled anew.
        /// </summary>
        public void ResetDrawLine()
        {
            m_LineIndexes.Clear();
            m_DisabledIndexes.Clear();
        }

        /// <summary>
        /// First index of the last section before the trailing item: the greatest divider index
        /// below Items.Count - 1, or 0 when there is none.
        /// </summary>
        public int LastLineIndex
        {
            get
            {
                int iLast = 0;
                foreach (int i in m_LineIndexes)
                {
                    if (i < Items.Count - 1 && i > iLast) iLast = i;
                }
                return iLast;
            }
        }

        public void DisabledItems(int iIndex)
        {
            if (!m_DisabledIndexes.Contains(iIndex)) m_DisabledIndexes.Add(iIndex);
        }

        public int CommitedIndex
        {
            get { return m_iCommitedIndex; }
        }

        public string CommitedText
        {
            get { return m_iCommitedIndex >= 0 && m_iCommitedIndex < Items.Count ? GetItemText(Items[m_iCommitedIndex]) : string.Empty; }
        }

        /// <summary>
        /// A disabled item is refused: the selection goes back to the committed one.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (m_DisabledIndexes.Contains(SelectedIndex))
            {
                SelectedIndex = m_iCommitedIndex < Items.Count ? m_iCommitedIndex : -1;
                return;
            }
            if (!DroppedDown) m_iCommitedIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            m_iCommitedIndex = SelectedIndex;
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || (e.State & DrawItemState.ComboBoxEdit) != 0) return;
            if (m_DisabledIndexes.Contains(e.Index))
            {
                using (SolidBrush back = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(back, e.Bounds);
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, CDisableTextColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            if (m_iLineWidth > 0 && e.Index > 0 && m_LineIndexes.Contains(e.Index))
            {
                using (Pen pen = new Pen(CBorderColor, m_iLineWidth))
                {
                    int y = e.Bounds.Top + m_iLineWidth / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left, y, e.Bounds.Right, y);
                }
            }
        }
    }
}
