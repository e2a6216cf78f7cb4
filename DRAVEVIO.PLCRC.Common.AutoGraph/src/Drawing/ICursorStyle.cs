/*
 * Style contract that draws a SingleCursor on a canvas and tests whether a point hits it.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing
{
  public interface ICursorStyle
  {
    void Draw(ICanvas canvas, SingleCursor cursor);
    bool HitTest(SingleCursor cursor, Point position);
  }
}
