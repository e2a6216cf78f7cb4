using System.Windows.Forms.DataVisualization.Charting;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{

    /// <summary>
    /// Isolates Chart Rendering Logic
    /// </summary>
    internal interface IChartRenderer
    {
        ChartArea Area { set; }
        void Render();
    }
}
