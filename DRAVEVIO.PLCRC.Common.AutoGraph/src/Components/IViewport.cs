/*
 * Read-only view of a viewport: its pixel bounds plus the X and Y transformations.
 */
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  public interface IViewport
  {
    Rectangle Bounds { get; }

    Transformation XTransformation { get; }

    Transformation YTransformation { get; }
  }
}
