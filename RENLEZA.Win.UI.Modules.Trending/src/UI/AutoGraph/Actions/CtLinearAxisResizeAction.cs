/*
 * Reports a completed linear axis resize as a RangeChanged event, after converting the axis's
 * numeric bounds to DateTime values.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Actions
{
    internal class CtLinearAxisResizeAction : LinearAxisResizeAction
    {
        public event EventHandler<RangeEventArgs<DateTime>> RangeChanged;

        public CtLinearAxisResizeAction(Axis axis) : base(axis) { }

        protected override void OnSucceded(Range axisRange)
        {
            base.OnSucceded(axisRange);
            // The conversion runs only when a subscriber exists; with none, the resize ends after
            // the base handling.
            if (RangeChanged != null)
            {
                var min = DateTimeTransformation.ToDateTime(axisRange.Minimum);
                var max = DateTimeTransformation.ToDateTime(axisRange.Maximum);
                RangeChanged(this, new RangeEventArgs<DateTime>(min, max));
            }
        }
    }
}
