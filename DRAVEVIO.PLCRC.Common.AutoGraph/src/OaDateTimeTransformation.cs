using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    ///     Converts OLE type date time stamp.
    /// </summary>
    public static class OaDateTimeTransformation
    {
        /// <summary>
        ///     Converts timestamp to oleTime.
        /// </summary>
        /// <param name="stamp">Timestamp.</param>
        public static double ToOaDate(DateTime stamp)
        {
            long inputTicks = stamp.Ticks;
            if (inputTicks > 864000000000)
                inputTicks -= 599264352000000000L;

            return inputTicks/8.64e11;
        }

        /// <summary>
        ///     Converts timestamp from oleTime.
        /// </summary>
        /// <param name="olestamp">OleTime.</param>
        /// <returns>Machine time.</returns>
        public static DateTime FromOaDate(double olestamp)
        {
            if (olestamp > 1.0 || olestamp < 0.0)
                olestamp += 693593.0;

            olestamp *= 8.64e11;
            if (olestamp < 0.0)
                return DateTime.MinValue;

            if (olestamp >= 3155378976000000000)
                return DateTime.MaxValue;

            return new DateTime((long)olestamp, DateTimeKind.Unspecified);
        }
    }
}
