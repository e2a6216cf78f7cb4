/*
 * Builds DateTime format strings for OA-date ticks, where the increment and range are in days.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class OaDateTimeFormatter : ITickFormatter
  {
    private readonly TickLimits limits;

    public OaDateTimeFormatter(TickLimits limits)
    {
      this.limits = limits;
    }

    public string GetFormat(TickElement element)
    {
      // Increments longer than any TimeSpan would overflow TimeSpan.FromDays, so the date is used
      // alone.
      if (limits.Inc > TimeSpan.MaxValue.TotalDays)
        return "yyyy-MM-dd";

      var increments = TimeSpan.FromDays(limits.Inc);
      string format = "";

      // Example: a 12-hour increment over a 1.5-day span gives "HH:mm" plus a newline, followed by
      // the date on the first and last ticks only.
      if (increments.TotalDays < 1)
        format = GetHourFormat(increments) + Environment.NewLine;


      var total = OaDateTimeTransformation.FromOaDate(limits.Maximum) - OaDateTimeTransformation.FromOaDate(limits.Minimum);
      // The date is added to the first tick, to the last tick when the span exceeds a day, and to
      // every tick when it exceeds two days.
      if (element == TickElement.First || ((total.TotalDays > 1) && element == TickElement.Last) || total.TotalDays > 2)
        format += "yyyy-MM-dd";

      return format;
    }

    private static string GetHourFormat(TimeSpan increments)
    {
      var result = "HH:mm";

      // Precision grows as the increment shrinks: seconds below an hour, then fractional seconds
      // below a second, with four digits below 2 ms.
      if (increments.TotalHours < 1)
      {
        result += ":ss";
        if (increments.TotalSeconds < 1)
        {
          if (increments.TotalMilliseconds < 2)
            result += ".ffff";
          else
            result += ".fff";
        }
      }

      return result;
    }
  }
}
