using System;
using RENLEZA.Devices.Opc.OpcClient.AE;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Ae
{
  /// <summary>
  /// This class represents arguments of the <see cref="SubscriptionBase{TGroup,TSink,TEvents}.DataChanged"/> OPC event.
  /// </summary>
  internal class UserEventArgs : EventArgs
  {
    /// <summary>
    /// OPC events.
    /// </summary>
    public OpcEvent[] Events { get; private set; }
    /// <summary>
    /// Indicates whether the data is to refresh whole cache or is to append to it.
    /// </summary>
    public bool LastRefresh { get; private set; }

    /// <summary>
    /// Instantiates the <see cref="UserEventArgs"/> class receiving parameteres by value.
    /// </summary>
    public UserEventArgs( bool isLastRefresh, OpcEvent[] events )
    {
      LastRefresh = isLastRefresh;
      Events = events;
    }
  }
}
