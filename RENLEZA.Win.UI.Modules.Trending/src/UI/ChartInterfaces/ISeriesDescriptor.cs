/*
 * Describes how a series is shown: colour, name, name visibility, markers, bitwise mode, legend
 * visibility and a read-only StyleMode.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface ISeriesDescriptor
  {
    Color Color { get; set; }

    string Name { get; set; }

    bool ShowMarkers { get; set; }

    bool IsBitwise { get; set; }

    bool IsVisibleInLegend { get; set; }

    bool NameVisible { get; set; }
    
    int StyleMode { get; }
  }
}
