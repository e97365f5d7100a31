/*
 * Tab control that accepts drops of grid row selections onto its tab headers. On drag enter it
 * allows Move only for a DataGridViewSelectedRowCollection. On drop, the tab whose header contains
 * the drop point is stored in CurrentTP before the DragDrop event is raised, so handlers read the
 * target page from it. Entering the control over a header shows a hand cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VMA
{
    public class CTabControl : TabControl
    {
        #region member

        private Container components = null;
        /// <summary>
        /// Null until the first drop on a header; afterwards it keeps the last target page.
        /// </summary>
        private TabPage m_CurrentTP = null;

        #endregion
        #region property

        public TabPage CurrentTP
        {
            get
            {
                return m_CurrentTP;
            }
        }

        #endregion
        #region constructor

        public CTabControl()
        {
            AllowDrop = true;
        }

        #endregion
        #region method

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            // Other data gets None and returns before base, so DragEnter handlers are not raised
            // for it.
            if (drgevent.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)) == false)
            {
                drgevent.Effect = DragDropEffects.None;
                return;
            }

            drgevent.Effect = DragDropEffects.Move;
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            Point pointToClient = new Point(drgevent.X, drgevent.Y);
            // Drag coordinates arrive in screen space and are converted to client space to match
            // GetTabRect.
            pointToClient = PointToClient(pointToClient);

            TabPage currentPage = GetTabPageByTab(pointToClient);
            // A drop outside every tab header is ignored, and DragDrop is not raised.
            if (currentPage != null)
            {
                m_CurrentTP = currentPage;
                base.OnDragDrop(drgevent);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The cursor changes, and MouseEnter is raised, only when the mouse enters over a tab
            // header.
            Point pointToClient = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            pointToClient = PointToClient(pointToClient);

            TabPage currentPage = GetTabPageByTab(pointToClient);
            if (currentPage != null)
            {
                Cursor = Cursors.Hand;
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Cursor = Cursors.Default;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Returns the first tab whose header rectangle contains pt, or null when none does.
        /// </summary>
        private TabPage GetTabPageByTab(Point pt)
        {
            TabPage currentPage = null;

            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(pt))
                {
                    currentPage = TabPages[i];
                    break;
                }                  
            }

            return currentPage;
        }

        #endregion
    }
}
