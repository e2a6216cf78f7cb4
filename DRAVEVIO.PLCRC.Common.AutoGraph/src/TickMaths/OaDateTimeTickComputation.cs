/*
 * Tick computation for OA dates, with constants expressed as fractions of one day. Long ranges use
 * a year unit. Very short ranges use a second unit. Any other range returns a unit of 0, and
 * GetNumberBase then falls back to one second.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class OaDateTimeTickComputation : DateTimeTickComputation
  {
    private const double OaMilisec = 1.1574074074074074E-08;
    private const double OaSecond = 1.1574074074074073E-05;
    private const double OaMinutes = 0.0006944444444444444;
    private const double OaHour = 0.041666666666666664;
    private const double OaDay = 1;
    private const double OaYear = 365;

    public OaDateTimeTickComputation(Axis axis) : base(axis)
    {
    }

    protected override DateTimeTickLimits CreateTickLimit()
    {
      return new OaDateTimeTickLimits(Axis);
    }

    protected override double GetUnitForIncrements()
    {
      if (Range > 3650)
        return OaYear;

      if (Range < 0.0003472222222222222)
        return OaSecond;

      return 0;
    }

    protected override double GetNumberBase(double unit)
    {
      if (unit == 0)
        return OaSecond;
      // The base is ten raised to MathEx.Ilog10 of the range in units, minus one, multiplied by
      // the unit.
      return Math.Pow(10, MathEx.Ilog10(1.001*Range/unit) - 1)*unit;
    }

    protected override RangeInterval ComputeRange(double incrementValue, Range actualRange)
    {
      // The bounds are rounded up to multiples of the increment, but a value within 0.001 of an
      // increment above a multiple snaps to that multiple. Example: Inc 0.25 and min 1.1 give
      // 1.25, while max 2.0 stays at 2.0.
      var min = Math.Ceiling(actualRange.Minimum/incrementValue - 0.001)*incrementValue;
      var max = Math.Ceiling(actualRange.Maximum/incrementValue - 0.001)*incrementValue;
      return new RangeInterval(min, max, incrementValue);
    }
  }
}
