using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink
{
    using SOAP.Util;

    /// <summary>
    /// A handler for the SOAP data handling services
    /// </summary>
    /// 
    // ReSharper disable once CheckNamespace
    internal class SimulinkServiceHandler
    {
        #region Private data

        private readonly PecManager _pecManager;

        private readonly PecSoapGeneralServices _pecSoapGeneralServices;
        private readonly PecSoapTransientRecorder _pecSoapTransientRecorder;
        private readonly PecSoapTrending _pecSoapTrending;

        #endregion

        #region Public event

        /// <summary>
        /// Event is called each time service or SOAP connection has changed its status
        /// </summary>
        public event EventHandler<DeviceEventArgs> StatusChange;

        #endregion Public event


        #region Constructor

        /// <summary>
        /// This is the constructor
        /// </summary>
        /// <param name="pecManager">Object for managing connection to PEC</param>
        public SimulinkServiceHandler(PecManager pecManager)
        {
            if (pecManager == null)
            {
                throw new NullReferenceException("pecManager");
            }

            _pecManager = pecManager;
            _pecSoapGeneralServices = new PecSoapGeneralServices(_pecManager);
            _pecSoapGeneralServices.PecSoapConnectionEvent += OnPecConnectionEvent;
            _pecSoapTransientRecorder = new PecSoapTransientRecorder(pecManager);
            _pecSoapTrending = new PecSoapTrending(pecManager, new PecSoapExceptionCheckNonStatic());
            _pecSoapTrending.PecSoapConnectionEvent += OnPecConnectionEvent;
        }

        #endregion

        /// <summary>
        /// Event handler for general event from service
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnPecConnectionEvent(object sender, SoapEventArgs e)
        {
            DeviceStatusCode statusCode;
            ConnectionStatus connectionState;

            switch (e.StatusCode)
            {
                case DeviceStatusCode.Retrying:
                    statusCode = DeviceStatusCode.Retrying;
                    connectionState = ConnectionStatus.Disconnected;
                    break;

                case DeviceStatusCode.Ok:
                    statusCode = DeviceStatusCode.Ok;
                    connectionState = ConnectionStatus.Connected;
                    break;

                case DeviceStatusCode.WriteError:
                    statusCode = DeviceStatusCode.WriteError;
                    connectionState = ConnectionStatus.Connected;
                    break;

                default:
                    statusCode = e.StatusCode;
                    connectionState = e.ConnectionState;
                    break;
            }

            OnStatusChange(statusCode, connectionState);
        }

        /// <summary>
        /// Helper method for sending change event to possible subscribers
        /// </summary>
        /// <param name="statusCode">Status code</param>
        /// <param name="connectionStatus">Connection status</param>
        private void OnStatusChange(DeviceStatusCode statusCode, ConnectionStatus connectionStatus)
        {
            EventHandler<DeviceEventArgs> handler = StatusChange;
            if (handler != null)
            {
                var deviceInformation = _pecManager.GetDeviceInformation();
                handler(this, new DeviceEventArgs(deviceInformation, "M/S", statusCode, connectionStatus));
            }
        }

        #region 4.5 + 4.2 Transient recorder Methods
        /// <summary>
        /// Method for listing all existing transient recorder blocks in PEC
        /// </summary>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        /// <param name="saveMode">Operation will run in save mode so that operation won't break MonitorCore</param>
        public void ListAllTransientRecorderBlocks(ListAllTransientRecorderBlocksAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            _pecSoapTransientRecorder.ListAllTransientRecorderBlocks(callbackHandler, saveMode);
        }

        /// <summary>
        /// Method for listing all existing transient recorder blocks in PEC
        /// </summary>
        /// <returns>Array containing all transient recorder blocks in PEC</returns>
        public TransRec[] ListAllTransientRecorderBlocks()
        {
            return _pecSoapTransientRecorder.ListAllTransientRecorderBlocks();
        }

        /// <summary>
        /// Method for reading transient recorder data from PEC
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder ID</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        /// <param name="useSaveMode">Operation will run in save mode so that operation won't break MonitorCore</param>
        public void ReadTransientRecorderData(uint uiRecorderId, ReadTransientRecorderDataAnswerCallbackHandler callbackHandler, bool useSaveMode)
        {
            _pecSoapTransientRecorder.ReadTransientRecorderData(uiRecorderId, callbackHandler, useSaveMode);
        }

        /// <summary>
        /// Method for reading transient recorder data from PEC
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder ID</param>
        /// <param name="uiFileNumber">Transient recorder file number</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        /// <param name="useSaveMode">Operation will run in save mode so that operation won't break MonitorCore</param>
        public void ReadTransientRecorderData(uint uiRecorderId, uint uiFileNumber, ReadTransientRecorderDataAnswerCallbackHandler callbackHandler, bool useSaveMode)
        {
            _pecSoapTransientRecorder.ReadTransientRecorderData(uiRecorderId, uiFileNumber, callbackHandler, useSaveMode);
        }

        /// <summary>
        /// Method for clearing a transient recorder. A transient recorder must be cleared before configured.
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder id</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        public void ClearTransientRecorder(uint uiRecorderId, ClearTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            _pecSoapTransientRecorder.ClearTransientRecorder(uiRecorderId, callbackHandler);
        }

        /// <summary>
        /// Delete transient recorder files from PEC
        /// </summary>
        /// <param name="callback">
        ///   The callback.
        /// </param>
        public void DeleteTransientRecorder(Action callback)
        {
            _pecSoapTransientRecorder.DeleteTransientRecorderFiles(callback);
        }

        /// <summary>
        /// Method for cancelling a transient recorder.
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder id</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        public void CancelTransientRecorder(uint uiRecorderId, CancelTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            _pecSoapTransientRecorder.CancelTransientRecorder(uiRecorderId, callbackHandler);
        }

        /// <summary>
        /// Method for configuration a standard transient recorder.
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder id</param>
        /// <param name="config">Transient recorder configuration</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        public void ConfigureTransientRecorder(uint uiRecorderId, TransRecConfigStd config, ConfigureTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            _pecSoapTransientRecorder.ConfigureTransientRecorder(uiRecorderId, config, callbackHandler);
        }

        /// <summary>
        /// Method for configuration a continuous transient recorder.
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder id</param>
        /// <param name="config">Transient recorder configuration</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        public void ConfigureTransientRecorder(uint uiRecorderId, TransRecConfigCfg config, ConfigureTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            _pecSoapTransientRecorder.ConfigureTransientRecorder(uiRecorderId, config, callbackHandler);
        }

        /// <summary>
        /// Method for triggering transient recorder.
        /// </summary>
        /// <param name="uiRecorderId">Transient recorder id</param>
        /// <param name="callbackHandler">Callback handler which is used for returning the operation result</param>
        public void TriggerTransientRecorder(uint uiRecorderId, TriggerTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            _pecSoapTransientRecorder.TriggerTransientRecorder(uiRecorderId, callbackHandler);
        }
        #endregion
    }
}
