#region Using Directives

using RENLEZA.Core.Platform;

#endregion

namespace RENLEZA.Core.Devices.DataAccess
{
  #region Usings

  #endregion

  /// <summary>
  /// Represents a <see cref="DPReadRequest"/> that is created for a subscription group and
  /// submits the value and the status information to the callback using its request id.
  /// </summary>
  internal class DPGroupReadRequest : DPReadRequest
  {
    public DPGroupReadRequest(IDataPointDescriptor descriptor, int requestId, DataPointRequestHandler callback)
      : base(descriptor, requestId, callback)
    {
    }

    public override void SubmitValue(IDataPointValueItem item, DataRequestInfo statusInfo)
    {
      Callback(RequestId, item, statusInfo);
    }
  }
}
