using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Log;
using RENLEZA.Devices.Opc.OpcClient.Opc.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    public class OpcEventClient
    {
        #region private vars

        private readonly OpcServer _opcServer = new OpcServer();
        private bool _isConnected;
        private Subscription _subscription;

        #endregion

        #region private methods

        #endregion

        #region public interface


        /// <summary>
        /// Gets indication whether OPC AE Client is connected to the Server
        /// </summary>
        public bool IsConnected { get { return _isConnected; } }

        /// <summary>
        /// Method for connection to OPC server by hostname and server address.
        /// </summary>
        /// <param name="hostAddress">Hostname or ip address of computer with OPC Server installed.</param>
        /// <param name="opcServerAddress">Name or ProgID empty if you want to use local server</param>
        public void Connect(string hostAddress, string opcServerAddress)
        {
            try
            {
                _opcServer.Connect(hostAddress, opcServerAddress); // Connection to OPC server.
                if (_subscription != null)
                {
                    _subscription.DataChanged -= OnOpcEvents;
                }
                _subscription = _opcServer.CreateSubscription(true, 2000, 10);
                if (EventsLoggedInternal != null)
                {
                    _subscription.DataChanged += OnOpcEvents;
                }
                _isConnected = true;

            }
            catch (Exception ex)
            {
                var opcServerInfo = string.Format("{0}:{1}", opcServerAddress, hostAddress);
                var message = string.Format(Strings.OpcConnectionFailure, opcServerInfo, null);
                throw new DeviceConnectionException(message, ex);
            }

        }

        /// <summary>
        /// Disconnect.
        /// </summary>
        public void Disconnect()
        {
            if (!_isConnected)
            {
                throw new DeviceNotConnectedException();
            }
            _opcServer.Disconnect(); // Disconnect from server.
            _isConnected = false;
        }

        #endregion


        #region events

        /// <summary>
        /// Occurs when an event is logged.
        /// </summary>
        private event EventHandler<OpcAeEventArgs> EventsLoggedInternal;

        /// <summary>
        /// Occurs when an event is logged.
        /// </summary>
        public event EventHandler<OpcAeEventArgs> EventsLogged
        {
            add
            {
                if (EventsLoggedInternal == null)
                {
                    _subscription.DataChanged += OnOpcEvents;
                }
                EventsLoggedInternal += value;
            }
            remove
            {
                EventsLoggedInternal -= value;
                if (EventsLoggedInternal == null)
                {
                    _subscription.DataChanged -= OnOpcEvents;
                }
            }
        }

        private void OnOpcEvents(object sender, UserEventArgs userEventArgs)
        {
            var args = new OpcAeEventArgs(userEventArgs.Events); ;
            if (EventsLoggedInternal != null)
            {
                EventsLoggedInternal(this, args);
            }
        }
        #endregion


        public void RefreshConditions()
        {
            if (_subscription != null)
            {
                // only refreshing the subscription for which the upper layers created the device event monitors
                // this is the only way values of the condition attributes like LastAckTime, Ack Required
                // are raised.
                _subscription.Refresh();
            }
            else
            {
                var msg = string.Format(
                        "Device 'is connected' falg is set to {0}, subsription is not created, the RefreshConditions method is called.",
                        _isConnected);
                CTLog.Instance.Log(msg);                
            }

        }


        public OpcDeviceEvent CreateDeviceEvent(IDeviceEventDescriptor descriptor, OpcEventCategoryMappings opcEventMappings,
                                                OpcEvent opcEvent)
        {
            return _opcServer.CreateDeviceEvent(descriptor, opcEventMappings, opcEvent);
        }

        public void UpdateDeviceEvent(OpcEventCategoryMappings opcEventMappings, OpcEvent opcEvent, OpcDeviceEvent condition)
        {
            _opcServer.UpdateDeviceEvent(opcEventMappings, opcEvent, condition);
        }

        public bool AcknowledgeEvent(OpcEvent opcEvent)
        {
            return _opcServer.AcknowledgeEvent("1", string.Empty, opcEvent);
        }
    }
}
