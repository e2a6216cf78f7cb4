using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    /// Provides formatting of time-based axis.
    /// </summary>
    public class DateTimeTickFormatter : ITickFormatter
    {
        private readonly TickLimits limits;
        /// <summary>
        /// Default constructor of time-based formatter.
        /// </summary>
        /// <param name="limits">Range limits of axis.</param>
        public DateTimeTickFormatter(TickLimits limits)
        {
            this.limits = limits;
        }

        /// <summary>
        /// Get minimum of tick limits.
        /// </summary>
        protected double First
        {
            get { return limits.First; }
        }

        /// <summary>
        /// Gets maximum of tick limits.
        /// </summary>
        protected double Last
        {
            get { return limits.Last; }
        }

        /// <summary>
        /// Gets increment between ticks.
        /// </summary>
        protected double Inc
        {
            get { return limits.Inc; }
        }

        /// <summary>
        /// Returns format according to type of tick.
        /// </summary>
        /// <param name="element">Type of tick.</param>
        /// <returns>Format string.</returns>
        public string GetFormat(TickElement element)
        {
            string format = GetDateFormat(element);
            format += GetHourFormat();
            return format;
        }

        /// <summary>
        /// Gets format string for date according to tick type.
        /// </summary>
        /// <param name="element">Type of tick.</param>
        /// <returns>Date format.</returns>
        protected virtual string GetDateFormat(TickElement element)
        {
            TimeSpan span = DateTimeTransformation.ToDateTime(limits.Last) - DateTimeTransformation.ToDateTime(limits.First);
            if (element == TickElement.First || (span.TotalDays > 1 && element == TickElement.Last) || span.TotalDays > 2)
            {
                return "yyyy-MM-dd\n";
            }
            else return String.Empty;
        }

        /// <summary>
        /// Gets format string for hour of tick.
        /// </summary>
        /// <returns>Hour format.</returns>
        protected virtual String GetHourFormat()
        {
            String format = "HH:mm";

            if (limits.Inc < TimeSpan.TicksPerHour)
            {
                format += ":ss";
                if (limits.Inc < (TimeSpan.TicksPerSecond))
                {
                    if (limits.Inc < TimeSpan.TicksPerMillisecond*2)
                    {
                        format += ".ffff";
                    }
                    else
                    {
                        format += ".fff";
                    }
                }
            }
            return format;
        }
    }
}
