/*
 * The place a tick holds in a sequence, with None as the default.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public enum TickElement
  {
    None,
    First,
    Regular,
    Last
  }
}
