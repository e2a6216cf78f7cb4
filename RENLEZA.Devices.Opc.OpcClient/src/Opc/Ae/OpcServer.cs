using System;
using System.Threading;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.Opc.OpcClient.AE;
using OpcRcw.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Ae
{
  /// <summary>
  /// The class is a wrapper around the .NET (and thus unmanaged) OPC Event inteface.
  /// </summary>
  internal class OpcServer : ServerBase<IOPCEventServer>
  {
    private int _eventReaderId;

    /// <summary>
    /// Creates a new subscription.
    /// </summary>
    /// <param name="active">true, if the subscription should be immediately </param>
    /// <param name="bufferTime">Time interval in ms during which the events
    /// are buffered before sending to the client</param>
    /// <param name="maxSize">maximal size of buffer</param>
    /// <returns>New <see cref="Subscription"/> instance.</returns>
    public Subscription CreateSubscription( bool active, int bufferTime, int maxSize )
    {
      int rev;
      int error;
      object obj;
      var guid = typeof( IOPCEventSubscriptionMgt ).GUID;
      var clientSubscription = Interlocked.Increment( ref _eventReaderId );
      _rawOpcServer.CreateEventSubscription( active ? 1 : 0, bufferTime, maxSize, clientSubscription, ref guid, out obj, out rev, out error );
      var groupInterface = (IOPCEventSubscriptionMgt) obj;
      return new Subscription( groupInterface, clientSubscription );
    }

    /// <summary>
    /// Acknowledges an OPC event.
    /// </summary>
    /// <param name="ackId">The client defined ID of the acknowledger. This can be a domain qualified account name.  
    /// This string is used on subsequent QueryAvailableFilters() and GetConditionState()
    /// calls in order to determine the set of events acknowledged by this client.</param>
    /// <param name="message">The client supplied comment that is associated with the 
    /// acknowledgment operation.  This parameter is required.</param>
    /// <param name="opcEvent">OPC event to acknowledge.</param>
    /// <returns>True in case of success, false otherwise.</returns>
    public bool AcknowledgeEvent( string ackId, string message, OpcEvent opcEvent  )
    {
      var sources = new[] { opcEvent.Source };
      var conditionNames = new[] { opcEvent.ConditionName };
      var activeTime = new [] { ConvertToFileTime( opcEvent.ActiveTime ) };
      var cookie = new[] { opcEvent.Cookie };
      IntPtr errors;
      _rawOpcServer.AckCondition( 1, ackId, message, sources, conditionNames, activeTime, cookie, out errors );
      var returnedErrors = Interop.GetIntArray( ref errors, 1, true );

      // since we acknowledge events one by one
      return returnedErrors[0] == 0;
    }

    /// <summary>
    /// Creates an device event.
    /// </summary>
    /// <param name="descriptor">preinitiliaze event descriptor.</param>
    /// <param name="eventMappings">Mappings provider.</param>
    /// <param name="opcEvent">Event provided by the OPC server.</param>
    /// <returns>Device event.</returns>
    public OpcDeviceEvent CreateDeviceEvent( IDeviceEventDescriptor descriptor, OpcEventCategoryMappings eventMappings, OpcEvent opcEvent )
    {
      if ( string.IsNullOrEmpty( descriptor.Name ) ) {
        descriptor.Name = opcEvent.Source;
      }

      var externalId = Guid.NewGuid().ToString();
      var deviceEvent = new OpcDeviceEvent( descriptor, opcEvent, externalId );

      UpdateDeviceEvent( eventMappings, opcEvent, deviceEvent );

      return deviceEvent;
    }

    /// <summary>
    /// Updates device event descriptor based on the OPC event.
    /// </summary>
    /// <param name="eventMappings">Mappings provider.</param>
    /// <param name="opcEvent">Event provided by the OPC server.</param>
    /// <param name="deviceEvent">Device event created by the <see cref="CreateDeviceEvent"/> method.</param>
    public void UpdateDeviceEvent( OpcEventCategoryMappings eventMappings, OpcEvent opcEvent, OpcDeviceEvent deviceEvent )
    {
      var resolver = new OpcEventCategorySettingsResolver( eventMappings );
      var categoryMapping = resolver.ResolveSeverity( opcEvent.Severity );
      var descriptor = (DeviceEventDescriptor) deviceEvent.EventDescriptor;
      descriptor.EventType = categoryMapping.BaseCategory;
      deviceEvent.OpcCategoryMapping = categoryMapping;
      deviceEvent.OpcEvent = opcEvent;
      deviceEvent.ResetEventProperties();

      if ( OpcEventUtil.ConvertEventType( opcEvent.EventType ) == OpcEventType.Condition ) {
        var conditionState = GetConditionState( opcEvent );
        deviceEvent.ConditionData = new OpcConditionData( opcEvent, conditionState );
      }
    }

    /// <summary>
    /// Gets condition state for the specified OPC event.
    /// </summary>
    /// <param name="opcEvent">Event to get the condition state for.</param>
    /// <returns>Condition state, or null if the server does not provide it.</returns>
    private Condition GetConditionState( OpcEvent opcEvent )
    {
      try {
        var source = opcEvent.Source;
        var conditionName = opcEvent.ConditionName;
        IntPtr pState;
        _rawOpcServer.GetConditionState( source, conditionName, 0, new int[0], out pState );

        var state = Interop.GetConditions( ref pState, 1, true )[0];
        return state;
      }
      catch (NotImplementedException) {
        return null;
      }
    }

    /// <summary>
    /// Converts a .NET <see cref="DateTime"/> into a FILETIME structure used by OPC.
    /// </summary>
    /// <param name="dateTime"> .NET time. </param>
    /// <returns> FILETIME structure. </returns>
    private static FILETIME ConvertToFileTime( DateTime dateTime )
    {
      var fileTime = dateTime.ToFileTime();
      var fileTimeStruct = new FILETIME
      {
        dwHighDateTime = (int)( fileTime >> 32 ),
        dwLowDateTime = (int)( fileTime & 0xFFFFFFFF )
      };

      return fileTimeStruct;
    }
  }
}
