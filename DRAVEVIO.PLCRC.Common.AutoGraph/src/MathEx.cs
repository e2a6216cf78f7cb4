using System;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    ///     Helper math operations.
    /// </summary>
    public static class MathEx
    {
        /// <summary>
        ///     Floating point comparison epsilon.
        /// </summary>
        public const double Eps = 1e-3;

        /// <summary>
        ///     Rounds up upper limit of values to minor chart quarters.
        /// </summary>
        public const double Roundup = 1.001;

        /// <summary>
        ///     Computes logharitemic base 10 floor value.
        /// </summary>
        /// <param name="x">Number.</param>
        /// <returns>Floor value.</returns>
        public static int Ilog10(double x)
        {
            if (!(x > 0.0)) return -999;
            return (int)Math.Floor(Math.Log10(x));
        }

        /// <summary>
        ///     Computes distance between two points in the plane.
        /// </summary>
        /// <param name="first">First point.</param>
        /// <param name="last">Second point.</param>
        /// <returns>Distance between points.</returns>
        public static double Distance(Point first, Point last)
        {
            double diffX = last.X - first.X;
            double diffY = last.Y - first.Y;
            diffX = Math.Pow(diffX, 2);
            diffY = Math.Pow(diffY, 2);
            return Math.Sqrt(diffX + diffY);
        }

        /// <summary>
        ///     Computes distance between two points in the plane.
        /// </summary>
        /// <param name="first">First point.</param>
        /// <param name="last">Second point.</param>
        /// <returns>Distance between points.</returns>
        public static double Distance(Point first, PointF last)
        {
            double diffX = last.X - first.X;
            double diffY = last.Y - first.Y;
            diffX = Math.Pow(diffX, 2);
            diffY = Math.Pow(diffY, 2);
            return Math.Sqrt(diffX + diffY);
        }
    }
}
