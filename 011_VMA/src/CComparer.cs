/*
 * Orders two grid rows by one column for ArrayList.Sort. Columns 0 and 1 compare the decimal held
 * in each image cell's ImageValue. Other columns compare as dates when both cell texts parse as
 * dates, and as culture-aware strings otherwise. Descending order negates the result.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VMA
{
    public class CComparer : IComparer
    {
        #region member

        private int m_iCol;
        private SortOrder m_Order;

        #endregion
        #region constructor

        public CComparer(int col, SortOrder order)
        {
            m_iCol = col;
            m_Order = order;
        }

        #endregion
        #region method

        public int Compare(object obj1, object obj2)
        {
            CDataGridViewRow row1 = (CDataGridViewRow)obj1;
            CDataGridViewRow row2 = (CDataGridViewRow)obj2;

            string strLeft, strRight;
            decimal intLeft, intRight;
            DateTime dateLeft, dateRight;

            int iValue = -1;
            switch (m_iCol)
            {
                case 0:
                case 1:
                    // The unboxing cast needs ImageValue to hold a boxed decimal; any other boxed
                    // type, even an int, throws InvalidCastException.
                    intLeft = (decimal)((CDataGridViewImageCell)row1.Cells[m_iCol]).ImageValue;
                    intRight = (decimal)((CDataGridViewImageCell)row2.Cells[m_iCol]).ImageValue;

                    iValue = Decimal.Compare(intLeft, intRight);

                    break;
                default:
                    strLeft = row1.Cells[m_iCol].Value.ToString();
                    strRight = row2.Cells[m_iCol].Value.ToString();

                    // Both texts must parse for a date comparison; if either fails, the pair falls
                    // back to string order.
                    if (DateTime.TryParse(strLeft, out dateLeft) && DateTime.TryParse(strRight, out dateRight))
                        iValue = DateTime.Compare(dateLeft, dateRight); 
                    else
                        iValue = String.Compare(strLeft, strRight);
                    break;
            }
         
            // Negating flips the order: a result of 1, where the left row is later, becomes -1, so
            // the later row sorts first.
            if (m_Order == SortOrder.Descending)
                iValue *= -1;

            return iValue;
        }

        #endregion
    }
}
