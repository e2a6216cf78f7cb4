/*
 * Declares access to chart areas by integer index, plus a settable count of areas.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal interface IChartLayoutManager
    {
        ChartArea GetChartArea(int chartIndex);
        int ChartAreasCount { get; set; }
    }
}
