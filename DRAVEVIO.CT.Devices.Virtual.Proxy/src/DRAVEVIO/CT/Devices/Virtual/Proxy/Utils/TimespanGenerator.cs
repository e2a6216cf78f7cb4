using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils {
    /// <summary>
    /// Generates timespans up to max timespan.
    /// </summary>
    [Serializable]
    public class TimespanGenerator : NonnegativeDoubleGenerator {
        public TimespanGenerator(Random random, double maxValue) : base(random, maxValue) {
        }
    }
}
