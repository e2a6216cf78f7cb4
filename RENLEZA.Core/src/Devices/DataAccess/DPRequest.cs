using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Devices.DataAccess
{
    /// <summary>
    /// Represents a single data point read or write request.
    /// </summary>
    public abstract class DPRequest
    {
        private readonly int _requestId;
        private readonly IDataPointDescriptor _descriptor;
        private readonly DataPointRequestHandler _callback;

        /// <summary>
        /// Gets the id of the data point to be read or written with this request.
        /// Generally this value will be set externally by the Composite Direct. 
        /// </summary>
        public int RequestId
        {
            get { return _requestId; }
        }

        /// <summary>
        /// Gets the descriptor of the target data point in this request.
        /// </summary>
        public IDataPointDescriptor Descriptor
        {
            get { return _descriptor; }
        }

        /// <summary>
        /// A callback method that should be used to submit the retrieved value 
        /// to the original measurement that requested it. 
        /// This value will be set externally by the Composite Direct.
        /// </summary>
        public DataPointRequestHandler Callback
        {
            get { return _callback; }
        }

        public abstract DataRequestType Direction { get; }

        protected DPRequest(IDataPointDescriptor descriptor, int requestId, DataPointRequestHandler callback)
        {
            if (descriptor == null)
            {
                throw new ArgumentNullException("descriptor");
            }
            
            _descriptor = descriptor;
            _requestId = requestId;
            _callback = callback;
        }

        /// <summary>
        /// Submits a requested value for this data point to the callback of this request.
        /// </summary>
        /// <param name="item">Value of the requested data point.</param>
        /// <param name="statusInfo">Provider specific status message that is returned 
        /// with the value response.
        /// </param>
        public virtual void SubmitValue(IDataPointValueItem item, DataRequestInfo statusInfo)
        {
            Callback.BeginInvoke(RequestId, item, statusInfo, null, null);
        }
    }

    /// <summary>
    /// Represents a Data Point Read request.
    /// </summary>
    [Serializable]
    public class DPReadRequest : DPRequest
    {
        public override DataRequestType Direction
        {
            get { return DataRequestType.Read; }
        }

        public DPReadRequest(IDataPointDescriptor descriptor, int requestId, DataPointRequestHandler callback)
            : base(descriptor, requestId, callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
        }
    }
}
