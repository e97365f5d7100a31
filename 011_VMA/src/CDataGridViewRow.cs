/*
 * A grid row that carries message data (an MKYI id, status, length text, mode) and the parent and
 * child links that let rows show as an expandable tree. A child row answers MsgID and Index from
 * its parent, so parent and child act as one logical entry, while PhysicalIndex still gives the
 * row's real position in the grid. Expand and Collapse hand the work to the owning CDataGridView
 * and then record the new state. Paint sets font and colors from the status image in column 1 and
 * from Status, right before the base row is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Wrapper;

namespace VMA
{
    public class CDataGridViewRow : DataGridViewRow 
    {
        /// <summary>
        /// Read only for non-child rows; the MsgID getter goes to the parent for a child row.
        /// </summary>
        private MKYI m_MsgID;
        private bool m_bIsExpanded;
        private bool m_bIsTree;
        private bool m_bIsChild;
        private bool m_bIsTrans;
        /// <summary>
        /// Logical position, -1 from the constructor until it is set; child rows report the
        /// parent's value instead.
        /// </summary>
        private int m_iIndex;
        private int m_iMode;
        /// <summary>
        /// Exposed by ParentRow only while IsChild is true. MsgID, Index and Paint dereference it
        /// for child rows, so a child row needs a parent assigned before those are used.
        /// </summary>
        private CDataGridViewRow m_ParentRow;
        /// <summary>
        /// ChildRow returns this only while IsTree is true, and null otherwise, even when a child
        /// was assigned.
        /// </summary>
        private CDataGridViewRow m_ChildRow;
        private CDefine.msgStatus m_Status;
        private string m_sLength;

        public MKYI MsgID
        {
            get
            {
                if(m_bIsChild)
                {
                    return m_ParentRow.MsgID;
                }
                else
                {
                    return m_MsgID; 
                }
            }
            set
            {
                m_MsgID = value;
            }
        }
        public bool IsExpanded
        {
            get
            {
                return m_bIsExpanded;
            }
            set
            {
                m_bIsExpanded = value;
            }
        }
        public bool IsTree
        {
            get
            {
                return m_bIsTree;
            }
            set
            {
                m_bIsTree = value;
            }
        }
        public bool IsChild
        {
            get
            {
                return m_bIsChild;
            }
            set
            {
                m_bIsChild = value;
            }
        }
        public bool IsTrans
        {
            get
            {
                return m_bIsTrans;
            }
            set
            {
                m_bIsTrans = value;
            }
        }
        /// <summary>
        /// Hides the base DataGridViewRow.Index: code holding a CDataGridViewRow reference gets
        /// this logical index, while code holding a plain DataGridViewRow reference gets the grid
        /// position, which is the value PhysicalIndex returns.
        /// </summary>
        public int Index
        {
            get
            {
                if (m_bIsChild)
                {
                    return m_ParentRow.Index;
                }
                else
                {
                    return m_iIndex;
                }
            }
            set
            {
                m_iIndex = value;
            }
        }
        public int Mode
        {
            get
            {
                return m_iMode;
            }
            set
            {
                m_iMode = value;
            }
        }
        public CDataGridViewRow ParentRow
        {
            get
            {
                if (m_bIsChild)
                {
                    return m_ParentRow;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                m_ParentRow = value;
            }
        }
        public CDataGridViewRow ChildRow
        {
            get
            {
                if (m_bIsTree)
                {
                    return m_ChildRow;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                m_ChildRow = value;
            }
        }
        /// <summary>
        /// base.Index is the row's real position in the grid, which the Index property above hides.
        /// </summary>
        public int PhysicalIndex
        {
            get
            {
                return base.Index;
            }
        }
        public CDefine.msgStatus Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }
        public string Length
        {
            get
            {
                return m_sLength;
            }
            set
            {
                m_sLength = value;
            }
        }

        public CDataGridViewRow()
            : base()
        {
           m_bIsExpanded = false;

            m_bIsChild = false;

            m_bIsTree = false;

            m_bIsTrans = false;

            m_iIndex = -1;

            m_Status = CDefine.msgStatus.STOPPED;

            // Zero length in the same text form that Length holds, shown until a real length is
            // assigned.
            m_sLength = "00:00:000";
        }
        /// <summary>
        /// The owning grid does the expanding and gets this row as argument. The cast throws if the
        /// row sits in a plain DataGridView, and DataGridView is null while the row is not yet
        /// added to a grid.
        /// </summary>
        public void Expand()
        {
            ((CDataGridView)this.DataGridView).Expand(this);
            m_bIsExpanded = true;
        }

        /// <summary>
        /// The grid gets the physical grid position here, not the logical Index.
        /// </summary>
        public void Collapse()
        {
            ((CDataGridView)this.DataGridView).Collapse(this.PhysicalIndex);
            m_bIsExpanded = false;
        }

        /// <summary>
        /// Fonts are compared by style, name, size and unit rather than by reference, so Paint can
        /// keep the current Font when it already fits and not allocate a new one on every repaint.
        /// A null current font never matches.
        /// </summary>
        private static bool FontMatches(Font f, Font baseFont, FontStyle style)
        {
            return f != null && f.Style == style && f.Name == baseFont.Name
                && f.Size == baseFont.Size && f.Unit == baseFont.Unit;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            // Status image values 6, 8 and 10 in column 1 make the row bold. Cells[1] must be a
            // CDataGridViewImageCell, or the cast throws.
            if ((((CDataGridViewImageCell)Cells[1]).ImageValue == 6)
                || (((CDataGridViewImageCell)Cells[1]).ImageValue == 8)
                    || (((CDataGridViewImageCell)Cells[1]).ImageValue == 10))
            {
                if (!FontMatches(this.DefaultCellStyle.Font, this.DataGridView.Font, FontStyle.Bold))
                    this.DefaultCellStyle.Font = new Font(this.DataGridView.Font, FontStyle.Bold);
            }
            else if(this.IsChild)
            {
                // A child row takes the parent's Font object, so it shows whatever bold or regular
                // font the parent's own Paint last set.
                this.DefaultCellStyle.Font = m_ParentRow.DefaultCellStyle.Font;
            }
            else
            {
                // A new regular Font is created only when the current one is missing or differs,
                // so repeated paints reuse the existing one.
                if (!FontMatches(this.DefaultCellStyle.Font, this.DataGridView.Font, FontStyle.Regular))
                    this.DefaultCellStyle.Font = new Font(this.DataGridView.Font, FontStyle.Regular);
            }
          
            // RUNNING and PAUSED rows get a fixed pale green background. Every other status goes
            // back to the system window colors. Selection colors are reset only in the else
            // branch, so a running row keeps whatever selection colors it had before.
            if((this.m_Status == CDefine.msgStatus.RUNNING)
                || (this.m_Status == CDefine.msgStatus.PAUSED))
            {
                this.DefaultCellStyle.BackColor = Color.FromArgb(198, 255, 198);
                this.DefaultCellStyle.ForeColor = Color.Black;
            } 
            else
            {
                this.DefaultCellStyle.BackColor = SystemColors.Window;
                this.DefaultCellStyle.ForeColor = Color.Black;
                this.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                this.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            }

            // Runs last so the style changes above already apply in this paint pass.
            base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
        }
    }
}
