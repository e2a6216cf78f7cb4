using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Drags the indicator of a curve; dropped on another Y axis of the graph, the curve moves to
    /// that axis.
    /// </summary>
    public class CurveIndicatorMoveAction : IAction
    {
        private readonly Curve curve;
        private Rectangle? startBounds;

        public CurveIndicatorMoveAction(Curve curve)
        {
            this.curve = curve;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            var indicator = curve.DragLegend;
            if (!startBounds.HasValue)
                startBounds = indicator.Bounds;
            Point first = history.First().Location, last = history.Last().Location;
            var bounds = startBounds.Value;
            bounds.Offset(last.X - first.X, last.Y - first.Y);
            indicator.Bounds = bounds;
            indicator.IsDragged = true;
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            var indicator = curve.DragLegend;
            indicator.IsDragged = false;
            startBounds = null;
            var graph = indicator.Graph;
            if (graph == null)
                return;
            var target = graph.YAxes.FirstOrDefault(a => a.Visible && a.Bounds.Contains(history.Last().Location));
            if (target != null && graph.Curves[curve] != target)
                target.Move(curve);
            graph.Invalidate();
        }
    }
}
