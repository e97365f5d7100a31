using System.Windows.Forms;


namespace VMA
{
    public class CDataGridViewTBLinkColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Every cell in this column becomes a CDataGridViewTBLinkCell, so rows here must be
        /// CDataGridViewRow.
        /// </summary>
        public CDataGridViewTBLinkColumn()
            : base()
        {
            //Use the CDataGridViewTBLinkCell as the cell template.
            CellTemplate = new CDataGridViewTBLinkCell();
        }
    }
}
