using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public interface ITicksComputation
  {
    /// <summary>
    ///   Length of axis in screen points.
    /// </summary>
    double AxisLength { get; set; }

    TickLimits ComputeTicks(ICanvas canvas);
  }
}
