/*
 * Chooses whether a Y axis is placed on the left or the right.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
  public enum YAxisAlign
  {
    Left,
    Right
  }
}
