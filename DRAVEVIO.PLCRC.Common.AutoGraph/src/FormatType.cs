/*
 * Tick label format kinds: Default is -1, Time is 2 and DateTime is 4.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
  public enum FormatType
  {
    Default = -1,
    Time = 2,
    DateTime = 4
  }
}
