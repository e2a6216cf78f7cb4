/*
 * Abstraction over a chart with one DateTime X axis and a list of chart areas made by CreateArea.
 * It has height and legend settings and exports to PNG into a stream. PerformBigOperation runs a
 * given action.
 */
using System.Collections.Generic;
using System;
using System.IO;
using RENLEZA.Win.UI.Modules.Trending.Rendering;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface IChart
  {
    IXAxis XAxis { get; }

    int Height { get; set; }

    bool IsLegendVisible { get; set; }

    IList<IChartArea> ChartAreas { get; }

    IChartArea CreateArea();
    
    void Clear();

    void ArrangeChartAreas();

    void ExportToPng(IChartExportSettings settings, Stream output);

    void PerformBigOperation(Action action);
  }
}
