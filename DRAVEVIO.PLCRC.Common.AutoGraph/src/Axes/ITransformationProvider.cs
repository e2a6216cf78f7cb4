/*
 * Contract for building a Transformation from a given pixel rectangle.
 */
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
  public interface ITransformationProvider
  {
    Transformation CreateTransformation(Rectangle bounds);
  }
}
