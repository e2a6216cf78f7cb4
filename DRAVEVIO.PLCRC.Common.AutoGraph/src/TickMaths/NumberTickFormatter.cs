/*
 * Builds a numeric format pattern from the tick limits. It copies First, Last and Inc at
 * construction, so later changes to the limits are not seen. GetDigitCounts gives the decimal and
 * exponent digit counts. When an exponent count is present, GetFormat emits a scientific pattern;
 * otherwise it emits optional decimals.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  internal class NumberTickFormatter : ITickFormatter
  {
    private readonly double first;
    private readonly double last;
    private readonly double inc;

    protected double First
    {
      get { return first; }
    }

    protected double Last
    {
      get { return last; }
    }

    protected double Inc
    {
      get { return inc; }
    }

    public NumberTickFormatter(TickLimits limits)
    {
      first = limits.First;
      last = limits.Last;
      inc = limits.Inc;
    }

    public string GetFormat(TickElement element)
    {
      string format;
      int decdig, expdig;
      GetDigitCounts(out decdig, out expdig);
      if (expdig != 0)
      {
        string expdigits = new string('0', expdig);
        // Example: decdig 2 and expdig 1 give "0.00E-0".
        format = "0." + new string('0', decdig) + "E-" + expdigits;
      }
      else
      {
        string decdigits = new string('#', decdig);
        format = "0." + decdigits;
      }

      return format;
    }

    protected virtual void GetDigitCounts(out int decdig, out int expdig)
    {
      // Magnitudes come from MathEx.Ilog10 applied to the absolute value scaled by 1.001. Deglast
      // keeps the larger of the two magnitudes.
      int degfirst = MathEx.Ilog10(Math.Abs(first)*1.001);
      int deglast = MathEx.Ilog10(Math.Abs(last)*1.001);
      if (deglast < degfirst)
        deglast = degfirst;
      // Degfirst is reused to hold the magnitude of the increment.
      degfirst = MathEx.Ilog10(Math.Abs(inc)*1.001);
      // Scientific format is chosen for large values with a coarse step, or tiny values with a
      // fine step. Example: if Ilog10 gives -2 for Inc, the else branch sets decdig to 2, giving
      // "0.##".
      if (deglast > 5 && degfirst > 2 || deglast < -2 && degfirst < -5)
      {
        decdig = deglast - degfirst;
        expdig = MathEx.Ilog10(Math.Abs(deglast)*1.001) + 1;
      }
      else
      {
        decdig = degfirst < 0 ? -degfirst : 0;
        expdig = 0;
      }
    }
  }
}
