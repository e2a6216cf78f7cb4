using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    ///     Computation of number ticks.
    /// </summary>
    public class NumberTickComputation : TicksComputation<NumberTickLimits>
    {
        /// <summary>
        ///     Inicializes instance of data number tick computation with base axis.
        /// </summary>
        /// <param name="axis">Axis beeing computed.</param>
        public NumberTickComputation(Axis axis):base(axis)
        {
            
        }

        /// <summary>
        /// Gets valid tick factors.
        /// </summary>
        /// <returns>Valid factors.</returns>
        protected override int[] GetFactors()
        {
            return Factors.NumberFactors;
        }

        /// <summary>
        /// Computes number base from unit.
        /// </summary>
        /// <param name="unit">Displayed unit.</param>
        /// <returns>Number base.</returns>
        protected override double GetNumberBase(double unit)
        {
            return Math.Pow(10, MathEx.Ilog10((MathEx.Roundup * Range) / unit) - 1) * unit;
        }

        /// <summary>
        /// Creates new instance of tick limits.
        /// </summary>
        /// <returns>Tick limits.</returns>
        protected override NumberTickLimits CreateTickLimit()
        {
            return new NumberTickLimits(Axis);
        }

        /// <summary>
        /// Computes unit for increment value.
        /// </summary>
        /// <returns>Unit for increment.</returns>
        protected override double GetUnitForIncrements()
        {
            return 1;
        }
    }
}
