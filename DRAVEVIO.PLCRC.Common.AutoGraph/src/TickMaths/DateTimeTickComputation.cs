using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    ///     Tick computation algorithm for DateTie axis.
    /// </summary>
    public class DateTimeTickComputation : TicksComputation<DateTimeTickLimits>
    {
        private const double Second = TimeSpan.TicksPerSecond;
        private const double Year = 365.0*TimeSpan.TicksPerDay;

        /// <summary>
        ///     Inicializes instance of DateTimeTickComputation with concrete DateTime axis.
        /// </summary>
        /// <param name="axis">DateTime axis.</param>
        public DateTimeTickComputation(Axis axis):base(axis)
        {
        }

        /// <summary>
        /// Gets valid tick factors.
        /// </summary>
        /// <returns>Valid factors.</returns>
        protected override int[] GetFactors()
        {
            return Factors.TimeFactors;
        }

        /// <summary>
        /// Computes number base from unit.
        /// </summary>
        /// <param name="unit">Displayed unit.</param>
        /// <returns>Number base.</returns>
        protected override double GetNumberBase(double unit)
        {
            return unit == 0 ? Second : Math.Pow(10, MathEx.Ilog10((MathEx.Roundup*Range)/unit) - 1)*unit;
        }

        /// <summary>
        /// Creates new instance of tick limits.
        /// </summary>
        /// <returns>Tick limits.</returns>
        protected override DateTimeTickLimits CreateTickLimit()
        {
            return new DateTimeTickLimits(Axis);
        }

        /// <summary>
        /// Computes unit for increment value.
        /// </summary>
        /// <returns>Unit for increment.</returns>
        protected override double GetUnitForIncrements()
        {
            if (Range > 10*Year) return 365;
            return Range < 30*Second ? Second : 0;
        }
    }
}
