/*
 * Enumerates the chart zoom interactions: zoom and pan, in, out, shift, start, or none.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph
{
  public enum ZoomType
  {
    ZoomAndPan,
    In,
    Out,
    Shift,
    Start,
    None
  }
}
