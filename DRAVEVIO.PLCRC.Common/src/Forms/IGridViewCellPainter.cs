/*
 * Contract for painting tree grid cells using a settable tree-glyph painter.
 */
namespace DRAVEVIO.PLCRC.Common.Forms
{
    public interface IGridViewCellPainter
    {
        void Paint(TreeDataGridViewCellPaintingEventArgs e);
        TreeGlyphsPainter TreeGlyphsPainter { get; set; }
    }

}
