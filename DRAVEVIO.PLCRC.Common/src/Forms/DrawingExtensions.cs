using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public static class DrawingExtensions
    {
        /// <summary>
        /// Trims some pixels left of the rectangle.
        /// </summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="pixels">Count of pixels to trim.</param>
        /// <returns>New Rectangle</returns>
        public static Rectangle TrimLeft(this Rectangle rect, int pixels)
        {
            return Rectangle.FromLTRB(rect.Left + pixels, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// Trims some pixels right of the rectangle.
        /// </summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="pixels">The pixels.</param>
        public static Rectangle TrimRight(this Rectangle rect, int pixels)
        {
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right - pixels, rect.Bottom);
        }

        /// <summary>
        /// Gets the center of a rectangle.
        /// </summary>
        /// <param name="rect">The rectangle.</param>
        public static Point Center(this Rectangle rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// Sets the cell bounds.
        /// </summary>
        /// <param name="BasePaintEventArgs">The e.</param>
        /// <param name="bounds">The bounds.</param>
        /// <remarks>Uses reflection because the autoProp is internal.</remarks>
        public static void SetCellBounds(this DataGridViewCellPaintingEventArgs BasePaintEventArgs, Rectangle bounds)
        {
            typeof(DataGridViewCellPaintingEventArgs).GetField("cellBounds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(BasePaintEventArgs, bounds);
        }

        /// <summary>
        /// Sets the DataGridView.
        /// </summary>
        /// <param name="BasePaintEventArgs">The e.</param>
        /// <param name="view">The view.</param>
        /// <remarks>Uses reflection because the autoProp is internal.</remarks>
        public static void SetDataGridView(this DataGridViewCellPaintingEventArgs BasePaintEventArgs, DataGridView view)
        {
            typeof(DataGridViewCellPaintingEventArgs).GetField("dataGridView", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(BasePaintEventArgs, view);
        }
    }
}
