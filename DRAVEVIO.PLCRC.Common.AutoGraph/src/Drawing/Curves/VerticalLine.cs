/*
 * Point style that draws each data point as a vertical line across the full layer height at the
 * point's pixel X.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class VerticalLine :PointStyle<DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes.Line>
    {
        
        protected override void PositionPoint(ILayer layer, DataPoint dataPoint)
        {
            base.PositionPoint(layer, dataPoint);

            Shape.Start = new Point(Shape.Position.X, layer.Bounds.Top);
            Shape.End = new Point(Shape.Position.X, layer.Bounds.Bottom);
        }

        /// <summary>
        /// Only X is checked, inclusively against the viewport's left and right, since the line
        /// spans every Y.
        /// </summary>
        protected override bool CanDrawShape(Rectangle viewportBounds)
        {
            return viewportBounds.Left <= Shape.Position.X && Shape.Position.X <= viewportBounds.Right;
        }
    }
}
