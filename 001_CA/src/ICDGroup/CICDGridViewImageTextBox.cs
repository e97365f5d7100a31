/*
 * Grid column whose cells draw their text with a 20-pixel left indent and, when the cell value
 * matches the login or logout label, draw the matching icon at the cell's top-left. White icons
 * are used under the black theme and black icons under any other theme. Cells whose value matches
 * neither label paint as plain text. Errors during painting are logged and not rethrown.
 */
using System;
using CA.Main;
using GlobalData;
using System.Windows.Forms;
using System.Drawing;

namespace CA.ICDGroup
{
	#region DataGridViewImageTextColumn Class

	/// <summary>
	/// CICDGridViewImageTextBox
	/// </summary>
	public class CICDGridViewImageTextBox : DataGridViewTextBoxColumn
	{
		public CICDGridViewImageTextBox()
        {
            // Every cell the column creates is cloned from this template, so all rows get the icon
            // painting.
            this.CellTemplate = new CGridViewTextImageCell();
        }
	}

    /// <summary>
	/// Login / Logout Icons
	/// </summary>
	public class CGridViewTextImageCell : DataGridViewTextBoxCell
    {
		public CGridViewTextImageCell()
        {
            // The left padding shifts the text right, making room for an icon drawn at the cell's
            // left edge.
            this.Style.Padding = new Padding(20, 0, 0, 0);
        }

        protected override void Paint(Graphics graphics,
                Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value,
                object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
        {
            try
            {
                Bitmap img = null;

                // Background and text are painted first, so the icon is drawn on top of them.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    cellState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);

                if (CData.ThemeSetting == CData.Theme.Black)
                {

                    if (value.ToString().Equals(CConstant.GetInstance.btn_Log_in))
                    {
                        img = Properties.Resources.Login_white;

                    }
                    
                    else if (value.ToString().Equals(CConstant.GetInstance.btn_Log_out))
                    {
                        img = Properties.Resources.Logout_white;
                    }
                    
                }
                else
                {
                    if (value.ToString().Equals(CConstant.GetInstance.btn_Log_in))
                    {
                        img = Properties.Resources.Login_Black;

                    }
                    else if (value.ToString().Equals(CConstant.GetInstance.btn_Log_out))
                    {
                        img = Properties.Resources.Logout_Black;
                    }
                }

                if (img != null)
                {
                    // The container saves the graphics state, so the clip set next is undone by
                    // EndContainer and later cells are not clipped.
                    System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
                    graphics.SetClip(cellBounds);
                    
                    // The icon is drawn at its own size, 5 pixels below the cell top, and the clip
                    // cuts off anything outside the cell.
                    graphics.DrawImageUnscaled(img, cellBounds.X, cellBounds.Y + 5);
                    graphics.EndContainer(container);
                    img.Dispose();
                    img = null;
                }
                
            }
            catch (Exception Ex)
            {
                // The exception is swallowed here, so one failing cell does not stop the grid from
                // painting.
                LoggerIF.CErrorLog.writeError("[ICDGroup] - Paint"+Ex.Message.ToString());
            }
        }
    }
	#endregion
}
