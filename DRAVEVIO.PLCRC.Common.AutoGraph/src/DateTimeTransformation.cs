using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    ///     Converts time stamps to axis values: the ticks elapsed since <see cref="DateTimeOffset"/>.
    /// </summary>
    public static class DateTimeTransformation
    {
        /// <summary>
        ///     The earliest time stamp an axis value can stand for (value zero).
        /// </summary>
        public static readonly DateTime DateTimeOffset = new DateTime(1900, 1, 1);

        public static double FromDateTime(DateTime stamp)
        {
            return stamp.Ticks - DateTimeOffset.Ticks;
        }

        public static DateTime ToDateTime(double value)
        {
            if (double.IsNaN(value) || value <= 0)
                return DateTimeOffset;
            if (value >= DateTime.MaxValue.Ticks - DateTimeOffset.Ticks)
                return DateTime.MaxValue;
            return new DateTime((long)value + DateTimeOffset.Ticks);
        }

        public static TimeSpan ToTimeSpan(double value)
        {
            return new TimeSpan((long)value);
        }
    }
}
