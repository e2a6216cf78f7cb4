/*
 * Provides an X axis whose tick labels show the milliseconds elapsed since a reference date
 * instead of absolute dates. CreateXAxis builds a date-time axis and creates tick limits bound to
 * it. It copies ReferenceDate into those limits and installs a tick format whose computations all
 * reuse the same limits. ReferenceDate must be set before CreateXAxis, because a later change does
 * not reach an axis already created.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
    public class NAutoGraphDifferentialXAxis : NAutoGraphXAxisBase
    {
        /// <summary>
        /// Tick limits kept within the DateTime tick range, with labels relative to ReferenceDate.
        /// </summary>
        private class RefNumberTickLimits : NumberTickLimits
        {
            public RefNumberTickLimits(DRAVEVIO.PLCRC.Common.AutoGraph.Axes.Axis axis) : base(axis) { }
            public DateTime ReferenceDate { private get; set; }

            /// <summary>
            /// Starts one increment before First so a tick can fall just left of the range, unless
            /// that would drop below the smallest DateTime tick value. For example, First 100 and
            /// Inc 300 give -200, which is below zero, so 100 is used.
            /// </summary>
            protected override double ComputeBeginValue() {
                var beginValue = First - Inc;
                if(beginValue < DateTime.MinValue.Ticks)
                    return First;
                return beginValue;
            }

            /// <summary>
            /// Ticks continue up to one increment past Last, but never beyond the largest DateTime
            /// tick value.
            /// </summary>
            protected override bool CanComputeTick(double currentValue) { return currentValue <= DateTime.MaxValue.Ticks && currentValue <= this.Last + this.Inc; }

            protected override Tick CreateTick(double value, TickType tickType) {
                var tickElement = this.ResolveElement(value);
                string tickLabel;
                var currentTimestamp = DateTimeTransformation.ToDateTime(value);
                // Example: a reference of 10:00:00.000 and a tick at 10:00:01.500 give the label
                // 1500. Ticks before the reference get negative labels.
                var difftimespan = new TimeSpan(currentTimestamp.Ticks - ReferenceDate.Ticks);
                tickLabel = difftimespan.TotalMilliseconds.ToString();

                return new Tick(value, tickLabel, tickElement, tickType);
            }
        }


        private class RefDateTimeAxis : WDateTimeXAxis
        {
            private class RefNumTickFormat : NumberTickFormat
            {
                private readonly RefNumberTickLimits _tickLimits;

                public RefNumTickFormat(RefNumberTickLimits tickLimits)
                {
                    if (tickLimits == null) throw new ArgumentNullException("tickLimits");
                    _tickLimits = tickLimits;
                }

                public override ITicksComputation CreateTickComputation(DRAVEVIO.PLCRC.Common.AutoGraph.Axes.Axis axis)
                {
                    return new RefNumberTickComputation(axis, _tickLimits);
                }

                private class RefNumberTickComputation : NumberTickComputation
                {
                    private readonly RefNumberTickLimits _tickLimits;

                    public RefNumberTickComputation(DRAVEVIO.PLCRC.Common.AutoGraph.Axes.Axis axis, RefNumberTickLimits tickLimits) : base(axis)
                    {
                        if (tickLimits == null) throw new ArgumentNullException("tickLimits");
                        _tickLimits = tickLimits;
                    }

                    /// <summary>
                    /// Returns the shared limits instead of new ones, so their ReferenceDate
                    /// applies to every computation.
                    /// </summary>
                    protected override NumberTickLimits CreateTickLimit()
                    {
                        return _tickLimits;
                    }
                }
            }

            public void SetTickFormat(RefNumberTickLimits tickLimits)
            {
                base.TickFormat = new RefNumTickFormat(tickLimits);
            }
        }

        internal override INAutoGraphXAxis CreateXAxis()
        {
            var wDateTimeXAxis = new RefDateTimeAxis();
            _tickLimits = new RefNumberTickLimits(wDateTimeXAxis);
            _tickLimits.ReferenceDate = ReferenceDate;
            wDateTimeXAxis.SetTickFormat(_tickLimits);
            return wDateTimeXAxis;
        }

        private RefNumberTickLimits _tickLimits;
        public DateTime ReferenceDate { private get; set; }
    }
}
