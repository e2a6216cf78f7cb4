using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    /// <summary>
    /// Represents an axis that displays numeric values on a logarithmic scale.
    /// </summary>
    public class YLogarithmAxis : YAxis
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YLogarithmAxis"/> class.
        /// </summary>
        /// <param name="gestureses">The gestures for given axis.</param>
        public YLogarithmAxis(
            params Gesture[] gestureses)
            : this(YAxisAlign.Left, gestureses)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YLogarithmAxis"/> class.
        /// </summary>
        /// <param name="align">
        /// The alignment:
        /// <see cref="F:DRAVEVIO.PLCRC.Common.AutoGraph.Axes.YAxisAlign.Left"/> or 
        /// <see cref="F:DRAVEVIO.PLCRC.Common.AutoGraph.Axes.YAxisAlign.Right"/>.
        /// </param>
        /// <param name="gestureses">The gestures for given axis.</param>
        public YLogarithmAxis(
            YAxisAlign align,
            params Gesture[] gestureses)
            : base(align)
        {
            TickFormat = new LogarithmTickFormat();

            Gestures.Add(new DragGesture(new LinearAxisResizeAction(this)));
            Gestures.AddRange(gestureses);
        }

        /// <summary>
        /// Creates the transformation provider.
        /// </summary>
        /// <returns>
        /// The <see cref="Axes.LogarithmTransformationProvider"/>.
        /// </returns>
        protected override ITransformationProvider CreateTransformationProvider()
        {
            var provider = new LogarithmTransformationProvider(this);

            return provider;
        }

        /// <summary>
        /// Computes the automatic <see cref="VirtualAxis.Range"/>.
        /// </summary>
        /// <param name="sourceMin">The minimum of the range.</param>
        /// <param name="sourceMax">The maximum of the range.</param>
        /// <returns>
        /// Computed <see cref="VirtualAxis.Range"/>.
        /// </returns>
        protected override Range ComputeAutoRange(
            double sourceMin,
            double sourceMax)
        {
            return new Range(sourceMin, sourceMax);
        }

        /// <summary>
        /// Computes the maximum data-value.
        /// </summary>
        /// <returns>Computed maximum data-value.</returns>
        protected override double ComputeMaximumData()
        {
            Range range = ComputeDecadeRange(
                base.ComputeMinimumData(),
                base.ComputeMaximumData());

            return range.Maximum;
        }

        /// <summary>
        /// Computes the minimum data-value.
        /// </summary>
        /// <returns>Computed minimum data-value.</returns>
        protected override double ComputeMinimumData()
        {
            Range range = ComputeDecadeRange(
                base.ComputeMinimumData(), 
                base.ComputeMaximumData());

            return range.Minimum;
        }

        private static Range ComputeDecadeRange(
            double lineraMinimum,
            double linearMaximum)
        {
            var s = LogarithmTickComputation.ComputeDecade(lineraMinimum, Math.Floor);
            var e = LogarithmTickComputation.ComputeDecade(linearMaximum, Math.Ceiling);

            var decadeMin = LogarithmTickComputation.ComputeDecadeValue(s);
            var decadeMax = LogarithmTickComputation.ComputeDecadeValue(e);

            if (
                e - s == 0)
            {
                if (
                    lineraMinimum < decadeMin)
                {
                    return new Range(
                        LogarithmTickComputation.ComputeDecadeValue(s - 1),
                        decadeMax);
                }
                else if (
                    linearMaximum >= decadeMax)
                {
                    return new Range(
                        decadeMin,
                        LogarithmTickComputation.ComputeDecadeValue(e + 1));
                }
            }

            return new Range(
                decadeMin, 
                decadeMax);
        }
    }
}
