using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DRAVEVIO.PLCRC.Common.Forms
{ 
        /// <summary>
        /// Painter class for tree glyphs
        /// </summary>
        public abstract class TreeGlyphsPainter
        {
            /// <summary>
            /// Gets or sets the node to paint.
            /// </summary>
            /// <value>The node.</value>
            public TreeGridViewNode Node { get; internal set; }

            /// <summary>
            /// Gets or sets the grid.
            /// </summary>
            /// <value>The grid.</value>
            public TreeGridView Grid { get; internal set; }

            /// <summary>
            /// Gets or sets the graphics context.
            /// </summary>
            /// <value>The graphics.</value>
            public Graphics Graphics { get; internal set; }

            /// <summary>
            /// Gets or sets the bounds.
            /// </summary>
            /// <value>The bounds.</value>
            public Rectangle Bounds { get; internal set; }

            /// <summary>
            /// Paints this instance.
            /// </summary>
            public void Paint ()
            {
                if (Grid.ShowLines && Grid.IndentLeaves)
                    DrawLines ();

                if (Grid.ShowPlusMinus && Node.IsExpandable)
                    DrawPlusMinus ();
            }

            /// <summary>
            /// Draws the lines.
            /// </summary>
            private void DrawLines ()
            {
                //dont draw lines for root
                if (Node.Level == 1 && !Grid.ShowRootLines) 
                    return;

                //get Rectangle with lines
                var rect = GetTreePartsRectangle ();
                
                //draw lines
                var linePen = new Pen (SystemBrushes.ControlDark, 1f) { DashStyle = DashStyle.Dot };
                using (linePen)
                {
                    if (Node.Parent.IsRoot == false)
                        DrawTopCenterLine (linePen, rect);

                    if (Node.IsLastSibling == false)
                        DrawCenterBottomLine (linePen, rect);

                    DrawCenterRightLine (linePen, rect);
                    DrawVerticalLinesForOtherNodes (linePen, rect);
                }
            }

            /// <summary>
            /// Draws the vertical lines for parent nodes.
            /// </summary>
            /// <param name="linePen">The line pen.</param>
            /// <param name="treePartsRect">The tree parts rect.</param>
            private void DrawVerticalLinesForOtherNodes (Pen linePen, Rectangle treePartsRect)
            {
                var parentParentNode = Node.Parent;
                var x = treePartsRect.Center ().X - Grid.Indent;

                while (parentParentNode.Parent != null)
                {
                    if (parentParentNode.Parent.IsRoot && !Grid.ShowRootLines)
                        return;

                    if (parentParentNode.HasChildren && parentParentNode.IsLastSibling == false)
                        Graphics.DrawLine (linePen, x, Bounds.Top, x, Bounds.Bottom);

                    parentParentNode = parentParentNode.Parent;
                    x -= Grid.Indent;
                }
            }

            /// <summary>
            /// Draws the center right line.
            /// </summary>
            /// <param name="linePen">The line pen.</param>
            /// <param name="rect">The rect.</param>
            private void DrawCenterRightLine (Pen linePen, Rectangle rect)
            {
                var rectCenter = rect.Center ();
                Graphics.DrawLine (linePen, rectCenter.X, rectCenter.Y, rect.Right, rectCenter.Y);
            }

            /// <summary>
            /// Draws the center bottom line.
            /// </summary>
            /// <param name="linePen">The line pen.</param>
            /// <param name="rect">The rect.</param>
            private void DrawCenterBottomLine (Pen linePen, Rectangle rect)
            {
                var rectCenter = rect.Center ();
                Graphics.DrawLine (linePen, rectCenter.X, rectCenter.Y, rectCenter.X, rect.Bottom);
            }

            /// <summary>
            /// Draws the top center line.
            /// </summary>
            /// <param name="linePen">The line pen.</param>
            /// <param name="rect">The rect.</param>
            private void DrawTopCenterLine (Pen linePen, Rectangle rect)
            {
                var rectCenter = rect.Center ();
                Graphics.DrawLine (linePen, rectCenter.X, rect.Top, rectCenter.X, rectCenter.Y);
            }

            /// <summary>
            /// Draws the plus minus.
            /// </summary>
            private void DrawPlusMinus ()
            {
                var rect = GetPlusMinusGlyphRectangle ();
                DrawPlusMinus (rect);
            }

            /// <summary>
            /// Does the actual rendering of the plus minus glyphs.
            /// </summary>
            /// <param name="rect">The rect.</param>
            protected abstract void DrawPlusMinus (Rectangle rect);

            /// <summary>
            /// Gets the prefered size of the plus minus glyph.
            /// </summary>
            /// <returns>Size in pixels.</returns>
            protected abstract int GetPlusMinusGlyphPreferedSize ();

            /// <summary>
            /// Gets the plus minus glyph rectangle.
            /// </summary>
            private Rectangle GetPlusMinusGlyphRectangle ()
            {
                return GetPlusMinusGlyphRectangle (Bounds, Node);
            }

            /// <summary>
            /// Gets the tree parts rectangle.
            /// </summary>
            private Rectangle GetTreePartsRectangle ()
            {
                return GetTreePartsRectangle (Bounds, Node);
            }

            /// <summary>
            /// Gets the plus minus glyph rectangle.
            /// </summary>
            /// <param name="bounds">The bounds.</param>
            /// <param name="node">The node.</param>
            public Rectangle GetPlusMinusGlyphRectangle (Rectangle bounds, TreeGridViewNode node)
            {
                var prefSize = GetPlusMinusGlyphPreferedSize ();
                var treePartsRect = GetTreePartsRectangle (bounds, node);

                var preferedSize = System.Math.Min (treePartsRect.Height, treePartsRect.Width);
                preferedSize = System.Math.Min (preferedSize, prefSize);

                var x = treePartsRect.X + (int) ((treePartsRect.Width - preferedSize + 0.5f) * 0.5f);
                var y = treePartsRect.Y + (int) ((bounds.Height - preferedSize + 0.5f) * 0.5f);

                return new Rectangle (x, y, preferedSize, preferedSize);
            }

            /// <summary>
            /// Gets the tree parts rectangle.
            /// </summary>
            /// <param name="bounds">The bounds.</param>
            /// <param name="node">The node.</param>
            static internal Rectangle GetTreePartsRectangle (Rectangle bounds, TreeGridViewNode node)
            {
                var indent = node.Grid.Indent;
                var x = bounds.X + indent * (node.Level - 1);
                
                return new Rectangle (x, bounds.Y, indent, bounds.Height);
            }        
        }   
}
