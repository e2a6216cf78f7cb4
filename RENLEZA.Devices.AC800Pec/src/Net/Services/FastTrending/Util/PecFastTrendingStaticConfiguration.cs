/*
 * Immutable set of fast-trending limits: a name plus a minimum sampling interval, a maximum
 * refresh interval and a maximum number of monitored data points.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Services.FastTrending.Util
{
    public class PecFastTrendingStaticConfiguration
    {
        private string name = String.Empty;
        private int maxMonitoredDataPoints;
        private int maxRefreshInterval;
        private int minSamplingInterval;

        public string Name
        {
            get { return name; }
        }

        public int MaxMonitoredDataPoints
        {
            get { return maxMonitoredDataPoints; }
        }

        public int MaxRefreshInterval
        {
            get { return maxRefreshInterval; }
        }

        public int MinSamplingInterval
        {
            get { return minSamplingInterval; }
        }

        /// <summary>
        /// Parameter order differs from property order: sampling interval, then refresh interval,
        /// then point count. Values are stored without range checks.
        /// </summary>
        public PecFastTrendingStaticConfiguration(string name, int minSamplingInterval, int maxRefreshInterval, int maxMonitoredDataPoints)
        {
            this.name = name;
            this.minSamplingInterval = minSamplingInterval;
            this.maxRefreshInterval = maxRefreshInterval;
            this.maxMonitoredDataPoints = maxMonitoredDataPoints;
        }
    }
}
