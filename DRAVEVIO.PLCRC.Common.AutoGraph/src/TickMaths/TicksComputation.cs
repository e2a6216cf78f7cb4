using System;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    ///     Common logic for computing ticks and tick number of various axis.
    /// </summary>
    /// <typeparam name="TLimits">Type thata defines tick limits.</typeparam>
    public abstract class TicksComputation<TLimits> : ITicksComputation
        where TLimits : TickLimits
    {
        #region fields

        private readonly Axis axis;
        private readonly bool isAutoRange;
        private readonly Range axisRange;
        private readonly AutoRangeMode autoRangeMode;
        private readonly double range;

        #endregion

        #region properties

        /// <summary>
        /// Gets value of associated axis.
        /// </summary>
        protected Axis Axis
        {
            get
            {
                return axis;
            }
        }

        /// <summary>
        /// Gets range of axis.
        /// </summary>
        protected double Range
        {
            get
            {
                return range;
            }
        }
        #endregion

        #region constructor and destructor

        /// <summary>
        /// Default constructor. 
        /// </summary>
        /// <param name="axis">Axis to compute tick count and labels.</param>
        protected TicksComputation(Axis axis)
        {
            this.axis = axis;
            isAutoRange = axis.IsAutoRange;
            axisRange = axis.GetAxisRange(axis.IsAutoRange);
            range = axisRange.Maximum - axisRange.Minimum;
            autoRangeMode = axis.AutoRangeMode;
        }

        #endregion

        #region public methods

        /// <summary>
        ///     Heigh of axis in Pixels
        /// </summary>
        public double AxisLength { get; set; }

        /// <summary>
        /// Computes major ticks and minor ticks according to associated axis and its borders. 
        /// </summary>
        /// <returns>Ticks are informations about individual axis breaks.</returns>
        public TickLimits ComputeTicks(ICanvas canvas)
        {
            TLimits bestLimits = CreateTickLimit();

            if (!PreValidation()) return bestLimits;

            double unit = GetUnitForIncrements();
            double numberBase = GetNumberBase(unit);

            foreach (int factor in GetFactors())
            {
                double incrementValue = ComputeIncrementValue(factor, numberBase);
                double tickCount = ComputeTickCount(new RangeInterval(axisRange.Minimum, axisRange.Maximum, incrementValue));

                if (IsCountValid(tickCount))
                {
                    bestLimits.SetLimits(ComputeRange(incrementValue, axisRange));
                    double ticksPerPixel = (AxisLength / bestLimits.MajorTicks().Sum(d => CalculateTickLabelWidth(d, canvas)));
                    if (IsFactorValid(tickCount, ticksPerPixel))
                        return bestLimits;
                }
            }
            return bestLimits;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Basic check before ticks computation.
        /// </summary>
        /// <returns>True if inputs are valid otherwise false.</returns>
        private bool PreValidation()
        {
            if (range == 0 || double.IsNaN(range) || double.IsInfinity(range) || AxisLength < 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Creates new instance of tick limits.
        /// </summary>
        /// <returns>Tick limits.</returns>
        protected abstract TLimits CreateTickLimit();

        /// <summary>
        /// Computes unit for increment value.
        /// </summary>
        /// <returns>Unit for increment.</returns>
        protected abstract double GetUnitForIncrements();

        /// <summary>
        /// Gets valid tick factors.
        /// </summary>
        /// <returns>Valid factors.</returns>
        protected abstract int[] GetFactors();

        /// <summary>
        /// Computes number base from unit.
        /// </summary>
        /// <param name="unit">Displayed unit.</param>
        /// <returns>Number base.</returns>
        protected abstract double GetNumberBase(double unit);

        /// <summary>
        /// Computes tick inrement value for given factor from unit base.
        /// </summary>
        /// <param name="factor">Factor from valid factors.</param>
        /// <param name="numberBase">Unit base.</param>
        /// <returns>Value of increment.</returns>
        protected virtual double ComputeIncrementValue(double factor, double numberBase)
        {
            return factor * numberBase;
        }

        /// <summary>
        /// Computes axis range according to auto range mode.
        /// </summary>
        /// <param name="incrementValue">Value of increment.</param>
        /// <param name="actualRange">Actual axis range.</param>
        /// <returns>Axis range.</returns>
        protected virtual RangeInterval ComputeRange(double incrementValue, Range actualRange)
        {
            if (autoRangeMode == AutoRangeMode.FitToFullTicks && isAutoRange)
            {
                return ComputeRangeFitToFullTicks(incrementValue, actualRange);
            }
            else
            {
                return ComputeRangeFitToData(incrementValue, actualRange);
            }
        }

        /// <summary>
        /// Computes range such that minimum and maximum are modulo of Inc divisable number;
        /// data will may lay on boundaries.
        /// </summary>
        /// <param name="incrementValue">Increment value.</param>
        /// <param name="calculatedRange">Range computed by layout manager.</param>
        /// <returns>Range limits.</returns>
        private static RangeInterval ComputeRangeFitToFullTicks(double incrementValue, Range calculatedRange)
        {
            double minimum = Math.Floor((calculatedRange.Minimum / incrementValue) + MathEx.Eps) * incrementValue;
            double maximum = Math.Ceiling((calculatedRange.Maximum / incrementValue) - MathEx.Eps) * incrementValue;

            return new RangeInterval(minimum, maximum, incrementValue);
        }

        /// <summary>
        /// Computes range such hard limits are not exceeded with respect to data.
        /// </summary>
        /// <param name="incrementValue">Increment value.</param>
        /// <param name="calculatedRange">Calculated range.</param>
        /// <returns>Range limits.</returns>
        private static RangeInterval ComputeRangeFitToData(double incrementValue, Range calculatedRange)
        {
            double minimum = Math.Ceiling((calculatedRange.Minimum / incrementValue) - MathEx.Eps) * incrementValue;
            double maximum = Math.Floor((calculatedRange.Maximum / incrementValue) + MathEx.Eps) * incrementValue;

            return new RangeInterval(minimum, maximum, incrementValue);
        }

        /// <summary>
        /// Checks if increment divides range to reasonable number of ticks.
        /// </summary>
        /// <param name="tickCount">Tick count.</param>
        /// <returns>True if number of ticks is in limits.</returns>
        protected virtual bool IsCountValid(double tickCount)
        {
            if (tickCount < 2) return false;
            if (tickCount > 26) return false;

            return true;
        }

        /// <summary>
        /// Checks if number of ticks doesn't generate labels outside canvas 
        /// </summary>
        /// <param name="tickCount">Tick count.</param>
        /// <param name="tickRation">Reqiared size of label for one tick</param>
        /// <returns>True if number of ticks is pleasing</returns>
        protected bool IsFactorValid(double tickCount, double tickRation)
        {
            if ((tickCount < 7 && tickRation > 1.2f) || (tickRation) > 2.5)
                return true;
            return false;
        }

        /// <summary>
        /// Computes tick count for axis length.
        /// </summary>
        /// <param name="limits">Range limits.</param>
        /// <returns>Tick count.</returns>
        protected virtual double ComputeTickCount(RangeInterval limits)
        {
            return ((limits.Maximum - limits.Minimum) / limits.Inc);
        }

        private static int CalculateTickLabelWidth(Tick tick, ICanvas canvas)
        {
            return canvas.MeasureString(tick.Label).ToSize().Width;
        }
        #endregion
    }
}
