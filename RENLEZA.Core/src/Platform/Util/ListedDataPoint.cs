namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// A data point descriptor at a position (channel) of a recorder configuration.
    /// </summary>
    public class ListedDataPoint : IListedDataPoint
    {
        public ListedDataPoint()
        {
        }

        public ListedDataPoint(int index, IDataPointDescriptor monitoredDataPoint)
        {
            Index = index;
            MonitoredDataPoint = monitoredDataPoint;
        }

        public int Index { get; set; }

        public IDataPointDescriptor MonitoredDataPoint { get; set; }
    }
}
