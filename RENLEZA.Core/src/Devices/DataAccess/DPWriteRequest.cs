/*
 * Holds a value to write to one data point, on top of the request id, descriptor and callback kept
 * by the base request. Its direction is always Write, and unlike a read it may be built without a
 * callback.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Devices.DataAccess
{
    /// <summary>
    /// Represents a Data Point Write request.
    /// </summary>
    [Serializable]
    public class DPWriteRequest : DPRequest
    {
        private readonly object _dataPointValue;

        /// <summary>
        /// Gets the value that should be written for the target data point.
        /// </summary>
        public object DataPointValue
        {
            get { return _dataPointValue; }
        }

        public override DataRequestType Direction
        {
            get { return DataRequestType.Write; }
        }

        public DPWriteRequest(IDataPointDescriptor descriptor, int requestId,
                              DataPointRequestHandler callbackHandler, object dataPointValue)
            : base(descriptor, requestId, callbackHandler)
        {
            _dataPointValue = dataPointValue;
        }

        public override void SubmitValue(IDataPointValueItem item, DataRequestInfo statusInfo)
        {
            // A write request may carry no callback, as with the provider's descriptor-based
            // write, so a result is then dropped silently instead of invoked.
            if (Callback == null)
            {
                return;
            }
            
            if (item == null && statusInfo == null)
            {
                throw new ArgumentNullException("item");
            }
            
            base.SubmitValue(item, statusInfo);
        }
    }
}
