/*
 * Vertical line settings whose label is rewritten from the timestamp each time Timestamp is set.
 */
using System;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI
{
  public class TimeIndicatingVerticalLineSettings : VerticalLineSettings
  {
    public override DateTime? Timestamp
    {
      get
      {
        return base.Timestamp;
      }
      set
      {
        // Label is set before the base value. A null timestamp gives an empty label, and a value
        // gives 24-hour time to seven fractional digits, e.g. 14:03:07.1234567.
        Label = value.HasValue ? value.Value.ToString("HH:mm:ss.fffffff") : string.Empty;
        base.Timestamp = value;
      }
    }
  }
}
