/*
 * Pairs one chart area with a mutable collection of series controllers and exposes a call that
 * renders that area.
 */
using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering
{
  /// <summary>
  /// With no access modifier, this interface is internal to its assembly.
  /// </summary>
  interface IChartAreaController
  {
    ICollection<ISeriesController> SeriesControllers { get; }

    IChartArea Area { get; }

    void RenderArea();
  }
}
