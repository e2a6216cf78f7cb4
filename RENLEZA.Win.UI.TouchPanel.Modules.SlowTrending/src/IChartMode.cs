/*
 * Declares a chart mode that is given a values provider, is updated from a layout manager, and
 * renders.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal interface IChartMode
    {
        ILogValuesProvider<int> ValuesProvider { set; }
        void UpdateChart(IChartLayoutManager layout);
        void Render();
    }
}
