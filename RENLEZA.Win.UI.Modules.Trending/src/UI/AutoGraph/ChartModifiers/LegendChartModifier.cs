/*
 * Sets chart legend visibility to the settings' DrawLegend value and records the previous
 * visibility so Undo can restore it. If the legend already matches the setting, Modify leaves it
 * unchanged and Undo does nothing.
 */
using RENLEZA.Win.UI.Modules.Trending.Rendering;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    /// <summary>
    /// Allows to make legend visible or invisible for different Modes.
    /// </summary>
    internal class LegendChartModifier: ChartModifier<bool>
    {
        public LegendChartModifier(NAutoGraphChart chart, IChartExportSettings settings)
            : base (chart, settings)
        {
        }

        protected override bool IsDifferentFromOriginalState()
        {
            // A visible legend with DrawLegend false gives true here, so Modify hides the legend.
            return Settings.DrawLegend != Chart.IsLegendVisible; 
        }

        protected override void SetState(bool state)
        {
            Chart.IsLegendVisible = state;
        }

        protected override void CreateOriginalState()
        {
            OriginalState = Chart.IsLegendVisible;
        }

        protected override bool CreateAppliedState()
        {
            return Settings.DrawLegend;
        }
    }
}
