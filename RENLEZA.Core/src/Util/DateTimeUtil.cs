/*
 * Converts DateTime and TimeSpan values to and from text, either in a culture-invariant round-trip
 * form or with patterns taken from the date format that LocalizationUtil returns for a
 * TargetLocale. Each locale-aware method fetches that format first and passes it as both the
 * pattern source and the format provider, so text written for one locale parses back only with the
 * same locale. FormatTimeSpan renders a duration by adding it to DateTime.MinValue and formatting
 * the resulting clock time, choosing fractional precision by the duration's size.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Generic;

namespace RENLEZA.Core.Util
  {
  public static class DateTimeUtil
    {
    #region "Regional Formatting"
    
    public const string DetailedDateTimePattern = "yyyy-MM-dd HH:mm:ss.fff";

    private const string ShortTimePattern = "HH:mm:ss";    

    public const string MaxResolutionTimePattern = "HH:mm:ss.fffffff";
    
    public const string HighResolutionTimePattern = "HH:mm:ss.ffff";
    
    public const string DetailedTimePattern = "HH:mm:ss.fff";

    public const string DateTimePattern = "G";

    public static string SerializeDateTime(DateTime value)
      {
      return value.ToString("o", CultureInfo.InvariantCulture);
      }

    /// <summary>
    /// Reads back the "o" text written by SerializeDateTime; RoundtripKind keeps the Kind (Utc,
    /// Local or Unspecified) encoded in the text instead of converting to local time.
    /// </summary>
    public static DateTime ReadDateTime(string value)
      {
      return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
      }

    public static string FormatDateString(DateTime dt, TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return dt.ToString(format.ShortDatePattern, format);
      }

    public static string FormatDateTimeString(DateTime dt, TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return dt.ToString(DateTimePattern, format);
      }

    public static string GetShortDatePattern(TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return format.ShortDatePattern;
      }

    /// <summary>
    /// Returns the locale's LongTimePattern, not its ShortTimePattern.
    /// </summary>
    public static string GetShortTimePattern(TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return format.LongTimePattern;
      }

    /// <summary>
    /// Accepts only text in the "G" form that FormatDateTimeString produces for the same locale;
    /// ParseExact throws FormatException for anything else.
    /// </summary>
    public static DateTime ParseFormattedDateTimeString(string value, TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return DateTime.ParseExact(value, DateTimePattern, format);
      }

    public static DateTime ParseFormattedDateString(string value, TargetLocale locale)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return DateTime.ParseExact(value, format.ShortDatePattern, format);
      }

    public static string FormatTimestamp(DateTime dt, string pattern, TargetLocale locale = TargetLocale.Invariant)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return dt.ToString(pattern, format);
      }

    public static DateTime ParseTimestamp(string val, string pattern, TargetLocale locale = TargetLocale.Invariant)
      {
      var format = LocalizationUtil.GetDateFormat(locale);
      return DateTime.ParseExact(val, pattern, format);
      }
      
    /// <summary>
    /// A negative span gets the locale's negative sign and is then formatted by its magnitude;
    /// whole days are written as a "d." prefix, because the time patterns below show only hours
    /// through fractions.
    /// </summary>
    public static string FormatTimeSpan(TimeSpan range, TargetLocale locale)
      {
      var result = new StringBuilder();
      if (range.Ticks < 0)
        {
        var format = LocalizationUtil.GetNumberFormat(locale);
        result.Append(format.NegativeSign);
        range = range.Negate();
        }
      if (range.Days > 0)
        {
        result.Append(range.Days).Append(".");
        }
      // Adding the span to DateTime.MinValue gives a timestamp whose hour, minute, second and
      // fraction fields equal the span's components, so ordinary time patterns can format it.
      var referent = DateTime.MinValue;
      var timestamp = referent.Add(range);
      // Spans of a day or more drop fractional seconds, e.g. 1 day 2 h 3 min 4.5 s gives
      // "1.02:03:04".
      if (range.TotalHours >= 24)
        {
        result.Append(timestamp.ToString(ShortTimePattern));
        return result.ToString();
        }
        
      const string SHORT_RANGE_PATTERN = MaxResolutionTimePattern;
      const string NORMAL_RANGE_PATTERN = HighResolutionTimePattern;
      const string LONG_RANGE_PATTERN = DetailedTimePattern;
      
      string pattern;
      
      // Shorter spans get more fraction digits, which are truncated rather than rounded: 0.5 s
      // gives "00:00:00.5000000", 12.34567 s gives "00:00:12.3456", and 2 min gives
      // "00:02:00.000".
      if (range.TotalSeconds < 1.0)
        {
        // up to 1 second
        pattern = SHORT_RANGE_PATTERN;
        }
      else if (range.TotalMinutes < 1.0)
        {
        // up to 1 minute
        pattern = NORMAL_RANGE_PATTERN;
        }
      else
        {
        // up to 24 hours
        pattern = LONG_RANGE_PATTERN;
        }
      result.Append(timestamp.ToString(pattern));
      return result.ToString();
      }
    #endregion
    }
  }
