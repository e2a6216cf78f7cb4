using System;
using System.Diagnostics;
using RENLEZA.Core.Log;
using RENLEZA.Devices.Opc.OpcClient.AE;
using OpcRcw.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Ae
{
  /// <summary>
  /// Encapsulates an OPC subscription - a client-side representation of OPC group that is subscribed for events.
  /// </summary>
  internal class Subscription 
    : SubscriptionBase<IOPCEventSubscriptionMgt, IOPCEventSink, UserEventArgs>
    ,IOPCEventSink
  {
    /// <summary>
    /// Instantiates this class.
    /// </summary>
    /// <param name="rawGroup"> OPC group interface. </param>
    /// <param name="clientSubscription"> Client Subsription group identification number. </param>
    public Subscription( IOPCEventSubscriptionMgt rawGroup, int clientSubscription )
      : base( rawGroup )
    {
      _clientSubscription = clientSubscription;
    }

    /// <summary>
    /// Cancels currently ongoing refresh operation.
    /// </summary>
    public void CancelRefresh()
    {
      _rawGroup.CancelRefresh( SubscriptionCookie );
    }

    /// <summary>
    /// Starts an refresh operation.
    /// </summary>
    public void Refresh()
    {
      try
      {
        _rawGroup.Refresh( SubscriptionCookie );
      }
      catch (NotImplementedException ex)
      {
        CTLog.Instance.Log(ex);
      }

    }

    #region Implementation of IOPCEventSink.

    /// <see cref="IOPCEventSink.OnEvent"/>
    void IOPCEventSink.OnEvent( int hClientSubscription, 
                                int bRefresh, 
                                int bLastRefresh,  
                                int dwCount, 
                                ONEVENTSTRUCT[] pEvents )
    {
      try 
      {
        var data = new UserEventArgs( bLastRefresh == 1, OpcEvent.ToArray( pEvents ) );
        OnDataChanged( data );
      }
      catch (Exception ex)
      {
        CTLog.Instance.Log("IOPCEventSink.OnEvent", ex, TraceEventType.Error);
      }
    }

    #endregion 

    #region Private members

    #region Data

    /// <summary>
    /// Subscription ID.
    /// </summary>
    private int _clientSubscription;

    #endregion // Data

    #endregion // Private members
  }
}
