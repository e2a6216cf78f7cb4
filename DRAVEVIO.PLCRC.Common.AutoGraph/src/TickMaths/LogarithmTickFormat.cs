/*
 * Tick format for logarithmic axes: it creates a LogarithmTickComputation for the axis and stores
 * the expression type and custom format.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class LogarithmTickFormat : TickFormat
  {
    public override ITicksComputation CreateTickComputation(Axis axis)
    {
      return new LogarithmTickComputation(axis);
    }

    internal override void ExpressionFormat(FormatType type, string format)
    {
      CustomFormat = format;
      FormatType = type;
    }
  }
}
