/*
 * DateTime tick format whose tick computation works on OLE Automation dates, measured in days.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class OaDataTimeTickFormat : DateTimeTickFormat
  {
    public override ITicksComputation CreateTickComputation(Axis axis)
    {
      return new OaDateTimeTickComputation(axis);
    }
  }
}
