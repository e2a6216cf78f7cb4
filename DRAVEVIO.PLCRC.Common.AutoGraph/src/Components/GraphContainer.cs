/*
 * Hosts several Graph panels plus a legend, positions them through a pluggable layout manager, and
 * forwards repaint requests to the owning NAutoGraph control. AutoRange applies across every graph
 * at once, and GetAxis looks up which Y axis a curve belongs to across all graphs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Graphs;
using DRAVEVIO.PLCRC.Common.AutoGraph.Legends;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class GraphContainer : GraphComponentContainer
    {
      
            private readonly ComponentCollection< Graph> graphs;
        private readonly NAutoGraph nAutoGraph;

        public GraphContainer( NAutoGraph nAutoGraph)
            : base(null)
        {
            AutoRangeOnDoubleClick = true;
            this.nAutoGraph = nAutoGraph;

            graphs = new ComponentCollection<Graph>(this);
            NLegend = new Legend(this);
            // The default arranges graphs left to right; LayoutManager may be replaced or set to
            // null, in which case no layout is performed.
            LayoutManager = new GraphLeftToRightLayoutManager(1);
            Margin = new Padding(2);
        }
        [Category("Layout")]
        public Padding Margin { get; set; }
        [Browsable(false)]
        public int GraphCount { get { return this.Graphs.Count; } }
        [Browsable(false)]
        public bool AutoRangeOnDoubleClick { get; set; }
        [Browsable(false)]
        public Legend NLegend { get; private set; }
        [Browsable(false)]
        public DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.ILayoutManager LayoutManager { get; set; }

        internal ComponentCollection<Graph> Graphs { get { return graphs; } }

        protected override IEnumerable<GraphComponent> GraphComponents
        {
            get
            {
                return base.GraphComponents
                    .Union(Graphs.Where(x => x.Visible).Cast<GraphComponent>())
                    .Union(new GraphComponent[] { NLegend }.Where(x => x.Visible));
            }
        }

        /// <summary>
        /// Without an owning control there is nothing to repaint, so the request is dropped.
        /// </summary>
        public override void Invalidate()
        {
            if (this.nAutoGraph == null)
            {
                return;
            }
            this.nAutoGraph.Invalidate();
        }

        public override void Invalidate(Rectangle area)
        {
            this.nAutoGraph.Invalidate(area);
        }

        public void AutoRange(bool force)
        {
            // Non-forced auto-ranging skips axes with IsFixedRange; forcing resets every Y axis
            // and X axis in every graph.
            var yAxes = Graphs.SelectMany(g => g.YAxes);

            if (!force)
                yAxes = yAxes.Where(a => !a.IsFixedRange);

            foreach (var a in yAxes)
                a.AutoRange();

            foreach (var xAxis in Graphs.Select(x => x.XAxis))
            {
                if (!xAxis.IsFixedRange || force)
                    xAxis.AutoRange();
            }
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            if (LayoutManager != null)
                LayoutManager.DoLayout(canvas, this);
        }

        internal override void PreDraw(ICanvas canvas)
        {
            // Order matters: each graph prepares itself and every legend item measures its size
            // before the base pre-draw runs.
            foreach (var g in Graphs)
                g.PreDraw(canvas);

            foreach (var i in NLegend.Items)
                i.CalculateItemSize(canvas);

            base.PreDraw(canvas);
        }

        internal YAxis GetAxis(Curve curve)
        {
            // The curve indexer yields the curve's Y axis or null; the first graph that holds the
            // curve wins, and null is returned when no graph holds it.
            return Graphs.Select(graph => graph.Curves[curve])
                .FirstOrDefault(axis => axis != null);
        }
    }
} 
