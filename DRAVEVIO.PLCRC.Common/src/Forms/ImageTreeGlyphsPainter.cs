using System.Windows.Forms;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Infrastructure class for painting glyphs using images.
    /// </summary>
    internal class ImageTreeGlyphsPainter : TreeGlyphsPainter
    {
        /// <summary>
        /// Draws the plus minus.
        /// </summary>
        /// <param name="rect">The rect.</param>
        protected override void DrawPlusMinus (Rectangle rect)
        {
            var image = Grid.GetImage (Node.State);

            if (image == null)
                return;

            Graphics.DrawImage (image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Gets the prefered size of the plus minus glyph.
        /// </summary>
        /// <returns>Size in pixels.</returns>
        protected override int GetPlusMinusGlyphPreferedSize ()
        {
            return Grid.Indent;
        }
    }
}
