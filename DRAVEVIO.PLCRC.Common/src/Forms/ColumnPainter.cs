/*
 * Paints over a column of the filtered grid around the grid's own painting: before, the column's
 * filter control is put back over its header; after, the sort direction glyph and the column's
 * place in a multi-column sort are drawn into the header.
 */
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.Properties;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public abstract class ColumnPainter
    {
        protected ColumnPainter(DataGridViewColumn column)
        {
            Column = column;
        }

        public DataGridViewColumn Column { get; private set; }

        public abstract void PrePaint(Graphics graphics);

        public abstract void PostPaint(Graphics graphics);
    }

    internal class ColumnPainterInternal : ColumnPainter
    {
        private readonly DataGridViewConnection _connection;

        public ColumnPainterInternal(DataGridViewColumn column, DataGridViewConnection connection)
            : base(column)
        {
            _connection = connection;
        }

        public override void PrePaint(Graphics graphics)
        {
            var filteredColumn = Column as IFilteredColumnInfo;
            if (filteredColumn != null)
                filteredColumn.Refresh();
        }

        public override void PostPaint(Graphics graphics)
        {
            var grid = Column.DataGridView;
            var sortOrder = _connection.GetSortOrder(Column);
            if (grid == null || sortOrder == SortOrder.None)
                return;

            var bounds = grid.GetCellDisplayRectangle(Column.Index, -1, false);
            if (bounds.Width == 0)
                return;

            var icon = sortOrder == SortOrder.Ascending ? Resources.SortUp : Resources.SortDown;
            var iconBounds = new Rectangle(bounds.Right - icon.Width - 2, bounds.Y + 2, icon.Width, icon.Height);
            graphics.DrawIcon(icon, iconBounds);
            TextRenderer.DrawText(graphics, _connection.GetColumnSortableOrder(Column), grid.Font,
                new Rectangle(iconBounds.X - 16, iconBounds.Y, 16, icon.Height), grid.ColumnHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right);
        }
    }
}
