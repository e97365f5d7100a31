/*
 * Adds to the grid's image cell an integer ImageValue, which holds -1 from construction until a
 * caller sets it.
 */
using System.Windows.Forms;
namespace VMA
{
    public class CDataGridViewImageCell : DataGridViewImageCell
    {
        private int m_ImageValue;
        public int ImageValue
        {
            get
            {
                return m_ImageValue;
            }
            set
            {
                m_ImageValue = value;
            }
        }
        public CDataGridViewImageCell()
        {
            m_ImageValue = -1;
        }
    }
}
