/*
 * Lists the axis regions a hit can fall in, with None for no region.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
  public enum AxisRegions
  {
    Shift,
    ResizeMin,
    ResizeMax,
    None
  }
}
