/*
 * Point style that draws each data point as a horizontal line across the full layer width at the
 * point's pixel Y.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class HorizontalLine : PointStyle<DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes.Line>
    {
        protected override void PositionPoint(ILayer layer, DataPoint dataPoint)
        {
            base.PositionPoint(layer, dataPoint);

            Shape.Start = new Point(layer.Bounds.Left, Shape.Position.Y);
            Shape.End = new Point(layer.Bounds.Right, Shape.Position.Y);
        }

        /// <summary>
        /// Only Y is checked, inclusively against the viewport's top and bottom, since the line
        /// spans every X.
        /// </summary>
        protected override bool CanDrawShape(Rectangle viewportBounds)
        {
            return viewportBounds.Top <= Shape.Position.Y && Shape.Position.Y <= viewportBounds.Bottom;
        }
    }
}
