/*
 * Paints one cell of a TreeGridView. Paint stores the event arguments, adjusts the cell, clip and
 * content rectangles, adjusts the cell style and clips the Graphics. It then draws the background,
 * the tree glyphs (column 0 only), the content and a selection border, in that order. Every step
 * reads the same per-paint state, PaintEventArgs and the bounds fields, so the Adjust methods must
 * run before any drawing. The grid supplies the indent, grid-line, image and selection settings,
 * and subclasses can replace the virtual steps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class TreeGridViewCellPainter : IGridViewCellPainter
    {
        /// <summary>
        /// Width added when grid lines are hidden, so the cell covers the gap the line would
        /// otherwise take; also used in the border and full-row offsets.
        /// </summary>
        private const int OnePixel = 1;
        /// <summary>
        /// Left gap in pixels before the indent and glyphs in column 0.
        /// </summary>
        private const int FirstColumnContentPadding = 3;

        public TreeGridView Grid { get; private set; }

        public TreeGridViewNode Node { get { return PaintEventArgs.Node; } }

        public Graphics Graphics { get { return PaintEventArgs.Graphics; } }

        public int RowIndex { get { return PaintEventArgs.RowIndex; } }

        public int ColumnIndex { get { return PaintEventArgs.ColumnIndex; } }

        /// <summary>
        /// Set at the start of each Paint call; Node, Graphics, RowIndex and ColumnIndex all read
        /// through it.
        /// </summary>
        public TreeDataGridViewCellPaintingEventArgs PaintEventArgs { get; private set; }

        public TreeGlyphsPainter TreeGlyphsPainter { get; set; }

        public TreeGridViewCellPainter(TreeGridView grid)
        {
            this.Grid = grid;
        }

        /// <summary>
        /// Backing field so that Rectangle, a struct, can be changed in place by Intersect and by
        /// adding to Width or Height; a property would hand back a copy.
        /// </summary>
        private Rectangle m_clipBounds;
        public Rectangle ClipBounds
        {
            get { return m_clipBounds; }
            protected set { m_clipBounds = value; }
        }

        private Rectangle m_cellBounds;
        public Rectangle CellBounds
        {
            get { return m_cellBounds; }
            protected set { m_cellBounds = value; }
        }

        public Rectangle ContentBounds { get; protected set; }

        public bool IsSelected { get { return (PaintEventArgs.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected; } }

        public TreeGridViewSelectionAppearance SelectionStyle { get { return Grid.SelectionAppearance; } }

        public bool UseCustomSelectionStyle { get { return IsSelected && SelectionStyle != null; } }

        public bool PaintFolderNodeInSingleColumn
        {
            get
            {
                bool cancelFullRow = Grid.CancelFullRow(ColumnIndex);
                return Node.IsFolderNode && Grid.FullRowFolders && !cancelFullRow;
            }
        }

        /// <summary>
        /// When the custom selection style applies, the parts it paints itself are masked out of
        /// the requested parts.
        /// </summary>
        public DataGridViewPaintParts ActivePaintParts
        {
            get
            {
                if (UseCustomSelectionStyle)
                {
                    return PaintEventArgs.PaintParts & (~(SelectionStyle.PaintedParts));
                }
                else
                {
                    return PaintEventArgs.PaintParts;
                }
            }
        }

        /// <summary>
        /// Bounds are adjusted before SetClip so the clip uses the narrowed ClipBounds, and the
        /// style is adjusted before the background and content read CellStyle; all drawing runs
        /// inside the using scope of GraphicsStateSaver.
        /// </summary>
        public virtual void Paint(TreeDataGridViewCellPaintingEventArgs e)
        {
            PaintEventArgs = e;
            ClipBounds = e.ClipBounds;
            CellBounds = e.CellBounds;
            using (new GraphicsStateSaver(Graphics))
            {
                AdjustBounds();
                AdjustStyle();
                Graphics.SetClip(ClipBounds);
                PaintBackground();
                PaintTreeGlyphs();
                PaintContent();
                PaintBorder();
            }
        }

        private void AdjustBounds()
        {
            AdjustCellBounds();
            AdjustClipBounds();
            AdjustContentBounds();
        }

        protected virtual void AdjustCellBounds()
        {
            // A folder node in full-row mode unions its cell with the whole row, so its background
            // spans every column.
            if (PaintFolderNodeInSingleColumn)
                m_cellBounds = Rectangle.Union(m_cellBounds, GetFullRowBounds());
            if (!Grid.DrawHorizontalLines)
                m_cellBounds.Height += OnePixel;
            if (!Grid.DrawVerticalLines) 
                m_cellBounds.Width += OnePixel;
        }

        protected virtual void AdjustClipBounds()
        {
            // The clip is cut to the adjusted cell and then to the grid's inner area, so a widened
            // full-row cell does not paint over the row headers or the border.
            m_clipBounds.Intersect(CellBounds);
            m_clipBounds.Intersect(GetGridInnerBounds());
        }

        protected virtual void AdjustContentBounds()
        {
            var cntBounds = CellBounds;
            if (ColumnIndex == 0) 
                cntBounds = cntBounds.TrimLeft(FirstColumnContentPadding);
            // && binds tighter than ||, so folder nodes are indented in every column, while leaves
            // are indented only in column 0 and only with IndentLeaves set. Example: Indent 16 at
            // Level 2 trims 32 pixels.
            if (Grid.IndentLeaves && ColumnIndex == 0 || Node.IsFolderNode) 
                cntBounds = cntBounds.TrimLeft(Grid.Indent * Node.Level);

            ContentBounds = SetIconColumn(cntBounds);
        }

        private void AdjustStyle()
        {
            // A node colour replaces the cell's back colour; Color.Empty keeps the grid's style.
            if (Node.Color != Color.Empty)
                PaintEventArgs.CellStyle.BackColor = Node.Color;
            if (UseCustomSelectionStyle)
                SelectionStyle.ApplyIntoStyle(PaintEventArgs.CellStyle);
        }

        private void PaintBackground()
        {
            // Writes the adjusted, possibly full-row, bounds back so the base background painting
            // covers them.
            PaintEventArgs.CellBounds = CellBounds;
            PaintEventArgs.PaintBackground(ClipBounds, true);
        }

        protected virtual void PaintTreeGlyphs()
        {
            if (ColumnIndex != 0)
                return;
            TreeGlyphsPainter = CreateTreeGlypshPainter();
            TreeGlyphsPainter.Grid = Grid;
            TreeGlyphsPainter.Node = Node;
            TreeGlyphsPainter.Graphics = Graphics;
            // Glyphs get the full row width rather than the cell, minus the column-0 padding.
            TreeGlyphsPainter.Bounds = GetFullRowBounds().TrimLeft(FirstColumnContentPadding);
            TreeGlyphsPainter.Paint();
        }

        protected virtual void PaintContent()
        {
            Rectangle contentBounds = ContentBounds;
            Image image = Node.Image;
            // The node image is drawn only in column 0 with ShowImages on, and the content area
            // then starts after the image's width.
            if (ColumnIndex == 0 && image != null && Grid.ShowImages)
            {
                DrawImage(image, contentBounds);
                contentBounds = contentBounds.TrimLeft(image.Width);
            }

            // The event's CellBounds is overwritten again, now with the narrowed content area,
            // before the base content painting.
            PaintEventArgs.CellBounds = SetIconColumn(contentBounds, true);
            PaintEventArgs.PaintContent(ClipBounds);
        }

        protected virtual TreeGlyphsPainter CreateTreeGlypshPainter()
        {
            if (Grid.PlusMinusType == TreeGridViewPlusMinusType.Icon)
                return new ImageTreeGlyphsPainter();
            else
                return new SystemTreeGlyphsPainter();
        }

        protected virtual void PaintBorder()
        {
            if (!UseCustomSelectionStyle)
                return;

            // A zero border width skips the border; only the focus overlay is filled, over the
            // cell rather than the row.
            if (SelectionStyle.BorderWidth == 0)
            {
                if (SelectionStyle.FocusOverlayColor != Color.Empty)
                {
                    Graphics.FillRectangle(SelectionStyle.FocusBrush, CellBounds);
                }
                return;
            }

            Rectangle bounds = GetFullRowBounds();
            if (!Grid.DrawVerticalLines) 
                bounds.Width += OnePixel;
            // Shrinking by width + 1 and shifting by half the width keeps the pen stroke inside
            // the row. Example: BorderWidth 2 on a 300 x 22 row with vertical lines gives 297 x
            // 19, moved 1 pixel right and down.
            bounds.Width -= SelectionStyle.BorderWidth + OnePixel;
            bounds.Height -= SelectionStyle.BorderWidth + OnePixel;
            bounds.X += SelectionStyle.BorderWidth / 2;
            bounds.Y += SelectionStyle.BorderWidth / 2;
            if (SelectionStyle.FocusOverlayColor != Color.Empty)
            {
                Graphics.FillRectangle(SelectionStyle.FocusBrush, bounds);
            }
            Graphics.DrawRectangle(SelectionStyle.BorderPen, bounds);
        }

        private Rectangle GetFullRowBounds()
        {
            var rect = CellBounds;
            // Starts two pixels in, moves left by the scroll offset and right past the row headers
            // less one pixel. Example: headers 40 wide and scroll 10 give 2 - 10 + 39 = 31.
            rect.X = OnePixel + 1 - Grid.HorizontalScrollingOffset + (Grid.RowHeadersVisible ? Grid.RowHeadersWidth - 1 : 0);
            rect.Width = Grid.GetRowWidth();
            return rect;
        }

        protected void DrawImage(Image image, Rectangle rect)
        {
            // Draws at natural size, centred vertically: a 16-pixel image in a 20-pixel rectangle
            // starts 2 pixels down.
            Graphics.DrawImage(image, rect.X, rect.Y + (rect.Height - image.Height) / 2, image.Width, image.Height);
        }

        private Rectangle GetGridInnerBounds()
        {
            var gridDisplayRect = Grid.DisplayRectangle;
            int rowHeadersWidth = 0;
            if (Grid.RowHeadersVisible)
                rowHeadersWidth = Math.Max(rowHeadersWidth, Grid.RowHeadersWidth);
            gridDisplayRect = Rectangle.FromLTRB(rowHeadersWidth, gridDisplayRect.Top,
                gridDisplayRect.Right, gridDisplayRect.Bottom);
            if (Grid.BorderStyle != BorderStyle.None)
            {
                gridDisplayRect.Inflate(-OnePixel, -OnePixel);
            }
            return gridDisplayRect;
        }

        private Rectangle SetIconColumn(Rectangle bounds, bool isImageRequired = false)
        {
            // Header rows (negative index) and cells that are not DataGridViewImageCell keep their
            // bounds.
            if (RowIndex < 0)
                return bounds;
            bool iconColumnTest = Grid.Rows.SharedRow(RowIndex).Cells[ColumnIndex] is DataGridViewImageCell;
            if (!iconColumnTest)
                // only image columns are adjusted
                return bounds;

            if (isImageRequired)
            {
                // the image is painted by this painter
                Image image = PaintEventArgs.Value as Image;
                // The left edge moves one image width per level only when the value is an Image on
                // a non-folder node; any other value leaves the bounds as they are.
                if (image != null && !Node.IsFolderNode)
                {
                    int padding = image.Width;
                    return bounds.TrimLeft(padding * Node.Level);
                }
            }
            else
            {
                // the image is painted by the image column
                return bounds.TrimRight(Grid.Indent * Node.Level);
            }
            return bounds;
        }
    }
}
