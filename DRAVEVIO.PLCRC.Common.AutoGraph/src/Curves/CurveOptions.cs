/*
 * Curve option bit flags that can be combined; CrossMarkers is bit 1, and NoAutoRange sets both
 * the X and the Y auto-range bits.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
  [Flags]
  public enum CurveOptions
  {
    None =           0,
    CrossMarkers =   1 << 1,
    NoDragLegend =   1 << 20,
    NoAutoRangeX =   1 << 25,
    NoAutoRangeY =   1 << 26,
    NoAutoRange  =   NoAutoRangeX | NoAutoRangeY

  }
}
