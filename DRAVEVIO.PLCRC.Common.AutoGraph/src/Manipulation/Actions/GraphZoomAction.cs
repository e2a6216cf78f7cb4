using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Zooms the graph to the rectangle dragged over its viewport: the X axis to its width and the
    /// Y axes to its height (when it has one).
    /// </summary>
    public class GraphZoomAction : IAction, IActionPresenter
    {
        private readonly Graph graph;
        private Rectangle? selection;

        public GraphZoomAction(Graph graph)
        {
            this.graph = graph;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            selection = GetSelection(history);
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            var area = GetSelection(history);
            selection = null;
            if (area.Width < 2)
                return;

            var acted = new List<Axis>();
            var x = graph.XAxis.GetScale(graph.XAxis.Bounds);
            if (graph.XAxis.SetAxisRangeInternal(x.PixelToValue(area.Left), x.PixelToValue(area.Right), false))
                acted.Add(graph.XAxis);
            if (area.Height >= 2)
            {
                foreach (var axis in graph.YAxes.ToList())
                {
                    var y = axis.GetScale(axis.Bounds);
                    if (axis.SetAxisRangeInternal(y.PixelToValue(area.Bottom), y.PixelToValue(area.Top), false))
                        acted.Add(axis);
                }
            }
            OnSucceded(acted);
        }

        protected virtual void OnSucceded(IEnumerable<Axis> actedAxes)
        {
            graph.Invalidate();
        }

        private Rectangle GetSelection(IEnumerable<GestureInfo> history)
        {
            Point a = history.First().Location, b = history.Last().Location;
            var rectangle = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            return Rectangle.Intersect(rectangle, graph.Viewport.Bounds);
        }

        public bool CanDraw()
        {
            return selection.HasValue;
        }

        public void Draw(ICanvas canvas)
        {
            using (canvas.With.Pen(graph.ForeColor, 1, new[] { 4f, 2f }))
                canvas.DrawRectangle(selection.Value);
        }
    }
}
