/*
 * When the first chart area's name is hidden, makes the names of all chart areas visible during a
 * modification. All areas are judged by that first one, and nothing changes if its name is already
 * shown.
 */
using RENLEZA.Win.UI.Modules.Trending.Rendering;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    /// <summary>
    /// Allows to make Chart Area title visible or invisible for different Modes.
    /// </summary>
    public class ChartAreaTitleModifier: ChartModifier<bool>
    {
        private bool _isTitleVisible;

        public ChartAreaTitleModifier(NAutoGraphChart chart, IChartExportSettings settings):base (chart, settings)
        {

        }

        protected override bool IsDifferentFromOriginalState()
        {
            // True only when the first area's name was hidden; Modify then applies the applied
            // state, which is always true.
            return !_isTitleVisible;
        }

        protected override void SetState(bool state)
        {
            foreach (var chartArea in Chart.ChartAreas)
            {
                chartArea.IsNameVisible = state;
            }
        }

        protected override void CreateOriginalState()
        {
            // Reads index 0, so the chart is expected to have at least one chart area.
            _isTitleVisible = Chart.ChartAreas[0].IsNameVisible;
        }

        protected override bool CreateAppliedState()
        {
            return true;
        }
    }
}
