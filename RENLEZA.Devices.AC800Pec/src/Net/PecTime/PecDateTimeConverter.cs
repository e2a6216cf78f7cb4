using System;

namespace RENLEZA.Devices.AC800Pec.Net.PecTime
{
    /// <summary>
    /// Static class for conversion from DateTime clasess to PEC time stamp and vice versa.
    /// Please make sure that for converts the calling class has already set UserDefinedSubscriptionInterval.
    /// UserDefinedSubscriptionInterval unit value is milliseconds.
    /// </summary>
    public static class PecDateTimeConverter
    {
        /// <summary>
        /// Reprecent 10,000,000 as a constant
        /// </summary>
        private const long ConvertSecondsToTicks = (long)10e6;

        /// <summary>
        /// Holds the time representation of the year 1970.
        /// </summary>
        // ReSharper disable InconsistentNaming
        static private readonly DateTime _baseTime;
        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Constructor static class
        /// </summary>
        static PecDateTimeConverter()
        {
            _baseTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            UserDefinedSubscriptionInterval = 10000d;
        }

        /// <summary>
        /// Store the subscription interval in milliseconds.
        /// </summary>
        #region Public methods
        public static double UserDefinedSubscriptionInterval{ get; set; }

        /// <summary>
        /// Holds the time representation of the year 1970.
        /// </summary>
        public static DateTime BaseTime
        {
            get
            {
                return _baseTime;
            }
        }

        /// <summary>
        /// Convert the PEC Timestamp Value to coordinated universal time (UTC).
        /// </summary>
        /// <param name="dTimestamp">PEC Timestamp Value.</param>
        /// <returns>Coordinated universal time (UTC).</returns>
        public static DateTime PecTimestampToUTCTime(double dTimestamp)
        {
            if (dTimestamp <= 0)
            {
                dTimestamp = 0;
            }

            var lTimestampValue = (long)(dTimestamp * ConvertSecondsToTicks);
            var dateTimeInUTC = _baseTime.AddTicks(lTimestampValue);
            return dateTimeInUTC;
        }

        /// <summary>
        /// Convert the PEC Timestamp Value to Local system time.
        /// </summary>
        /// <param name="dTimestamp"> PEC Timestamp Value.</param>
        /// <returns>Local system time.</returns>
        public static DateTime PecTimestampToLocalTime(double dTimestamp)
        {
            return PecTimestampToUTCTime(dTimestamp).ToLocalTime();
        }

        /// <summary>
        /// Convert the PEC Timestamp Value to tick value.
        /// </summary>
        /// <param name="dTimestamp"> PEC Timestamp Value.</param>
        /// <returns>Tick Value</returns>
        public static long PecTimestampToTicks(double dTimestamp)
        {
            if (dTimestamp <= 0)
            {
                dTimestamp = 0;
            }

            return (long)(dTimestamp * ConvertSecondsToTicks);
        }

        /// <summary>
        /// Convert the coordinated UTC time to PEC Timestamp Value.
        /// </summary>
        /// <param name="time">The .NET Computer Time.</param>
        /// <returns>PEC Timestamp Value.</returns>
        public static double UTCTimeToPecTimestamp(DateTime time)
        {
            var deltaTime = time.Subtract(_baseTime);
            var pecTimestamp = deltaTime.Ticks / (double)ConvertSecondsToTicks;
            if (pecTimestamp < 0)
            {
                pecTimestamp = 0;
            }

            return pecTimestamp;
        }

        /// <summary>
        /// Convert the local system time to PEC Timestamp Value.
        /// </summary>
        /// <param name="time">The .NET Computer Time.</param>
        /// <returns>PEC Timestamp Value.</returns>
        public static double LocalTimeToPecTimestamp(DateTime time)
        {
            return UTCTimeToPecTimestamp(time.ToUniversalTime());
        }

        /// <summary>
        /// Convert the tick value to PEC Time stamp.
        /// </summary>
        /// <param name="lTimestamp">Tick Value.</param>
        /// <returns> PEC Timestamp Value.</returns>
        public static double TicksToPecTimestamp(long lTimestamp)
        {
            var pecTimestamp = lTimestamp / (double)ConvertSecondsToTicks;
            if (pecTimestamp < 0)
            {
                pecTimestamp = 0;
            }

            return pecTimestamp;
        }
        #endregion

    }
}
