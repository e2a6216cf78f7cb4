/*
 * Draws a connector from a data point label to the point it annotates. Both positions become
 * pixels through the viewport's transformations. The start is moved onto the label's box on the
 * side facing the base point. Nothing is drawn for other label types or when that start lies
 * outside the viewport.
 */
using System;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Labels
{
    public class LabelLine : LabelStyle
    {
        protected override void Draw(ICanvas canvas, Components.Label label)
        {
            var dataLabel = label as DataPointLabel;

            if (dataLabel == null)
                return;

            Transformation xt = dataLabel.Viewport.XTransformation;
            Transformation yt = dataLabel.Viewport.YTransformation;

            Point location = new Point(xt.ValueToPixel(dataLabel.Position.X), yt.ValueToPixel(dataLabel.Position.Y));
            Point basePoint = new Point(xt.ValueToPixel(dataLabel.BasePosition.X), yt.ValueToPixel(dataLabel.BasePosition.Y));

            location = TransformStartPoint(basePoint, location, dataLabel.Bounds.Size);

            if (!dataLabel.Viewport.Bounds.Contains(location))
                return;

            using (canvas.With.Pen(label.ForeColor, label.BorderSize).AndBrush(label.Background).AndFont(label.Font))
            {
                canvas.DrawLine(location, basePoint);
            }
        }

        private static Point TransformStartPoint(Point basePoint, Point location, Size size)
        {
            int x = TransformLocation(basePoint.X, location.X, size.Width);
            int y = TransformLocation(basePoint.Y, location.Y, size.Height);

            return new Point(x, y);
        }

        /// <summary>
        /// The box spans current to current + length. Wholly before the base, the far edge is used;
        /// wholly after, the near edge; otherwise the middle. E.g. current 100, length 40 gives 140
        /// for base 200, 100 for base 50 and 120 for base 120.
        /// </summary>
        private static int TransformLocation(int baseLocation, int current, int length)
        {
            var loc = current;
            var other = current + length;

            if (other <= baseLocation)
                return other;

            if (loc >= baseLocation)
                return loc;

            return (other - loc) / 2 + loc;
        }
    }
}
