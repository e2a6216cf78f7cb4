/*
 * Tick limits for values stored as DateTime tick counts. Tick generation starts one increment
 * before First and continues up to Last plus one increment, staying inside DateTime's
 * representable range. Each tick's value is converted with DateTimeTransformation.ToDateTime and
 * labelled through Format, with its resolved TickElement.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class DateTimeTickLimits : TickLimits
  {
    public DateTimeTickLimits(Axes.Axis axis) : base(axis)
    {
    }

    protected override ITickFormatter CreateTickFormatter()
    {
      return new DateTimeTickFormatter(this);
    }

    protected override double ComputeBeginValue()
    {
      // Example: First 100 and Inc 10 begin at 90; if subtracting the increment falls below
      // DateTime.MinValue.Ticks, First is used instead.
      var firstValue = First - Inc;
      if (firstValue < DateTime.MinValue.Ticks)
        return First;

      return firstValue;
    }

    protected override bool CanComputeTick(double currentValue)
    {
      return currentValue <= DateTime.MaxValue.Ticks 
        && currentValue <= Last + Inc;
    }

    protected override Tick CreateTick(double value, TickType tickType)
    {
      var element = ResolveElement(value);
      var time = DateTimeTransformation.ToDateTime(value);
      var label = Format(time, element);
      return new Tick(value, label, element, tickType);
    }
  }

}
