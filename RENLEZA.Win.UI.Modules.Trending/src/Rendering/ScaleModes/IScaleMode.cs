/*
 * Contract for a Y-axis scaling mode. Init binds it to a trend configuration, scalar value
 * providers and a chart area. After that it exposes its series controllers and renderer, and
 * Unbind detaches it. IsApplicableToData tests whether the mode fits a log entry collection, and
 * ParametersChanged reports parameter changes.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
  internal interface IScaleMode
  {
    IEnumerable<ISeriesController> SeriesControllers { get; }

    ILogRenderer Renderer { get; }

    void Init(TrendConfiguration configuration, IList<IDataPointValueItemsProvider> scalarValueProviders, IChartArea area);

    void Unbind();

    bool IsApplicableToData(LogEntryCollection entries);

    void PrepareYAxis();

    event EventHandler<ParametersChangedEventArgs> ParametersChanged;
  }
}
