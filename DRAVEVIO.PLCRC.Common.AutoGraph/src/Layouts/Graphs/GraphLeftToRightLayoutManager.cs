using System;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Graphs
{
    /// <summary>
    /// Lays out the graphs of a container left to right in the given number of columns, row after
    /// row, over the container's bounds less its margin; a visible legend takes the bottom.
    /// </summary>
    public class GraphLeftToRightLayoutManager : ILayoutManager
    {
        private readonly int columns;

        public GraphLeftToRightLayoutManager(int columns)
        {
            this.columns = Math.Max(1, columns);
        }

        public void DoLayout(ICanvas measure, GraphComponent component)
        {
            var container = component as GraphContainer;
            if (container == null)
                return;

            var area = container.Bounds.Shrink(container.Margin);
            var legend = container.NLegend;
            if (legend.Visible)
            {
                int height = Math.Min(area.Height, legend.MeasureHeight(area));
                legend.Bounds = new Rectangle(area.Left, area.Bottom - height, area.Width, height);
                area.Height -= height;
            }

            var graphs = container.Graphs.Where(g => g.Visible).ToList();
            if (graphs.Count == 0)
                return;
            int rows = (graphs.Count + columns - 1) / columns;
            int width = area.Width / Math.Min(columns, graphs.Count);
            int rowHeight = area.Height / rows;
            for (int i = 0; i < graphs.Count; i++)
            {
                var cell = new Rectangle(area.Left + i % columns * width, area.Top + i / columns * rowHeight, width, rowHeight);
                graphs[i].Bounds = cell.Shrink(graphs[i].Margin);
            }
        }
    }
}
