using System;
using System.Text;
using System.Text.RegularExpressions;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Implementation of IFormatProvider used to assist in conversion to and from UI text formats.
    /// </summary>
    public class FormatProvider : IFormatProvider, ICustomFormatter
    {
        public const string DaysShortcut = "D";
        public const string HoursShortcut = "H";
        public const string MinutesShortcut = "M";
        public const string SecondsShortcut = "S";
        public const string MilisecondsShortcut = "MS";
        public const string LogicalFormatString = "L";
        public const string TimeFormatString = "Time";
        public const string BinaryFormatString = "B";
        public const string DecimalFormatString = "N";
        public const string HexFormatString = "X";
        public const string ExpotentialFormatString = "E";

        private const string TimeString = "timeString";
        private const string NumberFormatString = "numberFormatString";
        private const string TimeFormatMatchString = "timeFormatString";

        private readonly TargetLocale _targetLocale;
        private readonly CTDataType _dataType;

        /// <summary>
        /// For a given data type and culture string(2 or 3 characters) pass in a formatted culture information.
        /// </summary>
        /// <param name="targetLocale"></param>
        /// <param name="type"></param>
        public FormatProvider(TargetLocale targetLocale, CTDataType type)
        {
            _targetLocale = targetLocale;
            _dataType = type;
        }

        #region IFormatProvider Members

        /// <summary>
        /// Return this.
        /// </summary>
        /// <param name="formatType"></param>
        /// <returns></returns>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return (this);
            }

            return null;
        }

        /// <summary>
        /// Returns appropriately formatted data type. (i.e enumerations, boolean and time strings)
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="arg">The arg.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns></returns>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            IFormatProvider culture = LocalizationUtil.GetFormatProvider(_targetLocale);

            switch (format)
            {
                case LogicalFormatString:
                    var areBoolStringsVisible = Convert.ToBoolean(arg,culture);
                    return areBoolStringsVisible.ToString();                
                case BinaryFormatString:
                    //string that may not contain trailing or leading zeros are a heafty PITA,
                    //we must pad the string on both ends with 0s.
                    int bitsSupported = _dataType.LengthInBits();
                    long longArg = Convert.ToInt64(arg,culture);
                    string binaryFormattedLongArg = Convert.ToString(longArg, 2);
                    var stringBuilder = new StringBuilder(binaryFormattedLongArg);
                    
                    //pad left
                    while (bitsSupported > stringBuilder.Length)
                    {
                        stringBuilder.Insert(0, "0");
                    }
                    //trim sign extension of negative values to the data type's width
                    if (longArg < 0 && bitsSupported > 0 && stringBuilder.Length > bitsSupported)
                    {
                        stringBuilder.Remove(0, stringBuilder.Length - bitsSupported);
                    }
                    return stringBuilder.ToString();
            }
            
            string dynamicformat;

            if (format != null)
            {
                // Time format strings have the form: Time-"HOUR,DAY,MSL.,MINUTE,SECOND"-"##"(optional)                
                //matches strings for time format string in the form TIME-[HMSMLD]{1,2}-<format string>
                var timeStringMatch = GetTimeFormatMatch(format);
                
                if (timeStringMatch.Groups.Count == 4 && timeStringMatch.Groups[TimeString].Value == TimeFormatString)
                {
                    int pecTimeEndValue = (int)(Convert.ToDouble(arg,culture));
                    string timeConversionOption = timeStringMatch.Groups[NumberFormatString].Value;
                    string timeFormatStringMatch = timeStringMatch.Groups[TimeFormatMatchString].Value;
                    
                    TimeSpan span = GetTimeSpan(timeConversionOption, pecTimeEndValue);
                    
                    return span.ToString(timeFormatStringMatch,culture);
                }
                var lowercaseFormatString = format.ToLower();
                if (lowercaseFormatString.StartsWith("x") || lowercaseFormatString.StartsWith("d"))
                {
                    dynamicformat = "{0:" + format + "}"; //number must be int here, while building the string

                    return string.Format(culture, dynamicformat, Convert.ToInt64(arg));
                }
            }
            dynamicformat = "{0:" + format + "}";

            return string.Format(culture, dynamicformat, arg);
        }

        #endregion

        /// <summary>
        /// Matches the format against the time format pattern
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private static Match GetTimeFormatMatch(string format)
        {
            string timeFormatPattern = String.Format(@"(?<{0}>Time)-(?<{1}>[A-Z]+)-(?<{2}>.*)", 
                TimeString, 
                NumberFormatString, 
                TimeFormatMatchString);

            return Regex.Match(format, timeFormatPattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Extracts and returns the custom string representation for datetime extraction from a format
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetTimeFormatString(string format)
        {
            Match matchResult = GetTimeFormatMatch(format);

            return matchResult.Groups[TimeFormatMatchString].Value;
        }

        /// <summary>
        /// Helper method for getting normalized time spans
        /// </summary>
        /// <param name="timeConversionOption"></param>
        /// <param name="pecTime"></param>
        /// <returns></returns>
        private static TimeSpan GetTimeSpan(string timeConversionOption, int pecTime)
        {
            TimeSpan span;

            switch (timeConversionOption)
            {
                case DaysShortcut:
                    span = TimeSpan.FromDays(pecTime);
                    break;
                case HoursShortcut:
                    span = TimeSpan.FromHours(pecTime);
                    break;
                case MinutesShortcut:
                    span = TimeSpan.FromMinutes(pecTime);
                    break;
                case SecondsShortcut:
                    span = TimeSpan.FromSeconds(pecTime);
                    break;
                case MilisecondsShortcut:
                    span = TimeSpan.FromMilliseconds(pecTime);
                    break;
                default:
                    throw new InvalidOperationException("Invalid time conversion option: " +
                                                        timeConversionOption);
            }

            return span;
        }
    }
}
