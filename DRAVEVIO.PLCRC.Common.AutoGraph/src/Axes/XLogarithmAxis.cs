/*
 * Logarithmic horizontal axis: it swaps in the logarithm transformation and tick format, and
 * widens the data extent outward to whole decades, rounding the minimum's decade down and the
 * maximum's up.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class XLogarithmAxis : DoubleAxis
    {
        public XLogarithmAxis()
        {
            TickFormat = new LogarithmTickFormat();
        }

        protected override ITransformationProvider CreateTransformationProvider()
        {
            return new LogarithmTransformationProvider(this);
        }

        /// <summary>
        /// Both linear limits are computed even for one end, because ComputeDecadeRange needs both
        /// to handle the case where they share a decade.
        /// </summary>
        protected override double ComputeMaximumData()
        {
            double linearMinimum = base.ComputeMinimumData();
            double linearMaximum = base.ComputeMaximumData();
            Range dataRange = ComputeDecadeRange(linearMinimum, linearMaximum);
            return dataRange.Maximum;
        }

        protected override double ComputeMinimumData()
        {
            double linearMinimum = base.ComputeMinimumData();
            double linearMaximum = base.ComputeMaximumData(); 
            Range dataRange = ComputeDecadeRange(linearMinimum, linearMaximum);
            return dataRange.Minimum;
        }

        private static Range ComputeDecadeRange(double lineraMinimum, double linearMaximum)
        {
            double decadeMinimum = LogarithmTickComputation.ComputeDecade(lineraMinimum, Math.Floor);
            double decadeMaximum = LogarithmTickComputation.ComputeDecade(linearMaximum, Math.Ceiling);

            double valueMinimum = LogarithmTickComputation.ComputeDecadeValue(decadeMinimum);
            double valueMaximum = LogarithmTickComputation.ComputeDecadeValue(decadeMaximum);

            // When both ends round to the same decade, the range is widened by one decade,
            // downward if the minimum lies below that decade's value and upward otherwise, so the
            // two limits come from different decades.
            if(decadeMaximum - decadeMinimum == 0)
            {
                if(lineraMinimum < valueMinimum)                    
                {
                    return new Range(LogarithmTickComputation.ComputeDecadeValue(decadeMinimum - 1), valueMaximum); 
                }
                else
                {
                    return new Range(valueMinimum, LogarithmTickComputation.ComputeDecadeValue(decadeMaximum + 1));
                }
            }

            return new Range(valueMinimum, valueMaximum); 
        }
    }
}
