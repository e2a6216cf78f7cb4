using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    /// <summary>
    /// Represents a converter between system time values and the device specific time representation.
    /// </summary>
    public interface ITimeConverter
    {
        /// <summary>
        /// Converts the given time to device specific seconds.
        /// </summary>
        /// <param name="time">The time to convert.</param>
        /// <returns>The device specific seconds.</returns>
        double ToPecSpecificSeconds(DateTime time);

        /// <summary>
        /// Converts the given device specific ticks to a time value.
        /// </summary>
        /// <param name="ticks">The device specific ticks.</param>
        /// <returns>The corresponding time.</returns>
        DateTime ToPecSpecificTicks(long ticks);

        /// <summary>
        /// Converts the given time to device specific ticks.
        /// </summary>
        /// <param name="timestamp">The time to convert.</param>
        /// <returns>The device specific ticks.</returns>
        long ToPecSpecificTicks(DateTime timestamp);

        /// <summary>
        /// Converts seconds to ticks.
        /// </summary>
        /// <param name="seconds">The seconds to convert.</param>
        /// <returns>The number of ticks.</returns>
        long SecondsToTicks(double seconds);

        /// <summary>
        /// Converts microseconds to ticks.
        /// </summary>
        /// <param name="microseconds">The microseconds to convert.</param>
        /// <returns>The number of ticks.</returns>
        long MicrosecondsToTicks(long microseconds);

        /// <summary>
        /// Converts ticks to milliseconds.
        /// </summary>
        /// <param name="ticks">The ticks to convert.</param>
        /// <returns>The number of milliseconds.</returns>
        double TicksToMilliseconds(long ticks);
    }
}
