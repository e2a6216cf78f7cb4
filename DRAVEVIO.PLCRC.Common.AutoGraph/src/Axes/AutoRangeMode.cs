/*
 * Names the two modes an axis can use for automatic range fitting.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
  public enum AutoRangeMode
  {
    FitToData,
    FitToFullTicks
  }
}
