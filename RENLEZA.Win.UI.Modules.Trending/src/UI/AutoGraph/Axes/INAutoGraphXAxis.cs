/*
 * X axis of the NAutoGraph chart. It raises RangeChanged and creates single or double cursors for
 * a chart area.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes
{
  internal interface INAutoGraphXAxis
  {
    event EventHandler<RangeEventArgs<DateTime>> RangeChanged;

    ISingleCursor CreateSingleCursor(NAutoGraphChartArea area);

    IDoubleCursor CreateDoubleCursor(NAutoGraphChartArea area);
  }
}
