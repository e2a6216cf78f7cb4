/*
 * A differential trending chart built on an NAutoGraph chart with a differential X axis. The
 * constructor creates one TimeIndicatingVerticalLineSettings and adds it to that axis's static
 * markers. Only that first instance is in the collection, so assigning Settings later does not add
 * the new object to the axis.
 */
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.Trending.UI
{
  public class TriggerMarkTrendingChart : DifferentialTrendingChart
  {
    public TimeIndicatingVerticalLineSettings Settings { get; set; }

    public TriggerMarkTrendingChart(IEditorProvider editorProvider)
      :base(new NAutoGraphChart(new NAutoGraphDifferentialXAxis(), editorProvider))
    {
      Settings = new TimeIndicatingVerticalLineSettings();
      ChartWrapper.XAxis.StaticMarkers.Add(Settings);
    }
    
  }
}
