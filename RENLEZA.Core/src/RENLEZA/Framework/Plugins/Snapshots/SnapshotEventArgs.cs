using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Tells of one snapshot item written to a data provider: the data point, the outcome of the request and,
    /// when the write threw, the exception.
    /// </summary>
    public class SnapshotEventArgs : EventArgs
    {
        public SnapshotEventArgs(IDataPoint dataPoint, DataRequestInfo requestInfo, Exception exception = null)
        {
            DataPoint = dataPoint;
            RequestInfo = requestInfo;
            Exception = exception;
        }

        public IDataPoint DataPoint { get; private set; }

        public DataRequestInfo RequestInfo { get; private set; }

        public Exception Exception { get; private set; }
    }
}
