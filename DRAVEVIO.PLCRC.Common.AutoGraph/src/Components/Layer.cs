/*
 * Converts between data values and pixel positions with two scales, one per axis, stored by
 * SetViewportScale; conversions run in both directions and also report how many data units one
 * pixel covers at a given value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using System.Windows.Forms;
using System.ComponentModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class Layer : ILayer
    {
        /// <summary>
        /// Every conversion reads these scales at call time, so results follow whichever pair
        /// SetViewportScale stored last.
        /// </summary>
        private Transformation xVptScale;
        private Transformation yVptScale;
        
        [Category("Layout")]
        public Rectangle Bounds{ get; set; }

        public double XValuePerPixelAt(double value)
            => this.xVptScale.ValuesPerPixelAt(value);

        public double YValuePerPixelAt(double value)
            => this.yVptScale.ValuesPerPixelAt(value);

        public float ValueYToPixelF(double value)
            => this.yVptScale.ValueToPixelF(value);

        /// <summary>
        /// Uses ValueToPixel on both axes, so the result lands on whole pixels; TransformF keeps
        /// the fractional position.
        /// </summary>
        public Point Transform(DataPoint point)
            => new Point(
                this.xVptScale.ValueToPixel(point.X),
                this.yVptScale.ValueToPixel(point.Y));

        public PointF TransformF(DataPoint point)
            => new PointF(
                this.xVptScale.ValueToPixelF(point.X),
                this.yVptScale.ValueToPixelF(point.Y));

        /// <summary>
        /// Inverse mapping: a pixel position back to a data point through PixelToValue on each
        /// axis.
        /// </summary>
        public DataPoint Transform(Point point)
            => new DataPoint(
                this.xVptScale.PixelToValue(point.X),
                this.yVptScale.PixelToValue(point.Y));

        public void SetViewportScale(Transformation xScaleTransformationAxis, Transformation yScaleTransformationAxis)
        {
            this.xVptScale = xScaleTransformationAxis;
            this.yVptScale = yScaleTransformationAxis;
        }
    }
}
