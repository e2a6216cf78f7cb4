using System;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Core.Devices.DataAccess
{
    public class DataPointRepository
    {
        private readonly DataPointReader _reader;
        private readonly DataPointWriter _writer;

        public DataPointRepository(IDeviceDataProvider deviceDataProvider)
        {
            _reader = new DataPointReader(deviceDataProvider);
            _writer = new DataPointWriter(deviceDataProvider);
        }

        public bool RequestDataPoint(IDataPoint dataPoint)
        {
            return _reader.ReadValue(dataPoint);
        }

        public bool WriteDataPoint(IDataPoint dataPoint, object dataPointValue)
        {
            return _writer.WriteValue(dataPoint, dataPointValue);
        }

        /// <summary>
        /// Base class for the objects that read or write the value for a data point.
        /// </summary>
        private abstract class DataPointValueAssigner
        {
            protected const int AdHocRequestId = 1234567890;

            private readonly IDeviceDataProvider _dataProvider;

            protected IDeviceDataProvider DataProvider { get { return _dataProvider; } }

            protected DataPointValueAssigner(IDeviceDataProvider dataProvider)
            {
                if (dataProvider == null)
                {
                    throw new ArgumentNullException("dataProvider");
                }
                _dataProvider = dataProvider;
            }

            /// <summary>
            /// Creates a callback for the managed data point that is bound to a dataPoint instance.
            /// </summary>
            /// <param name="dataPoint">The target data point to assign the final value to.</param>
            /// <returns>An asynchronous callback</returns>
            protected DataPointRequestHandler CreateCallback(IDataPoint dataPoint)
            {
                return (id, item, statusInfo) => AssignDataPointValue(item, statusInfo, dataPoint);
            }

            /// <summary>
            /// Assigns the submitted value for a data point only if the submission status is succeeded.
            /// </summary>
            /// <param name="item">The submitted data point value item</param>
            /// <param name="statusInfo">Status of submission</param>
            /// <param name="dataPoint">The target data point to assign the value to.</param>
            private void AssignDataPointValue(IDataPointValueItem item, DataRequestInfo statusInfo, IDataPoint dataPoint)
            {
                if (statusInfo.Status == DataRequestStatus.Success)
                {
                    dataPoint.SetValue(item);
                }
                else
                {
                    var message = ResourceData.Strings.DataPointRequestFailed;
                    var value = item == null ? null : item.Value;
                    var deviceName = DataProvider.DeviceInformation.DeviceName;
                    var dataPointName = dataPoint.Descriptor.Name;
                    var requestInfo = statusInfo.GetFormattedStatusString();

                    message = string.Format(message, deviceName, dataPointName, statusInfo.Status, value, requestInfo);
                    CTLog.Instance.Log(message, System.Diagnostics.TraceEventType.Warning);
                }
            }
        }

        private class DataPointWriter : DataPointValueAssigner
        {
            public DataPointWriter(IDeviceDataProvider dataProvider)
                : base(dataProvider)
            {
            }

            public bool WriteValue(IDataPoint dataPoint, object value)
            {
                var request = new DPWriteRequest(dataPoint.Descriptor, AdHocRequestId, CreateCallback(dataPoint), value);
                return DataProvider.WriteDataPoint(request);
            }
        }

        private class DataPointReader : DataPointValueAssigner
        {
            public DataPointReader(IDeviceDataProvider dataProvider)
                : base(dataProvider)
            {
            }

            public bool ReadValue(IDataPoint dataPoint)
            {
                var request = new DPReadRequest(dataPoint.Descriptor, AdHocRequestId, CreateCallback(dataPoint));
                return DataProvider.ReadDataPointValue(request);
            }
        }
    }
}
