/*
 * Abstract two-way mapping between axis values and pixels; ValueToPixel truncates the float result
 * toward zero.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public abstract class Transformation
    {
        public abstract double PixelToValue(int position);

        public abstract float ValueToPixelF(double value);

        /// <summary>
        /// Snaps the value to its pixel and returns the smaller value distance to the two
        /// neighbouring pixels, which differ on a logarithmic scale.
        /// </summary>
        public double ValuesPerPixelAt(double value)
        {
            int pixel = ValueToPixel(value);

            value = PixelToValue(pixel);
            double prev = Math.Abs(PixelToValue(pixel - 1) - value);
            double next = Math.Abs(PixelToValue(pixel + 1) - value);

            return Math.Min(prev, next);
        }

        public int ValueToPixel(double value)
        {
            return (int) ValueToPixelF(value);
        }
    }
}
