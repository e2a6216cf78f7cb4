/*
 * Style contract for curves: draws a Curve, hit-tests a point in a layer, returns the data points
 * found at an axis position, and reports whether it can draw a given curve.
 */
using System.Collections.Generic;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing
{
  public interface ICurveStyle
  {
    void Draw(ICanvas canvas, Curve curve);

    bool HitTest(ILayer canvas, Curve curve, Point point);

    IEnumerable<DataPoint> ValueAt(Curve curve, double position);

    bool CanDraw(Curve curve);
  }
}
