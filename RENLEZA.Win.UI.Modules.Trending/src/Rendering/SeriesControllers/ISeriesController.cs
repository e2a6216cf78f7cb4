/*
 * Pairs one log entry with the chart series it controls, and offers Unbind to detach the
 * controller.
 */
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers
{
  internal interface ISeriesController
  {
    LogEntry Entry { get; }

    ISeries ControlledSeries { get; }

    void Unbind();
  }
}
