/*
 * Builds a LogarithmTransformation that spreads the decades between the internal minimum and
 * maximum over AxisInfo's pixel span; for example, 1 to 1000 over 300 pixels gives 3 decades of
 * 100 pixels, and since log10(1) is 0, the offset equals the minimum pixel. Both limits must be
 * positive for the logarithms to be finite.
 */
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    internal class LogarithmTransformationProvider : ITransformationProvider
    {
        readonly Axis axis;

        public LogarithmTransformationProvider(Axis axis)
        {
            this.axis = axis;
        }

        #region ITransformationProvider Members

        public Transformation CreateTransformation(Rectangle bounds) 
        {
            double pixels = axis.AxisInfo.ToPixelMaximum(bounds) - axis.AxisInfo.ToPixelMinimum(bounds);
            double decadeMaximium = System.Math.Log10(axis.InternalMaximum);
            double decadeMinimum = System.Math.Log10(axis.InternalMinimum);
            double decadeLength = pixels / (decadeMaximium - decadeMinimum);
            double decadeOffset = axis.AxisInfo.ToPixelMinimum(bounds) - (System.Math.Log10(axis.InternalMinimum) * decadeLength);

            return new LogarithmTransformation(decadeLength, decadeOffset);
        }
        #endregion
    }
}
