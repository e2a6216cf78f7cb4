using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    /// <summary>
    /// Allows to make Grid visible or invisible for different Modes.
    /// </summary>
    internal class GridChartModifier : ChartModifier<bool>
    {
        public GridChartModifier(NAutoGraphChart chart, IChartExportSettings settings):base(chart, settings)
        {
        }

        private IChartArea ReferenceChartArea
        {
            get { return Chart.ChartAreas[0]; }
        }

        protected override bool IsDifferentFromOriginalState()
        {
            // We suppose that all ChartAreas have the same state
            return ReferenceChartArea.IsGridVisible != Settings.DrawGrid;
        }

        protected override void SetState(bool state)
        {
            foreach (var chartArea in Chart.ChartAreas)
            {
                chartArea.IsGridVisible = state;
            }
        }

        protected override void CreateOriginalState()
        {
            // We suppose that all ChartAreas have the same state
            OriginalState = ReferenceChartArea.IsGridVisible;
        }

        protected override bool CreateAppliedState()
        {
            return  Settings.DrawGrid;
        }
    }
}
