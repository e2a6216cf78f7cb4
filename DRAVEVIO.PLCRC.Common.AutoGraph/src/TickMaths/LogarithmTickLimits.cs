/*
 * Logarithmic tick limits. First, Last and Inc are decade exponents, and each major tick position
 * is ten to that exponent.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  internal class LogarithmTickLimits : TickLimits
  {
    public LogarithmTickLimits(Axis axis) : base(axis)
    {
    }

    protected override ITickFormatter CreateTickFormatter()
    {
      return new LogarithmTickFormatter(this);
    }

    public override IEnumerable<Tick> MajorTicks()
    {
      // A zero increment would never advance, so no ticks are yielded.
      if (Inc == 0)
        yield break;

      var current = First;
      var i = 1;
      while (current <= Last + Inc)
      {
        var transformed = TransformValue(current);
        yield return CreateTick(transformed, TickType.Major);
        // Each value is computed from the index, not by repeated addition. Example: First 0, Inc
        // 1, Last 2 yields 1, 10, 100 and 1000.
        current = First + i*Inc;
        i++;
      }
    }

    public override IEnumerable<Tick> MinorTick(List<Tick> majorTick, int minorTickCount)
    {
      if (minorTickCount < 1)
        yield break;

      int i = 1;
      while (i < majorTick.Count)
      {
        var previous = majorTick[i - 1];
        var current = majorTick[i];
        var range = current.Position - previous.Position;
        // Minor ticks are spaced linearly between two majors and include both endpoints. For 1 to
        // 10 with count 10 the step is 1, giving 1 through 10. A count of 1 divides by zero, so
        // the step is infinite and the loop stops.
        var step = range/(minorTickCount - 1);

        if (double.IsInfinity(step) || double.IsInfinity(range))
          break;

        var j = previous.Position;
        while (j <= current.Position)
        {
          yield return CreateTick(j, TickType.Minor);
          j += step;
        }

        i++;
      }
    }

    public override double TransformValue(double value)
    {
      return Math.Pow(10, value);
    }
  }
}
