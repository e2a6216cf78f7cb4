using System.Text;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.ResourceData;

namespace RENLEZA.Core.Devices.DataAccess
{
    /// <summary>
    /// Encapsulates the members of an Asynchronous Data point value request 
    /// session. This class is returned to the callback function that has
    /// was specified in the data request event and it is immutable.
    /// </summary>
    public class DataRequestInfo
    {
        private readonly DataRequestStatus _status;
        private readonly int _requestId;
        private readonly string _deviceStatus;
        private readonly DataRequestType _direction;

        /// <summary>
        /// Gets the status of the request after completion.
        /// </summary>
        public DataRequestStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Gets arbitrary status information from the underlying device. This can be used 
        /// for extracting RENLEZA device specific errors.
        /// </summary>
        public string DeviceStatus
        {
            get { return _deviceStatus; }
        }

        public DataRequestInfo(DPRequest request, DataRequestStatus status, string deviceStatus = null)
            : this(request.RequestId, request.Direction, status, deviceStatus)
        {
        }

        public DataRequestInfo(int requestId, DataRequestType direction, DataRequestStatus status, string deviceStatus = null)
        {
            _requestId = requestId;
            _direction = direction;
            _status = status;
            _deviceStatus = deviceStatus;
        }

        /// <summary>
        /// Returns a formatted text describing a summary status of the request result.
        /// </summary>
        /// <returns>Formatted status string</returns>
        public string GetFormattedStatusString()
        {
            var stringBuilder = new StringBuilder();
            var msg = Strings.RequestInfoHeader;
            msg = string.Format(msg, _requestId, _direction, Status);

            stringBuilder.AppendLine(msg);

            if (DeviceStatus != null)
            {
                msg = Strings.RequestInfoInternalStatus;
                stringBuilder.AppendLine(string.Format(msg, DeviceStatus));
            }

            return stringBuilder.ToString();
        }
    }
}
