using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering
{
  /// <summary>
  /// Interface for class which defines export parameters (position, size, etc.).
  /// </summary>
  public interface IChartExportSettings
  {
    bool DrawGrid { get; set; }

    LabelStyle LabelsStyle { get; set; }

    bool DrawBlackAndWhite { get; set; }

    bool DrawLegend { get; set; }

    bool DrawMarkers { get; set; }
    
    Size OutputImageSize { get; }
  }

  /// <summary>
  /// Defines placement of value labels.
  /// </summary>
  public enum LabelStyle : short
  {
    PointFirst = 1,
    PointLast,
    YAxisLeft,
    YAxisRight,
    Unknown
  }
}
