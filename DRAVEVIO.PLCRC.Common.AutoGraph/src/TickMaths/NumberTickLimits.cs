/*
 * Tick limits for plain numbers, formatted by a NumberTickFormatter built from these limits.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class NumberTickLimits : TickLimits
  {
    public NumberTickLimits(Axes.Axis axis) : base(axis)
    {
    }

    protected override ITickFormatter CreateTickFormatter()
    {
      return new NumberTickFormatter(this);
    }
  }
}
