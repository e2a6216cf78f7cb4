/*
 * Mouse events that can make up a gesture history.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
  public enum GestureAction
  {
    MouseDown,
    MouseMove,
    MouseClick,
    MouseDoubleClick,
    MouseUp
  }
}
