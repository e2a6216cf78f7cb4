using System.Windows.Forms;
using System.Drawing;
using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Header cell without a glyph
    /// </summary>
    public class EmptyRowHeaderCell : DataGridViewRowHeaderCell
    {
        /// <summary>
        /// Paints the specified header cell.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="clipBounds">The clip bounds.</param>
        /// <param name="cellBounds">The cell bounds.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="cellState">State of the cell.</param>
        /// <param name="value">The value.</param>
        /// <param name="formattedValue">The formatted value.</param>
        /// <param name="errorText">The error text.</param>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="advancedBorderStyle">Advanced border style.</param>
        /// <param name="paintParts">The paint parts to draw.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification = "signature from base class overriden.")]
        protected override void Paint (Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            graphics.FillRectangle (SystemBrushes.Control, cellBounds);
            graphics.DrawLine (SystemPens.ControlDark, cellBounds.Right-1, cellBounds.Top, cellBounds.Right-1, cellBounds.Bottom);
        }
    }
}
