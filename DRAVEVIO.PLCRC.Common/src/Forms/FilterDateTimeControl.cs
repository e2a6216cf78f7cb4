/*
 * Turns the free text of a filter combo box into DateTime bounds. The text holds one date, or two
 * separated by RangeChar when the operator is Range. Value reads the first part as the earliest
 * moment it could mean, and ValueOffset reads the second as the latest, so a bare year or partial
 * date widens to a whole period. ValidateInput checks the text against the operator and checks
 * that each part parses. OnFilterChanged forwards to the base only for valid input, packing one or
 * both bounds into a FilterValue.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using System.Globalization;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilterDateTimeControl : FilterTextComboControl
    {
      	public FilterDateTimeControl() : 
            base(OperatorsProvider.DateTimeOperator)
        {
            // The bar separates the lower and upper bound, as in "2020|2021".
            RangeChar = "|";
            _value = null;
            _valueOffset = null;
        }

      	[DefaultValue("|"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string RangeChar { get; set; }

      	/// <summary>
      	/// Bound fields passed by ref to the parsers, so Value keeps the last parsed lower bound
      	/// while the text doesn't parse.
      	/// </summary>
      	private DateTime? _value;
        private DateTime? _valueOffset;

      	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? Value
        {
            get
            {
                // Re-parsed from Text on every read; text without RangeChar is wholly part 0.
                return GetMinPossibleValue(GetTextValue(Text, 0), ref _value);
            }
        }

        public DateTime? ValueOffset
        {
            get
            {
                // Part 1 is the text after RangeChar; without it the part is empty and the result
                // is null.
                return GetMaxPossibleValue(GetTextValue(Text, 1), ref _valueOffset);
            }
        }

        /// <summary>
        /// A bare integer is a year and yields midnight on 1 January, with years below 100 counted
        /// from 2000, so "24" gives 2024-01-01 00:00. Other text goes through DateTime.TryParse in
        /// the current culture, and on failure the previous baseValue is returned rather than null.
        /// </summary>
        private static DateTime? GetMinPossibleValue(string inputText, ref DateTime? baseValue)
        {
            if (string.IsNullOrEmpty(inputText))
            {
                return null;
            }

            int year;
            if (Int32.TryParse(inputText, out year))
            {
                baseValue = new DateTime(year < 100 ? year + 2000 : year, 1, 1, 0, 0, 0, 0);
                return baseValue;
            }

            DateTime value;
            if (DateTime.TryParse(inputText, out value))
            {
                baseValue = value;
            }
            return baseValue;
        }

        /// <summary>
        /// Finds the last moment the text could mean, so "2024" gives 2024-12-31 23:59:59.999.
        /// Other text is split on separators, and each piece is matched by position to a piece of
        /// the culture's short date plus short time pattern.
        /// </summary>
        private static DateTime? GetMaxPossibleValue(string inputString, ref DateTime? valueOffset)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            int year;
            if (Int32.TryParse(inputString, out year))
            {
                if (year < 100)
                {
                    valueOffset = new DateTime(year + 2000, DateTime.MaxValue.Month, DateTime.MaxValue.Day, DateTime.MaxValue.Hour, DateTime.MaxValue.Minute, DateTime.MaxValue.Second, DateTime.MaxValue.Millisecond);
                }
                else
                {
                    valueOffset = new DateTime(year, DateTime.MaxValue.Month, DateTime.MaxValue.Day, DateTime.MaxValue.Hour, DateTime.MaxValue.Minute, DateTime.MaxValue.Second, DateTime.MaxValue.Millisecond);
                }
                return valueOffset;
            }

            var splitedText = inputString.Split(GetSeparators(), StringSplitOptions.RemoveEmptyEntries);
            var formats = (DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.ShortTimePattern).Split(GetSeparators(), StringSplitOptions.RemoveEmptyEntries);
            var dateFormatCount = DateTimeFormatInfo.CurrentInfo.ShortDatePattern.Split(GetSeparators(), StringSplitOptions.RemoveEmptyEntries).Length;
            // With fewer pieces than the date pattern has, one date unit is missing. If the text
            // parses and shows its year, day patterns are dropped, otherwise year patterns, so the
            // remaining pieces line up.
            if (splitedText.Length < dateFormatCount)
            {
                DateTime parsed;
                var skipped = DateTime.TryParse(inputString, out parsed) && splitedText.Contains(parsed.Year.ToString()) ? "d" : "y";
                formats = formats.Where(f => !f.Contains(skipped)).ToArray();
            }
            var maxValue = DateTime.MaxValue;
            // Pieces are applied from largest unit to smallest because each step resets every
            // smaller unit to its maximum. Example: pattern M/d/yyyy h:mm tt and input "3/2024"
            // that parses to year 2024. "d" is dropped and year 2024 is set first, giving
            // 2024-12-31 23:59:59.999. Month 3 then gives 2024-03-31 23:59:59.999.
            foreach (var i in Enumerable.Range(0, Math.Min(splitedText.Length, formats.Length)).OrderBy(k => GetFormatRank(formats[k])))
            {
                maxValue = SetDateTimeValue(splitedText[i], formats[i], maxValue);
            }

            valueOffset = maxValue;
            return valueOffset;
        }

        /// <summary>
        /// Sets the unit named by the format piece to valueText and pushes every smaller unit to
        /// its maximum. A non-numeric piece is only used when the format is an AM/PM one; otherwise
        /// the result is default(DateTime).
        /// </summary>
        private static DateTime SetDateTimeValue(string valueText, string format, DateTime value)
        {
            int intValue;
            if (!Int32.TryParse(valueText, out intValue) && !format.Contains("t"))
            {
                return default(DateTime);
            }

            var year = value.Year;
            var month = value.Month;
            var day = value.Day;
            var hour = value.Hour;
            var minute = value.Minute;
            var second = value.Second;
            var millisecond = value.Millisecond;

            if (format.Contains("y"))
            {
                year = intValue;
                month = DateTime.MaxValue.Month;
                day = DateTime.MaxValue.Day;
                hour = DateTime.MaxValue.Hour;
                minute = DateTime.MaxValue.Minute;
                second = DateTime.MaxValue.Second;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("M"))
            {
                month = intValue;
                // The day is the month's last day in the year already set, such as 29 for February
                // 2024.
                day = DateTime.DaysInMonth(year, month);
                hour = DateTime.MaxValue.Hour;
                minute = DateTime.MaxValue.Minute;
                second = DateTime.MaxValue.Second;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("d"))
            {
                day = intValue;
                hour = DateTime.MaxValue.Hour;
                minute = DateTime.MaxValue.Minute;
                second = DateTime.MaxValue.Second;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("H") || format.Contains("h"))
            {
                hour = intValue;
                minute = DateTime.MaxValue.Minute;
                second = DateTime.MaxValue.Second;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("m"))
            {
                minute = intValue;
                second = DateTime.MaxValue.Second;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("s"))
            {
                second = intValue;
                millisecond = DateTime.MaxValue.Millisecond;
            }
            else if (format.Contains("t"))
            {
                // AM/PM only shifts the hour already set: "PM" turns 11 into 23, and "AM" turns 12
                // into 0.
                if (string.Equals(valueText, DateTimeFormatInfo.CurrentInfo.PMDesignator, StringComparison.CurrentCultureIgnoreCase) && hour < 12)
                {
                    hour += 12;
                }
                else if (string.Equals(valueText, DateTimeFormatInfo.CurrentInfo.AMDesignator, StringComparison.CurrentCultureIgnoreCase) && hour == 12)
                {
                    hour = 0;
                }
            }

            return new DateTime(year, month, day,
                                hour, minute, second,
                                millisecond);
        }

        /// <summary>
        /// The position in this list gives the apply order, and a piece naming none of the letters
        /// sorts last. The match is case-sensitive, so "mm" ranks as minutes, not months.
        /// </summary>
        private static int GetFormatRank(string format)
        {
            var order = new[] { "y", "M", "d", "H", "h", "m", "s", "t" };
            var index = Array.FindIndex(order, o => format.Contains(o));
            return index < 0 ? order.Length : index;
        }

        /// <summary>
        /// Separators of both the current and the invariant culture, plus spaces, so text typed
        /// with either set splits into the same pieces.
        /// </summary>
        private static string[] GetSeparators()
        {
            return new[]
                       {
                           DateTimeFormatInfo.CurrentInfo.DateSeparator,
                           DateTimeFormatInfo.CurrentInfo.TimeSeparator,
                           DateTimeFormatInfo.InvariantInfo.DateSeparator,
                           DateTimeFormatInfo.InvariantInfo.TimeSeparator,
                           " ",
                           "   "
                       };
        }

        /// <summary>
        /// Returns the trimmed part at index of text split on RangeChar. Text with no non-empty
        /// parts comes back as it is, and a missing part comes back empty.
        /// </summary>
        private string GetTextValue(string text, int index)
        {
            var splited = text.Split(new[] { RangeChar }, StringSplitOptions.RemoveEmptyEntries);
            if (!splited.Any())
            {
                return text;
            }

            if (splited.Length <= index)
            {
                return string.Empty;
            }
            return splited[index].Trim();
        }

        /// <summary>
        /// Empty text and two- or four-digit integers, read as years, are accepted; anything else
        /// must parse as a DateTime.
        /// </summary>
        private static bool IsValidText(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return true;
            }

            int result;
            if ((input.Length == 2 ||
                input.Length == 4) &&
                Int32.TryParse(input, out result))
            {
                return true;
            }

            DateTime date;
            return DateTime.TryParse(input, out date);

        }

        protected override bool ValidateInput(string inputText)
        {
            var text = inputText.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            // RangeChar must appear when the operator is Range and must not appear otherwise; a
            // mismatch fails before the parts are checked.
            if ((!inputText.Contains(RangeChar) && Filter.Operator == FilterOperator.Range) ||
                (inputText.Contains(RangeChar) && Filter.Operator != FilterOperator.Range))
            {
                return false;
            }

            var isValid = IsValidText(GetTextValue(text, 0));
            if (inputText.Contains(RangeChar))
            {
                isValid &= IsValidText(GetTextValue(text, 1));
            }

            return isValid;
        }

        /// <summary>
        /// These tooltip overrides give no title, icon or text for valid input, and the error
        /// resources otherwise.
        /// </summary>
        protected override string GetToolTipTitle(bool isValid)
        {
            if (isValid)
            {
                return string.Empty;
            }
            return FilterResources.ToolTipTitleNotValid;
        }


        protected override ToolTipIcon GetToopTipIcon(bool isValid)
        {
            if (isValid)
            {
                return ToolTipIcon.None;
            }
            return ToolTipIcon.Error;
        }

        protected override string GetInvalidToolTipText(bool isValid)
        {
            if (isValid)
            {
                return string.Empty;
            }
            return FilterResources.DateTimeToolTipTextNotValid;
        }

        protected override void OnFilterInfoChanged(OperatorsArgument arg)
        {
            // Range text would fail ValidateInput under another operator. So when the previous
            // operator was Range and the text still holds RangeChar, it is cleared before the base
            // handles the change.
            if (RangeChar != null &&
                Text.Contains(RangeChar) &&
                arg.Old.Operator == FilterOperator.Range)
            {
                Text = string.Empty;
            }

            base.OnFilterInfoChanged(arg);
        }

        /// <summary>
        /// Invalid input raises nothing. Range is raised only when both bounds are known, with the
        /// lower at First and the upper at Second. Other operators send just Value, which is null
        /// for empty text.
        /// </summary>
        protected override void OnFilterChanged(FilterValue value, FilterOperator @operator)
        {
            if (!IsInputValid)
            {
                return;
            }

            if (@operator == FilterOperator.Range)
            {
                if (Value != null &&
                    ValueOffset != null)
                {
                    var range = FilterValue.Empty.Add(FilterValueIndex.First, Value.Value).Add(FilterValueIndex.Second, ValueOffset.Value);
                    base.OnFilterChanged(range, @operator);
                }
            }
            else
            {
                base.OnFilterChanged(FilterValue.Empty.Add(FilterValueIndex.First, Value), @operator);
            }
        }
    }
}
