namespace RENLEZA.Core.Platform.Util
{
  /// <summary>
  /// Interface to provide index based access to data points.
  /// </summary>
  public interface IListedDataPoint
  {
    /// <summary>
    /// Gets a value representing the index of this data point.
    /// </summary>
    int Index { get; set; }

    /// <summary>
    /// Gets the monitored <see cref="IDataPointDescriptor"/> object.
    /// </summary>
    IDataPointDescriptor MonitoredDataPoint { get; set; }
  }
}
