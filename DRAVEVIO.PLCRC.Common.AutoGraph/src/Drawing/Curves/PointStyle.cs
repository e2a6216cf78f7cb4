/*
 * Draws and hit-tests curves as one marker shape per data point. A single Shape instance is reused
 * for every point. PositionPoint moves it to the point's pixel position, and only after that are
 * CanDrawShape, drawing or IsOver valid for that point. Overrides must keep that order.
 */
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public abstract class PointStyle<TShape> : CurveStyleBase where TShape:Shape, new()
    {
        protected readonly TShape Shape = new TShape();

        /// <summary>
        /// Extra pixels added to the point size when building the hit-test search window.
        /// </summary>
        protected virtual int HitTestMargin
        {
            get { return 1; }
        }

        public override bool CanDraw(Curve curve)
        {
            return curve.PointSize > 0;
        }

        public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
        {
            Shape.Size = curve.PointSize;
            foreach (var p in fragments.SelectMany(f => f.GetPoints()).Where(p => !p.IsEmpty))
            {
                PositionPoint(canvas, p);
                if (CanDrawShape(curve.Viewport.Bounds))
                {
                    Shape.DrawInside(canvas);
                    Shape.DrawOutline(canvas);
                }
            }
        }

        public override bool HitTest(ILayer layer, Curve curve, System.Drawing.Point point)
        {
            var dataPoint = layer.Transform(point);
            // Search half-width in data units is (PointSize + HitTestMargin) pixels at the mouse's
            // x; e.g. size 4 and 0.1 units per pixel gives ±0.5.
            var xHitPerPixel = layer.XValuePerPixelAt(dataPoint.X) * (curve.PointSize + HitTestMargin);

            Shape.Size = curve.PointSize;

            foreach (var fragment in curve.Points.GetFragments(dataPoint.X - xHitPerPixel, dataPoint.X + xHitPerPixel))
            {
                foreach (var p in fragment.GetPoints())
                {
                    PositionPoint(layer, p);

                    if (Shape.IsOver(point))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts positions inside the viewport bounds passed through Shrink(-2).
        /// </summary>
        protected virtual bool CanDrawShape(System.Drawing.Rectangle viewportBounds)
        {
            var bounds = viewportBounds.Shrink(-2);

            return bounds.Contains(this.Shape.Position);
        }

        protected virtual void PositionPoint(ILayer layer, DataPoint dataPoint)
        {
            this.Shape.Position = layer.Transform(dataPoint);
        }
    }
}
