/*
 * Plain numeric horizontal axis: each property passes its double straight to or from the inherited
 * internal field with no conversion or clamping, and the inherited range hook is raised again as a
 * typed RangeChanged event carrying the same two doubles.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public class DoubleAxis : XAxis
    {
        private static readonly object EventRangeChanged = new object();
        /// <summary>
        /// Fixed and current limits start at the extremes of double, so no range is constrained
        /// until one is set or computed.
        /// </summary>
        public DoubleAxis()
        {
            TickFormat = new NumberTickFormat();
            FixedMinimum = double.MinValue;
            FixedMaximum = double.MaxValue;
            Maximum = double.MaxValue;
            Minimum = double.MinValue;
            MinimumRange = 1e-8;
        }

        public double FixedMinimum
        {
            get { return FixedRange.Minimum; }
            set { FixedRange.Minimum = value; }
        }

        public double FixedMaximum
        {
            get { return FixedRange.Maximum; }
            set { FixedRange.Maximum = value; }
        }

        /// <summary>
        /// Minimum and Maximum have private setters; after construction they change only through
        /// SetRange or the inherited range logic.
        /// </summary>
        public double Minimum
        {
            get { return InternalMinimum; }
            private set { InternalMinimum = value; }
        }

        public double Maximum
        {
            get { return InternalMaximum; }
            private set { InternalMaximum = value; }
        }

        public double HardMinimum { get { return InternalHardMinimum; } set { InternalHardMinimum = value; } }

        public double HardMaximum { get { return InternalHardMaximum; } set { InternalHardMaximum = value; } }

        public double MinimumRange { get { return InternalMinimumRange; } set { InternalMinimumRange = value; } }

        public double DefaultMinimum { get { return InternalDefaultMinimum; } set { InternalDefaultMinimum = value; } }

        public double DefaultMaximum { get { return InternalDefaultMaximum; } set { InternalDefaultMaximum = value; } }

        public double DefaultAutoRangeMinimum { get { return InternalDefaultMimimumAutoRange; } set { InternalDefaultMimimumAutoRange = value; } }

        public double DefaultAutoRangeMaximum { get { return InternalDefaultMaximumAutoRange; } set { InternalDefaultMaximumAutoRange = value; } }

        /// <summary>
        /// Passes the limits to SetAxisRange exactly as given; unlike DateTimeAxis.SetRange, this
        /// method makes no order check.
        /// </summary>
        public void SetRange(double minimum, double maximum)
        {
            SetAxisRange(minimum, maximum);
        }

        public event EventHandler<RangeEventArgs<double>> RangeChanged
        {
            add { Events.AddHandler(EventRangeChanged, value); }
            remove { Events.RemoveHandler(EventRangeChanged, value); }
        }

        protected virtual void OnRangeChanged(RangeEventArgs<double> e)
        {
            // Looks up the handlers by the static key; when none were added, the event is skipped.
            var handler = Events[EventRangeChanged] as EventHandler<RangeEventArgs<double>>;
            if (handler == null)
                return;
            handler(this, e);
        }

        /// <summary>
        /// Wraps the same limits in a new RangeEventArgs&lt;double&gt; so that RangeChanged
        /// handlers receive this axis as sender.
        /// </summary>
        protected override void OnAxisRangeChangedInternal(RangeEventArgs<double> e)
        {
            OnRangeChanged(new RangeEventArgs<double>(e.Minimum, e.Maximum));
        }
    }
}
