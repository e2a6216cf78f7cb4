using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Infrastructure class for painting glyphs using system rendering capabilities.
    /// </summary>
    internal class SystemTreeGlyphsPainter : TreeGlyphsPainter
    {
        /// <summary>
        /// VisualStyleRendere for open tree glyph.
        /// </summary>
        private static readonly VisualStyleRenderer TreeViewGlyphOpenedRenderer = VisualStyleRenderer.IsSupported ? new VisualStyleRenderer (VisualStyleElement.TreeView.Glyph.Opened) : null;

        /// <summary>
        /// VisualStyleRendere for closed tree glyph.
        /// </summary>
        private static readonly VisualStyleRenderer TreeViewGlyphClosedRenderer = VisualStyleRenderer.IsSupported ? new VisualStyleRenderer (VisualStyleElement.TreeView.Glyph.Closed) : null;

        /// <summary>
        /// Draws the plus minus.
        /// </summary>
        /// <param name="rect">The rect.</param>
        protected override void DrawPlusMinus (Rectangle rect)
        {
            if (Node.State == ExpandedState.Collapsed)
            {
                DrawClosedTreeNode (rect);
                return;
            }

            DrawOpenedTreeNode (rect);
        }

        /// <summary>
        /// Gets the prefered size of the plus minus.
        /// </summary>
        protected override int GetPlusMinusGlyphPreferedSize ()
        {
            return (int) (Grid.Indent / 1.5 + 0.5);
        }

        /// <summary>
        /// Draws the tree node.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="isOpened">if set to <c>true</c> [is open].</param>
        private void DrawTreeNode (Rectangle rectangle, bool isOpened)
        {
            var halfHeight = (rectangle.Y + rectangle.Height / 2f) + 0.5f; //must add 0.5 or the glyph shifts
            var halfWidth = (rectangle.X + rectangle.Width / 2f) + 0.5f; //must add 0.5 or the glyph shifts
            
            var blackLine = new Pen (Color.Black, 1.5f);
            var rect = new RectangleF (rectangle.X + 1.5f, rectangle.Y + 1.5f, rectangle.Width - 2f, rectangle.Height - 2f);
            
            Graphics.FillRectangle (Brushes.WhiteSmoke, rect);
            Graphics.DrawRectangles (blackLine, new[] { rect }); //draw rect and fill
            Graphics.DrawLine (blackLine, rect.X + 1.5f, halfHeight, rect.Right - 1.5f, halfHeight);
            blackLine.Dispose ();

            if (isOpened == false)
            {
                Graphics.DrawLine (Pens.Black, halfWidth, rect.Y + 1.5f, halfWidth, rect.Bottom - 1.5f);
            }
        }

        /// <summary>
        /// Draws the closed tree node.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        private void DrawClosedTreeNode (Rectangle rectangle)
        {
            if (TreeViewGlyphClosedRenderer != null)
            {
                TreeViewGlyphClosedRenderer.DrawBackground (Graphics, rectangle);
            }
            else
            {
                DrawTreeNode (rectangle, false);
            }
        }

        /// <summary>
        /// Draws the open tree node.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        private void DrawOpenedTreeNode (Rectangle rectangle)
        {
            if (TreeViewGlyphOpenedRenderer != null)
            { 
                TreeViewGlyphOpenedRenderer.DrawBackground (Graphics, rectangle);
            }
            else
            {
                DrawTreeNode (rectangle, true);
            }
        }
    }
}
