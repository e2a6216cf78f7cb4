/*
 * Gradient directions, where None is -1 and the drawn styles run from 0 to 3.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  public enum GradientStyle
  {
    None = -1,
    Horizontal = 0,
    Vertical = 1,
    ForwardDiagonal = 2,
    BackwardDiagonal = 3,
  }
}
