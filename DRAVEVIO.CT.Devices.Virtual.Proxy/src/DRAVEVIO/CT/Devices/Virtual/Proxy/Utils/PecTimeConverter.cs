/*
 * Converts between DateTime values and tick or second counts measured from 1970-01-01 00:00:00, at
 * 10,000,000 ticks per second as DateTime uses.
 */
using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils {
    public class PecTimeConverter : ITimeConverter {
        private static readonly DateTime TicksAtStartOfUnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        private const int MicrosecondsToTicksMultiplier = 10;
        private const int SecondsToTicksMultiplier = 10000000;
        private const int MillisToSecondsMultiplier = 1000;

        public double ToPecSpecificSeconds(DateTime time) {
            // Example: 1970-01-01 00:00:01.5 lies 15,000,000 ticks after the start, giving 1.5.
            return time.Subtract(TicksAtStartOfUnixEpoch).Ticks / (double)SecondsToTicksMultiplier;
        }

        public DateTime ToPecSpecificTicks(long ticks) {
            return TicksAtStartOfUnixEpoch.AddTicks(ticks);
        }

        public long ToPecSpecificTicks(DateTime timestamp) {
            return timestamp.Subtract(TicksAtStartOfUnixEpoch).Ticks;
        }

        public long SecondsToTicks(double seconds) {
            // The cast truncates toward zero: 0.00000015 s gives 1.5 ticks, stored as 1.
            return (long)(seconds * SecondsToTicksMultiplier);
        }

        public long MicrosecondsToTicks(long microseconds) {
            return microseconds * MicrosecondsToTicksMultiplier;
        }
        public double TicksToMilliseconds(long ticks) {
            // Divides by 10,000 ticks per millisecond: 25,000 ticks give 2.5.
            return ticks / ((double)SecondsToTicksMultiplier / MillisToSecondsMultiplier);
        }
    }
}
