/*
 * Number formatter for decade exponents. It truncates First and Last to integers. If they lie more
 * than 6 apart, it uses scientific notation.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  internal class LogarithmTickFormatter : NumberTickFormatter
  {
    public LogarithmTickFormatter(TickLimits limits) : base(limits)
    {
    }

    protected override void GetDigitCounts(out int decdig, out int expdig)
    {
      var degfirst = (int) First;
      var deglast = (int) Last;
      if (deglast < degfirst)
        deglast = degfirst;

      if ((Last - First) > 6)
      {
        decdig = deglast - degfirst;
        expdig = MathEx.Ilog10(Math.Abs(deglast)*1.001) + 1;
      }
      else
      {
        // Example: First -3 and Last 2 span 5, so decdig is 3 and the base GetFormat produces
        // "0.###".
        decdig = degfirst < 0 ? -degfirst : 0;
        expdig = 0;
      }
    }
  }
}
