using System;
using System.Globalization;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Async;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.SafeMode;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Handles the SOAP communications and related functionality
    /// </summary>
    internal class PecSoapSignals : PecSoapBase, ISoapConnectionManager
    {
        #region Private data
        #region Read request handlers

        private readonly NewThreadReadRequestsHandler _safeModeReadRequestHandler;
        private readonly AsyncReadRequestHandler _readRequestHandler;

        #endregion Read request handlers

        #region Write request handlers

        private readonly NewThreadWriteRequestsHandler _safeModeWriteRequestHandler;
        private readonly AsyncWriteRequestHandler _writeRequestHandler;

        #endregion

        private static readonly NumberFormatInfo Provider = new NumberFormatInfo();

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the message that is displayed if one or more signals returned by SOAP has unsupported data type. The message itself is fetched from external resources.
        /// </summary>
        public static string UnsupportedSoapDataTypeReceivedMessage
        {
            // ReSharper disable once ConvertPropertyToExpressionBody
            get { return Strings.UnsupportedSOAPDataTypeReceived; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for SOAP signals server. Also takes PecManager as a parameter.
        /// </summary>
        /// <param name="pecManager">Used when trying to fetch device communication settings from PEC.</param>
        public PecSoapSignals(PecManager pecManager)
            : base(pecManager)
        {
            var stampResolver = new SelectiveTimestampResolver(pecManager);
            _readRequestHandler = new AsyncReadRequestHandler(this, stampResolver, Provider);
            _writeRequestHandler = new AsyncWriteRequestHandler(this, stampResolver, Provider);
            _safeModeReadRequestHandler = new NewThreadReadRequestsHandler(this, stampResolver, Provider);
            _safeModeWriteRequestHandler = new NewThreadWriteRequestsHandler(this, stampResolver, Provider);
        }

        #endregion

        #region Get/Set Signal values methods

        /// <summary>
        /// Reads multiple DPs from the PEC.
        /// </summary>
        /// <param name="readRequests">Read requests to process</param>
        /// <param name="saveMode">Operation will run in save mode so that operation won't break MonitorCore if there is an asynchronous condition</param>
        /// <returns>
        /// True - all DP values were read from PEC.
        /// False - some of DP values were read from PEC, but some of them throws because the DP doesn't exist in PEC
        /// </returns>
        public bool GetSignalValuesShort(DPReadRequest[] readRequests, bool saveMode)
        {
            return saveMode
                ? _safeModeReadRequestHandler.Process(readRequests)
                : _readRequestHandler.Process(readRequests);
        }

        /// <summary>
        /// Writes DPs to the PEC.
        /// </summary>
        /// <param name="writeRequests">Requests to write values based on quality</param>
        /// <param name="saveMode">Operation will run in save mode so that operation won't break MonitorCore if there is an asynchronous condition</param>
        public void SetSignalValues(DPWriteRequest[] writeRequests, bool saveMode)
        {
            if (saveMode)
            {
                _safeModeWriteRequestHandler.Process(writeRequests);
                return;
            }

            _writeRequestHandler.Process(writeRequests);
        }

        #endregion

        #region 4.2 StoreSignals Method

        /// <summary>
        /// Method for storage of dirty signals value in controller’s semi-static memory.
        /// </summary>
        /// <param name="callback">Async return</param>
        public void StoreSignalValues(StoreSignalsAnswerCallbackHandler callback)
        {
            // Execute the async action on SOAP interface.
            ExecuteSoap(pecSoap =>
                {
                    pecSoap.StoreSignalsCompleted += (sender, e) => CheckForErrors(e, () => ReturnOnNullCallback(callback, () => callback(e.Result)));
                    pecSoap.StoreSignalsAsync(callback);
                });
        }

        #endregion

        #region ISoapConnectionManager
        SOAPInterfaceV1 ISoapConnectionManager.KeepAliveInstance { get { return AsyncKeepAliveSoapInstance; } }

        void ISoapConnectionManager.ExecuteSoap(Action<SOAPInterfaceV1> specificAction)
        {
            ExecuteSoap(specificAction);
        }

        T ISoapConnectionManager.ExecuteSoap<T>(Func<SOAPInterfaceV1, T> specificAction)
        {
            return ExecuteSoap(specificAction);
        }

        void ISoapConnectionManager.AnalyzeError(Exception error)
        {
            AnalyzeError(error);
        }

        DeviceStatusCode ISoapConnectionManager.ConnectionState
        {
            set { OnPecSoapConnectionStateChanged(value); }
        }
        #endregion ISoapConnectionManager interface
    }
}
