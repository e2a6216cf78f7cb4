using System;
using RENLEZA.Core.Platform;
using System.Collections.Generic;

namespace RENLEZA.Core.Util.Snapshots
{
  
  /// <summary>
  /// Interface for writers that process snapshots of values of arbitrary data.
  /// </summary>
  public interface ISnapshotWriter : IDisposable
  {
    /// <summary>
    /// Writes a collection of <see cref="IDataPoint"/> instances and their latest data point value.
    /// </summary>
    /// <param name="dataPoints"></param>
    void Write(IEnumerable<IDataPoint> dataPoints);

    /// <summary>
    /// Writes a single <see cref="IDataPoint"/> and its latest data point value.
    /// </summary>
    /// <param name="dataPoint"></param>
    void Write(IDataPoint dataPoint);

    /// <summary>
    /// Writes an <see cref="IDataPointDescriptor"/> instance and the associated value.
    /// </summary>
    /// <param name="descriptor"></param>
    /// <param name="item"></param>
    void Write(IDataPointDescriptor descriptor, IDataPointValueItem item);

    /// <summary>
    /// Closes the writer associated with the snapshot stream
    /// </summary>
    void Close();
  }
}
