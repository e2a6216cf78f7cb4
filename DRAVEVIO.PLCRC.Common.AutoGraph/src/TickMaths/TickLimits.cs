using System;
using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    ///     Computed limits of ticks according to axis parameters.
    /// </summary>
    /// <remarks>
    ///     This class is parent of all tick limits caluclations.
    /// </remarks>
    public abstract class TickLimits
    {
        private readonly Axis axis;
        #region properties

        /// <summary>
        /// Gets first value of major tick.
        /// </summary>
        public double First { get; private set; }

        /// <summary>
        /// Gets increment between major ticks
        /// </summary>
        public double Inc { get; private set; }

        /// <summary>
        /// Gets last value of major tick.
        /// </summary>
        public double Last { get; private set; }

        /// <summary>
        /// Gets Minimum of associated axis.
        /// </summary>
        public double Minimum
        {
            get
            {
                return axis.InternalMinimum;
            }
        }

        /// <summary>
        /// Gets Maximum of associated axis.
        /// </summary>
        public double Maximum
        {
            get
            {
                return axis.InternalMaximum;
            }
        }
        #endregion

        #region constructor and destructor

        /// <summary>
        /// Initializes tick limits.
        /// </summary>
        /// <param name="axis">Axis.</param>
        protected TickLimits(Axis axis)
        {
            this.axis = axis;
            First = double.NaN;
            Last = double.NaN;
            Inc = double.NaN;
        }
       
        #endregion
        #region methods
        /// <summary>
        /// Sets values of hard limits
        /// </summary>
        /// <param name="rangeInterval"> limits</param>
        internal void SetLimits(RangeInterval rangeInterval)
        {
            First = rangeInterval.Minimum;
            Last = rangeInterval.Maximum;
            Inc = rangeInterval.Inc;
        }

        /// <summary>
        ///     Gets or sets custom expression for tick format.
        /// </summary>
        public string CustomFormat { get; set; }

        /// <summary>
        ///     Calculates formatted value for specified value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Formatted value.</returns>
        public string Format(double value)
        {
            var tick = CreateTick(value, TickType.Major);
            return tick.Label;
        }

        /// <summary>
        /// Calculates formated value for sepcified value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="element">Element type.</param>
        /// <typeparam name="T">Value type.</typeparam>
        /// <returns>Formatted value.</returns>
        public string Format<T>(T value, TickElement element) where T : IFormattable
        {
            if (CustomFormat.IsNotNullAndNotEmpty())
            {
                return value.ToString(CustomFormat, null);
            }
            var tickFormat = CreateTickFormatter();

            if (tickFormat == null) return String.Empty;
            var formatString = tickFormat.GetFormat(element);

            return value.ToString(formatString, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        ///     Computes startinng value for major tick computing algorithm.
        /// </summary>
        /// <returns>First value for major tick.</returns>
        protected virtual double ComputeBeginValue()
        {
            double beginValue = First - Inc;

            return double.IsNegativeInfinity(beginValue) ? First : beginValue;
        }

        /// <summary>
        ///     Stops algorithm for minor tick computation.
        /// </summary>
        /// <param name="currentValue">Value of current tick.</param>
        /// <returns>Wheter current value is in ticks limits.</returns>
        protected virtual bool CanComputeTick(double currentValue)
        {
            return currentValue <= (Last + Inc);
        }

        /// <summary>
        ///     Gets proper element for tick.
        /// </summary>
        /// <param name="d">Value of tick.</param>
        /// <returns>Element for tick.</returns>
        protected TickElement ResolveElement(double d)
        {
            if (d < First || d > Last) return TickElement.None;
            if (d == First) return TickElement.First;
            return d == Last ? TickElement.Last : TickElement.Regular;
        }
        #endregion
        #region methods

        /// <summary>
        /// Creates format of tick for best fit and prevents label overlaping.
        /// </summary>
        /// <returns>Format of ticks.</returns>
        protected abstract ITickFormatter CreateTickFormatter();

        /// <summary>
        ///     Creates list of major ticks according to specified parameters.
        /// </summary>
        /// <returns>Enumerable collection of computed ticks.</returns>
        public virtual IEnumerable<Tick> MajorTicks()
        {
            if (Inc != 0 && !Double.IsNaN(Inc))
            {
                var current = ComputeBeginValue();
                while (CanComputeTick(current))
                {
                    double transformed = TransformValue(current);
                    yield return CreateTick(transformed, TickType.Major);
                    current += Inc;
                }
            }
        }

        /// <summary>
        ///     Creates list of minor ticks according to major ticks.
        /// </summary>
        /// <returns>Enumerable collection of minor ticks.</returns>
        public virtual IEnumerable<Tick> MinorTick(List<Tick> majorTick, int minorTickCount)
        {
            for (int i = 1; i < majorTick.Count; i++)
            {
                var previous = majorTick[i - 1];
                var current = majorTick[i];
                double range = current.Position - previous.Position;
                double step = range/minorTickCount;
                for (double t = previous.Position; t < current.Position; t += step)
                {
                    yield return CreateTick(t, TickType.Minor);
                }
            }
        }

        /// <summary>
        ///     Creates tick from specified values.
        /// </summary>
        /// <param name="value">Tick value</param>
        /// <param name="tickType">Tick Type.</param>
        /// <returns>Tick.</returns>
        protected virtual Tick CreateTick(double value, TickType tickType)
        {
            var element = ResolveElement(value);
            var label = Format(value, element);
            return new Tick(value, label, element, tickType);
        }

        /// <summary>
        /// Recomputes value for special behavior. E.g. invert axis.
        /// </summary>
        /// <param name="value">Computed value of tick.</param>
        /// <returns>Transformed value.</returns>
        public virtual double TransformValue(double value)
        {
            return value;
        }
        #endregion
    }
}
