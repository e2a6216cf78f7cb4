using System;

namespace RENLEZA.Core.Devices.DataAccess
{
    /// <summary>
    /// This class encapsulates the parameters of a data point request
    /// process. 
    /// <remarks>
    /// This class along with the events of type DataRequestEvent are 
    /// the main way that the user interacts with the Data Provider.
    /// You should handle all (*) or required status codes in order to 
    /// properly close the loop after each request transaction to prevent 
    /// obsolete pending requests from being lost and keep the provider 
    /// memory usage in a reasonable range.
    /// (*) Depending on the implementation there might be some statuses which
    /// you don't need to care for.
    /// </remarks>
    /// </summary>
    public class DataRequestEventArgs
        : EventArgs
    {
        private readonly DataRequestInfo requestInfo;
        private readonly object state;

        public DataRequestInfo RequestInfo
        {
            get { return this.requestInfo; }
        }

        public object State
        {
            get { return this.state; }
        }

        public DataRequestEventArgs(DataRequestInfo requestInfo)
            : this(requestInfo, null)
        {
        }

        public DataRequestEventArgs(DataRequestInfo requestInfo, object state)
        {
            this.requestInfo = requestInfo;
            this.state = state;
        }
    }
}
