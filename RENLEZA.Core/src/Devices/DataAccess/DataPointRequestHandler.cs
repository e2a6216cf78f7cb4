using RENLEZA.Core.Platform;
using System;

namespace RENLEZA.Core.Devices.DataAccess
{
  /// <summary>
  /// Delegate describing methods that will be handling device requests.
  /// </summary>
  /// <param name="requestId">The id associated with this request</param>
  /// <param name="item">The value of the monitored data point</param>
  /// <param name="statusInfo">Device specific information about the request</param>
  public delegate void DataPointRequestHandler(int requestId, IDataPointValueItem item, DataRequestInfo statusInfo);
}
