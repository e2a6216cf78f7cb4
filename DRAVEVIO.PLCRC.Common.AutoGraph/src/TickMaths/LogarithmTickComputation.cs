/*
 * Computes logarithmic ticks in decade space, where a decade is the rounded base-10 logarithm of a
 * value. For example, ComputeDecade(250, Math.Floor) is 2 and with Math.Ceiling it is 3, and
 * ComputeDecadeValue(3) gives 1000. The range runs from the floored decade of the axis internal
 * minimum to the ceiled decade of its internal maximum, and the increments are in whole decades
 * (unit 1). Tick counts are accepted only when below 10.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  internal class LogarithmTickComputation : TicksComputation<LogarithmTickLimits>
  {
    public LogarithmTickComputation(Axis axis)
      : base(axis)
    {
    }

    protected override int[] GetFactors()
    {
      return Factors.LogarithmFactors;
    }

    protected override RangeInterval ComputeRange(double incrementValue, Range actualRange)
    {
      return new RangeInterval(
        ComputeDecade(Axis.InternalMinimum, Math.Floor),
        ComputeDecade(Axis.InternalMaximum, Math.Ceiling),
        incrementValue);
    }

    protected override LogarithmTickLimits CreateTickLimit()
    {
      return new LogarithmTickLimits(Axis);
    }

    protected override double GetUnitForIncrements()
    {
      return 1;
    }

    protected override double GetNumberBase(double unit)
    {
      // The number base is ten raised to MathEx.Ilog10 of the decade span, minus one.
      var range = ComputeDecade(Axis.InternalMaximum, Math.Ceiling) - ComputeDecade(Axis.InternalMinimum, Math.Floor);
      return Math.Pow(10, MathEx.Ilog10(range) - 1);
    }

    protected override double ComputeTickCount(RangeInterval limits)
    {
      var decadeFirst = ComputeDecade(limits.Minimum, Math.Floor);  
      var decadeLast =  ComputeDecade(limits.Maximum, Math.Ceiling);  
      // The count is the decade span between the limits divided by their increment.
      return (decadeLast - decadeFirst)/limits.Inc;
    }

    protected override bool IsCountValid(double tickCount)
    {
      return tickCount < 10;
    }

    public static double ComputeDecade(double value, Func<double, double> round)
    {
      return round(Math.Log10(value));
    }

    public static double ComputeDecadeValue(double decade)
    {
      return Math.Pow(10, decade);
    }
  }
}
