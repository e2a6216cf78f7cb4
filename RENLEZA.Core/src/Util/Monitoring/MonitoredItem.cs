namespace RENLEZA.Core.Util.Monitoring
{
    /// <summary>
    /// A data point placed at a position (channel) of a trend or recorder configuration.
    /// </summary>
    public class MonitoredItem
    {
        public MonitoredItem(int dataPointId, int index)
        {
            DataPointId = dataPointId;
            Index = index;
            Enabled = true;
        }

        public int DataPointId { get; private set; }

        /// <summary>
        /// Gets or sets the name the data point is shown under.
        /// </summary>
        public string DataPointKey { get; set; }

        public int Index { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }
    }
}
