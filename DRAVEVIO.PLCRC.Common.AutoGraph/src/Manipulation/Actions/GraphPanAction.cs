using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Moves the ranges of the graph's axes so that the content follows the dragging pointer.
    /// </summary>
    public class GraphPanAction : IAction
    {
        private readonly Graph graph;
        private Dictionary<Axis, Range> startRanges;
        private Dictionary<Axis, Transformation> startScales;

        public GraphPanAction(Graph graph)
        {
            this.graph = graph;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            Pan(history);
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            Pan(history);
            startRanges = null;
            graph.Invalidate();
        }

        private void Pan(IEnumerable<GestureInfo> history)
        {
            var axes = graph.YAxes.Cast<Axis>().ConcatSingle(graph.XAxis).ToList();
            if (startRanges == null)
            {
                startRanges = axes.ToDictionary(a => a, a => new Range(a.InternalMinimum, a.InternalMaximum));
                startScales = axes.ToDictionary(a => a, a => a.GetScale(a.Bounds));
            }
            var first = history.First().Location;
            var last = history.Last().Location;
            foreach (var axis in axes.Where(startRanges.ContainsKey))
            {
                var scale = startScales[axis];
                var delta = scale.PixelToValue(axis.AxisInfo.PositionSelector(first)) - scale.PixelToValue(axis.AxisInfo.PositionSelector(last));
                var range = startRanges[axis];
                axis.SetAxisRangeInternal(range.Minimum + delta, range.Maximum + delta, false);
            }
        }
    }
}
