/*
 * Implements a chart mode that sets the layout's area count and gives renderer i the layout's area
 * i. It renders every renderer on request, and its values provider setter discards the value.
 */
using System.Collections.Generic;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal class ChartModeBase : IChartMode
    {
        private IList<IChartRenderer> _renderers;
        private int ChartAreasCount;

        public void UpdateChart(IChartLayoutManager layout)
        {
            layout.ChartAreasCount = ChartAreasCount;
            // _renderers needs at least ChartAreasCount entries, or indexing past the list throws.
            for (var i = 0; i < ChartAreasCount; i++)
            {
                _renderers[i].Area = layout.GetChartArea(i);
            }
        }

        public ILogValuesProvider<int> ValuesProvider
        {
            set { }
        }

        public void Render()
        {
            foreach (var renderer in _renderers)
            {
                renderer.Render();
            }
        }
    }
}
