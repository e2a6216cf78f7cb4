/*
 * Turns a completed graph zoom into a RangeChanged event carrying the new time span of the
 * date-time axis. The event is raised only after the base zoom handling has finished.
 */
using System;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Actions
{
    internal class CtGraphZoomAction : GraphZoomAction
    {
        public event EventHandler<RangeEventArgs<DateTime>> RangeChanged;

        public CtGraphZoomAction(Graph graph) : base(graph) { }

        protected override void OnSucceded(System.Collections.Generic.IEnumerable<Axis> actedAxes)
        {
            base.OnSucceded(actedAxes);

            // Single throws unless exactly one DateTimeAxis is among the zoomed axes, so a zoom
            // that touches none or several fails here.
            var actedXAxis = actedAxes.OfType<DateTimeAxis>().Single();
            var min = actedXAxis.Minimum;
            var max = actedXAxis.Maximum;

            if (RangeChanged != null)
            {
                RangeChanged(this, new RangeEventArgs<DateTime>(min, max));
            }
        }
    }
}
