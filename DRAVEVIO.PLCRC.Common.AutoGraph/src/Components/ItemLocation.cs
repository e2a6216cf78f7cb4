/*
 * Places an item on the left, on the right, or centered.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  public enum ItemLocation
  {
    Left,
    Right,
    Centered
  }
}
