/*
 * Builds a LinearTransformation that sends the axis's internal minimum to AxisInfo's minimum pixel
 * and its maximum to the maximum pixel; for example, pixels 100 to 300 with a range of 0 to 50
 * give scale 4 and offset 100. When minimum equals maximum the division gives a non-finite scale
 * and offset, which LinearTransformation replaces with 1 and 0.
 */
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    internal class LinearTransformationProvider : ITransformationProvider
    {
        readonly Axis axis;

        public LinearTransformationProvider(Axis axis)
        {
            this.axis = axis;
        }

        #region ITransformationProvider Members

        public Transformation CreateTransformation(Rectangle bounds)
        {
            double pixels = axis.AxisInfo.ToPixelMaximum(bounds) - axis.AxisInfo.ToPixelMinimum(bounds);
            double scale = pixels / (axis.InternalMaximum - axis.InternalMinimum);

            double center = axis.AxisInfo.ToPixelMinimum(bounds) - (axis.InternalMinimum * scale);

            var transformation = new LinearTransformation(scale, center);
            return transformation;
        }
        #endregion
    }
}
