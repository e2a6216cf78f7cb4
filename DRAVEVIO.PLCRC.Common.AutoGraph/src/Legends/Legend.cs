using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Legends
{
    /// <summary>
    /// Shows an item (marker and name) for every curve of the container's graphs that is shown in
    /// the legend, laid out in lines by <see cref="LegendItemLayoutEngine"/>.
    /// </summary>
    public class Legend : GraphComponentContainer
    {
        private readonly GraphContainer container;
        private readonly Dictionary<Curve, LegendItem> items = new Dictionary<Curve, LegendItem>();

        public Legend(GraphContainer container)
            : base(container)
        {
            this.container = container;
            MarkerLength = 30;
            TextOffset = 4;
            ItemPadding = new Padding(2);
            ItemMargin = new Padding(4, 2, 4, 2);
            ItemLocationMode = ItemLocation.Centered;
        }

        [Category("Layout")]
        public int MarkerLength { get; set; }

        [Category("Layout")]
        public int TextOffset { get; set; }

        [Category("Layout")]
        public Padding ItemPadding { get; set; }

        [Category("Layout")]
        public Padding ItemMargin { get; set; }

        [Category("Layout")]
        public ItemLocation ItemLocationMode { get; set; }

        [Browsable(false)]
        public IEnumerable<LegendItem> Items
        {
            get
            {
                var curves = container.Graphs.Where(g => g.Visible).SelectMany(g => g.Curves).Where(c => c.ShowInLegend).ToList();
                foreach (var gone in items.Keys.Except(curves).ToList())
                    items.Remove(gone);
                foreach (var curve in curves.Where(c => !items.ContainsKey(c)))
                    items.Add(curve, new LegendItem(this, curve));
                return curves.Select(c => items[c]).ToList();
            }
        }

        protected override IEnumerable<GraphComponent> GraphComponents
        {
            get { return base.GraphComponents.Union(Items.Cast<GraphComponent>()); }
        }

        /// <summary>The height the items need when laid out over the width of the area.</summary>
        internal int MeasureHeight(Rectangle area)
        {
            var legendItems = Items.ToList();
            if (!legendItems.Any())
                return 0;
            new LegendItemLayoutEngine(this, legendItems).DoLayout(area);
            return legendItems.Max(i => i.Location.Y + i.Size.Height) - area.Y + ItemMargin.Bottom;
        }

        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            new LegendItemLayoutEngine(this, Items).DoLayout(Bounds);
        }
    }
}
