/*
 * Gathers device information from a PEC over SOAP as a chain of asynchronous calls. StartReading
 * asks for the release, and each callback stores its answer in the current DeviceInformation and
 * then requests the next item: application info, then controller type, then SOAP info. When the
 * last answer arrives, DeviceInfoRead carries the filled object. An empty release, controller type
 * or SOAP version ends the chain and raises the event with null device info. Connection status
 * changes reported by the general services are logged once per change.
 */
using System;
using System.Diagnostics;
using System.Net;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    using ApplicationInfo = WebReference.PecSoapV1.ApplicationInfo;

    internal class PecDeviceInfoReader
    {
        private readonly PecManager _pecManager;
        private DeviceInformation _deviceInfo;
        private PecSoapGeneralServices _pecGeneralServices;
        /// <summary>
        /// Counts StartReading calls; nothing in this class resets it.
        /// </summary>
        private int _readingCounter;

        public int ReadingCounter
        {
            get
            {
                return _readingCounter;
            }
        }

        /// <summary>
        /// Last status seen from the connection event, used to log only changes. It starts at the
        /// enum's default, so an event carrying that value before any other status is ignored.
        /// </summary>
        private DeviceStatusCode _statusCode;

        /// <summary>
        /// Occurs when [device info read].
        /// </summary>
        public event EventHandler<DeviceInfoReadEventArgs> DeviceInfoRead;

        /// <summary>
        /// Initializes a new instance of the <see cref="PecDeviceInfoReader"/> class.
        /// </summary>
        /// <param name="pecManager">
        /// The PEC Manager.
        /// </param>
        public PecDeviceInfoReader(PecManager pecManager)
        {
            _pecManager = pecManager;
            
            // Simulink SOAP interface cannot deal with proxy but accesses the web service directly.
            // Hence creating a SOAP interface should use no proxy.
            WebRequest.DefaultWebProxy = null;
            // Connection events are subscribed here so that status changes are logged even before
            // the first StartReading.
            _pecGeneralServices = new PecSoapGeneralServices(_pecManager);
            _pecGeneralServices.PecSoapConnectionEvent += OnPecSoapConnectionEvent;
        }

        /// <summary>
        /// Starts the reading.
        /// </summary>
        public void StartReading()
        {
            // The counter is incremented before the request is sent, so it also counts reads whose
            // answers never arrive.
            _readingCounter++;
            // A fresh object for each run. The callbacks write into whatever object this field
            // holds when they arrive.
            _deviceInfo = new DeviceInformation();

            // The services are recreated and resubscribed only when the field is null.
            if (_pecGeneralServices == null)
            {
                _pecGeneralServices = new PecSoapGeneralServices(_pecManager);
                _pecGeneralServices.PecSoapConnectionEvent += OnPecSoapConnectionEvent;
            }
            
            var callback = new ReleaseAnswerCallbackHandler(ReleaseReceived);
            _pecGeneralServices.GetRelease(callback, false);
        }

        private void OnPecSoapConnectionEvent(object sender, SoapEventArgs e)
        {
            // Repeated events with an unchanged status are ignored, so a persistently unreachable
            // device is logged once, not on every attempt.
            if (e.StatusCode == _statusCode)
            {
                return;
            }

            _statusCode = e.StatusCode;

            switch (e.StatusCode)
            {
                case DeviceStatusCode.Ok:
                    LogSimpleMessage(Strings.InitialPecSoapConnectionEstablished, TraceEventType.Information);
                    break;
                case DeviceStatusCode.NotReachable:
                    LogSimpleMessage(Strings.InitialPecSoapConnectionNotReachable, TraceEventType.Warning);
                    break;
                case DeviceStatusCode.Offline:
                    LogSimpleMessage(Strings.InitialPecSoapConnectionLost, TraceEventType.Warning);
                    break;
                case DeviceStatusCode.WriteError:
                    // For WriteError the event's message fills the template's third slot; for any
                    // other unlisted status the status code itself is logged there.
                    LogErrorMessage(Strings.InitialPecSoapConnectionError, e.Message);
                    break;
                default:
                    LogErrorMessage(Strings.InitialPecSoapConnectionOther, e.StatusCode);
                    break;
            }
        }

        private void LogSimpleMessage(string messageTemplate, TraceEventType eventType)
        {
            // The templates receive the SOAP URL as {0} and the device name as {1}.
            CTLog.Instance.Log(string.Format(messageTemplate, _pecManager.SoapUrl, _pecManager.DeviceName), eventType);
        }

        private void LogErrorMessage<T>(string messageTemplate, T thirdArgument)
        {
            CTLog.Instance.Log(string.Format(messageTemplate, _pecManager.SoapUrl, _pecManager.DeviceName, thirdArgument), 
                TraceEventType.Error);
        }

        #region Event Handlers

        private void ReleaseReceived(string release)
        {
            // A null or empty release stops the chain here and reports failure with null device
            // info.
            if (string.IsNullOrEmpty(release))
            {
                OnInfoUnavailable();
                return;
            }

            _deviceInfo.PlatformRelease = release;

            if (_pecGeneralServices != null)
            {
                var callback = new ApplicationInfoAnswerCallbackHandler(ApplicationReceived);
                _pecGeneralServices.GetApplicationInfo(callback, false);
            }
        }

        private void ApplicationReceived(ApplicationInfo applicationInfo)
        {
            if (applicationInfo == null)
            {
                // Unlike the other steps, a null answer throws instead of raising DeviceInfoRead
                // with null, so the chain stops without the event.
                throw new ArgumentNullException("applicationInfo");
            }

            _deviceInfo.ApplicationName = applicationInfo.CAInfo.Description;
            try
            {
                // If parsing throws, the fallback below reads the string as a plain integer n and
                // stores version 0.n, so "12" becomes 0.12.
                _deviceInfo.ApplicationVersion = new LeadingZeroesLeavingVersion(applicationInfo.CAInfo.Version);
            }
            catch (Exception exception)
            {
                var message = String.Format("Failed to parse CAInfo Version: {0}", applicationInfo.CAInfo.Version);
                CTLog.Instance.Log(message, exception, TraceEventType.Warning);
                try
                {
                    var version = Convert.ToInt32(applicationInfo.CAInfo.Version);
                    _deviceInfo.ApplicationVersion = new LeadingZeroesLeavingVersion(new Version(0, version));
                    message = String.Format("CAInfo Version is interpreted as: {0}", _deviceInfo.ApplicationVersion);
                    CTLog.Instance.Log(message, TraceEventType.Information);
                }
                catch (Exception e)
                {
                    // If both parses fail, the exception is logged, ApplicationVersion keeps its
                    // current value, and the chain still goes on to the controller type.
                    CTLog.Instance.Log(e);
                }
            }

            if (_pecGeneralServices == null)
            {
                return;
            }
            
            var callback = new ControllerTypeAnswerCallbackHandler(ControllerReceived);
            _pecGeneralServices.GetControllerType(callback, false);
        }

        private void ControllerReceived(string controller)
        {
            if (string.IsNullOrEmpty(controller))
            {
                OnInfoUnavailable();
                return;
            }

            // Only a non-empty controller type is stored before the SOAP info request is sent.
            _deviceInfo.ControllerType = controller;

            if (_pecGeneralServices == null)
            {
                return;
            }

            var callback = new GetSoapInfoAnswerCallbackHandler(SoapInfoReceived);
            _pecGeneralServices.GetSoapInfo(callback, false);
        }

        private void SoapInfoReceived(string version, int numberOfSockets, int timeout)
        {
            if (string.IsNullOrEmpty(version))
            {
                OnInfoUnavailable();
                return;
            }

            _deviceInfo.SoapProtocolVersion = version;

            // Success is reported with an empty message and the filled object.
            OnDeviceInfoRead(string.Empty, _deviceInfo);
        }

        #endregion

        private void OnInfoUnavailable()
        {
            // Null device info is how subscribers can tell that a step failed.
            OnDeviceInfoRead(string.Empty, null);
        }

        private void OnDeviceInfoRead(string message, DeviceInformation deviceInfo)
        {
            // The null check avoids a NullReferenceException when nobody has subscribed.
            if (DeviceInfoRead != null)
            {
                DeviceInfoRead(this, new DeviceInfoReadEventArgs(message, deviceInfo));
            }
        }
    }
}
