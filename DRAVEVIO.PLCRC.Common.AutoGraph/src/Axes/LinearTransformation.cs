/*
 * Straight-line mapping between values and pixels; its two methods invert each other apart from
 * float and int rounding.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class LinearTransformation : Transformation
    {
        private readonly double offset;
        private readonly double scale = 1;

        //scale = (TargetMax - targetMin) / (valueMax - ValueMin)

        //offset = TargetMin - ValueMin * scale

        //Target = value * scale + offset

        public LinearTransformation(double scale, double offset)
        {
            // Zero, NaN or infinite inputs are replaced so that PixelToValue never divides by
            // zero; for example, scale 2 and offset 10 map value 5 to pixel 20, and pixel 20 back
            // to 5.
            if (scale == 0 || double.IsNaN(scale) || double.IsInfinity(scale))
                scale = 1;
            if (double.IsNaN(offset) || double.IsInfinity(offset))
                offset = 0;

            this.scale = scale;
            this.offset = offset;
        }

        public double Scale
        {
            get { return scale; }
        }

        public double Offset
        {
            get { return offset; }
        }

        public override double PixelToValue(int position)
        {
            return (position - Offset)/Scale;
        }

        public override float ValueToPixelF(double value)
        {
            return (float) (value*Scale + Offset);
        }
    }
}
