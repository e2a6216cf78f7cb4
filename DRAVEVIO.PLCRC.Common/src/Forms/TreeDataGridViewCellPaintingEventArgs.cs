using System;
using System.Windows.Forms;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.Forms {
    /// <summary>
    /// Event arguments for TreeDataGridView
    /// </summary>
    public class TreeDataGridViewCellPaintingEventArgs : DataGridViewCellPaintingEventArgs {
	    /// <summary>
        /// Initializes a new instance of the TreeDataGridViewCellPaintingEventArgs class.
        /// </summary>
        /// <param name="e">Base class for initialization.</param>
        /// <param name="node">TreeGridViewNode.</param>
        /// <param name="grid">TreeGridView.</param>
        public TreeDataGridViewCellPaintingEventArgs (DataGridViewCellPaintingEventArgs e, TreeGridViewNode node, TreeGridView grid)
            : base (grid, e.Graphics, e.ClipBounds, e.CellBounds, e.RowIndex, e.ColumnIndex, e.State, e.Value, e.FormattedValue, e.ErrorText, e.CellStyle, e.AdvancedBorderStyle, e.PaintParts) {
            DrawingExtensions.SetDataGridView (this, grid);
            Grid = grid;
            Node = node;
        }

        /// <summary>
        /// Initializes a new instance of the TreeDataGridViewCellPaintingEventArgs class.
        /// </summary>
        /// <param name="graphics">The graphics under paint.</param>
        /// <param name="clipBounds">The clip bounds.</param>
        /// <param name="cellBounds">The cell bounds.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="cellState">State of the cell.</param>
        /// <param name="value">The value.</param>
        /// <param name="formattedValue">The formatted value.</param>
        /// <param name="errorText">The error text.</param>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="advancedBorderStyle">The advanced border style.</param>
        /// <param name="paintParts">The paint parts.</param>
        /// <param name="node">The node.</param>
        /// <param name="grid">The grid.</param>
        public TreeDataGridViewCellPaintingEventArgs (Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, TreeGridViewNode node, TreeGridView grid)
            : base (grid, graphics, clipBounds, cellBounds, rowIndex, columnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts) {
            DrawingExtensions.SetDataGridView (this, grid);
            this.Node = node;
            this.Grid = grid;
        }

        /// <summary>
        /// Shadowed to make it setable.
        /// </summary>
        /// <value>The cell bounds.</value>
        new public Rectangle CellBounds {
            get { return base.CellBounds; }
            set {
                //reflection because its internal :(
                DrawingExtensions.SetCellBounds (this, value);
            }
        }

        /// <summary>
        /// Gets the node.
        /// </summary>
        /// <value>The node.</value>
        public TreeGridViewNode Node { get; private set; }

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public TreeGridView Grid { get; private set; }
    }
}
