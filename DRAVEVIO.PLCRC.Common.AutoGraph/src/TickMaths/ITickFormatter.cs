/*
 * Returns the format string for a tick, given its element.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public interface ITickFormatter
  {
    string GetFormat(TickElement element);
  }
}
