/*
 * Builds a short series name from a log entry's data point name and puts the entry's DisplayPrefix
 * in front. Names over ten characters are abbreviated word by word.
 */
using System;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.Modules.Trending.Util
{
  internal static class SeriesUtil
  {
    private const int MaxShortNameLength = 10;

    public static string GetShortSeriesName(LogEntry entry)
    {
      if (entry == null) throw new ArgumentNullException("entry");

      var name = entry.DataPoint.Name;
      if (name.Length > MaxShortNameLength)
      {
        // Split() with no arguments splits on whitespace.
        var parts = name.Split();
        name = parts[0];

        // For example, "Temperature Sensor A" becomes "Tem." + " S." + " A", which gives "Tem. S.
        // A". A long single word is kept whole.
        if (name.Length > 4 && parts.Length > 1)
        {
          name = name.Substring(0, 3) + ".";
        }
        for (int i = 1; i < parts.Length; i++)
        {
          var part = parts[i];
          if (part.Length > 3)
          {
            name = name + " " + parts[i].Substring(0, 1) + ".";
          }
          else
          {
            name = name + " " + part;
          }
        }
      }
      return string.Format("{0}{1}", entry.DisplayPrefix, name);
    }
  }
}
