using System.ComponentModel;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  /// <summary>
  ///   An area capable of transforming data points to display coordinates.
  /// </summary>
  public interface ILayer
  {
    /// <summary>
    /// The bounds of this area. 
    /// </summary>
    [Category("Layout")]
    Rectangle Bounds { get; set; }

    /// <summary>
    /// Query the value of the axes.
    /// </summary>
    double XValuePerPixelAt(double value);

    double YValuePerPixelAt(double value);

    float ValueYToPixelF(double value);

    /// <summary>
    /// Transorms a data point to display coordinates.
    /// </summary>
    Point Transform(DataPoint point);

    PointF TransformF(DataPoint point);

    /// <summary>
    /// Transorms a display coordinates to data point.
    /// </summary>
    DataPoint Transform(Point point);

    void SetViewportScale(
      Transformation xScaleTransformationAxis, 
      Transformation yScaleTransformationAxis);
  }
}
