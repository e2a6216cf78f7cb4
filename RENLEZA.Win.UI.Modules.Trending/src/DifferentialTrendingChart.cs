/*
 * Wraps a scrollable trending chart around a differential x axis and exposes that axis's reference
 * date as a write-only property. The protected constructor takes the chart's own x axis as that
 * differential axis; the public one builds a chart on a new differential axis.
 */
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Plugins.Editors;
using System;

namespace RENLEZA.Win.UI.Modules.Trending
{
    public class DifferentialTrendingChart : ScrollableTrendingChart
    {
        private readonly NAutoGraphDifferentialXAxis _xAxis;
        private System.ComponentModel.IContainer components;

        public DateTime ReferenceDate
        {
            set
            {
                _xAxis.ReferenceDate = value;
            }
        }

        public DifferentialTrendingChart(IEditorProvider editorProvider) : this(new NAutoGraphChart(new NAutoGraphDifferentialXAxis(), editorProvider))
        {
        }

        protected DifferentialTrendingChart(NAutoGraphChart chart) : base(chart)
        {
            InitializeComponent();
            // The cast throws InvalidCastException when the supplied chart's x axis is some other
            // axis type.
            this._xAxis = (NAutoGraphDifferentialXAxis)chart.XAxis;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DifferentialTrendingChart));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "DifferentialTrendingChart";
            ResumeLayout(false);
        }

    }
}
