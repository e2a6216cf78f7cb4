using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using RENLEZA.Core.Log;
using OpcRcw.Comn;

namespace RENLEZA.Devices.Opc.OpcClient.Opc
{
  /// <summary>
  /// Base class for OPC subscriptions.
  /// </summary>
  internal abstract class SubscriptionBase<TGroup, TSink, TEvents>
    : IDisposable
    where TGroup : class
    where TSink : class
    where TEvents : EventArgs
  {
    /// <summary>
    /// Instatntiates the class
    /// <param name="rawGroup"> Unmanaged group interface. </param>
    /// </summary>
    protected SubscriptionBase( TGroup rawGroup )
    {
      if ( rawGroup == null ) {
        throw new ArgumentNullException( "rawGroup" );
      }
      _rawGroup = rawGroup;
    }

    /// <summary>
    /// Subscription name.
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// Connection point for notifiasction sink.
    /// </summary>
    private IConnectionPoint ConnectionPoint
    {
      get
      {
        var connectionPointInterface = (IConnectionPointContainer)_rawGroup;
        IConnectionPoint connectionPoint;
        var sinkId = typeof( TSink ).GUID;
        connectionPointInterface.FindConnectionPoint( ref sinkId, out connectionPoint );
        return connectionPoint;
      }
    }

    /// <summary>
    /// Advise cookie.
    /// </summary>
    protected int SubscriptionCookie
    {
      get
      {
        if (!_subscriptionCookie.HasValue) {
          throw new InvalidOperationException( "No subsription was advised. SubscriptionCookie is not availbale. " );
        }
        return _subscriptionCookie.Value;
      } 
    }

    /// <summary>
    /// Called to raise the <see cref="DataChanged"/> event.
    /// </summary>
    /// <param name="args"> Event arguments. </param>
    protected void OnDataChanged( TEvents args )
    {
      if ( DataChangedPrivate != null ) {
        DataChangedPrivate( this, args );
      }
    }

    /// <summary>
    /// Event subscription.
    /// </summary>
    private event EventHandler<TEvents> DataChangedPrivate;

    /// <summary>
    /// Event that indicated new data.
    /// </summary>
    public event EventHandler<TEvents> DataChanged
    {
      add
      {
        if ( DataChangedPrivate == null ) {
          // here happens the actual Advise with OPC. When nobody is interested in data, don't do expensive callback invocations.
          Advise();
        }
        DataChangedPrivate += value;
      }
      remove
      {
        DataChangedPrivate -= value;
        if (DataChangedPrivate == null) {
          Unadvise();
        }
      }
    }

    /// <summary>
    ///   Subscribes itself to OPC group regarding its configuration.
    /// </summary>
    private void Advise()
    {
      if ( _disposed ) {
        return;
      }

      int cookie;
      ConnectionPoint.Advise( this, out cookie );
      _subscriptionCookie = cookie;
      var message = String.Format( @"Subscription '{0}' Advised to OPC Group", Name );
      CTLog.Instance.Log( message, TraceEventType.Information );
    }

    /// <summary>
    ///   Remove this instance's subscription regarding this group.
    /// </summary>
    private void Unadvise()
    {
      if ( _disposed ) {
        return;
      }

      if ( !_subscriptionCookie.HasValue ) {
        return;
      }

      try {
        ConnectionPoint.Unadvise( _subscriptionCookie.Value );
        _subscriptionCookie = null;
        var message = String.Format( @"Subscription '{0}' Unadvised from OPC Group", Name );
        CTLog.Instance.Log( message, TraceEventType.Information );
      }
      catch ( COMException ) {
      }
    }

    #region Data Members
    
    /// <summary>
    /// Identifies the OPC group.
    /// </summary>
    protected readonly TGroup _rawGroup;
    
    #endregion

    #region IDisposable implementation

    /// <summary>
    /// Indicates whether the object was disposed already.
    /// </summary>
    protected bool _disposed;

    /// <see cref="IDisposable.Dispose"/>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Destructor.
    /// </summary>
    ~SubscriptionBase()
    {
      Dispose(false);
    }

    /// <summary>
    /// Pattern for this kind of destructor uses a detailed Dispose logic,
    /// implemented in a dedicated Dispose method.
    /// </summary>
    protected virtual void Dispose( bool disposing ) 
    {
      if (_disposed) {
        var message = String.Format("OPC Subscription '{0}' is alredy dispossed", Name);
        CTLog.Instance.Log(message, TraceEventType.Warning);
        return;
      }
      if ( disposing) {
        if (_subscriptionCookie.HasValue) {
          var message = String.Format("Subscription '{0}' was not Unadvised before disposing. Unadvising in Dispose.", Name);
          CTLog.Instance.Log(message, TraceEventType.Warning);
          Unadvise();
        }

        Interop.ReleaseServer(_rawGroup);
        var m = String.Format(@"Subscription object {0} Released", Name);
        CTLog.Instance.Log(m, TraceEventType.Information);
      }
      _disposed = true;
    }

    #endregion
    
    #region Private members

    /// <summary>
    /// Subscription cookie.
    /// </summary>
    private int? _subscriptionCookie;

    #endregion
  }
}
