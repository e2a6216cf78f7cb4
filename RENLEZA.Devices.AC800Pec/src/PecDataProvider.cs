using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.CIT;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using System;
using System.Collections.Generic;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// The data provider for PEC device.
    /// Uses SOAP objects for accessing the device.
    /// The current implementation handles both Live and Cached modes (i.e. with web service and with database).
    /// </summary>
    public class PecDataProvider : AbstractDataProviderBase
    {
        #region Constants

        /// <summary>
        /// Source id for simulink protocol
        /// </summary>
        public const string SimulinkSourceId = "M/S";

        /// <summary>
        /// Source id for OPC protocol
        /// </summary>
        public const string OpcSourceId = "OPC";

        #endregion

        #region Fields

        /// <summary>
        /// The device manager.
        /// </summary>
        private readonly PecManager _manager;

        /// <summary>
        /// Root group for Simulink data points
        /// </summary>
        private readonly IDataPointGroup _simulinkRootGroup;

        /// <summary>
        /// Handler for CIT data points
        /// </summary>
        private readonly CitDataHandler _citDataHandler;

        /// <summary>
        /// Handler for Simulink data points
        /// </summary>
        private readonly SimulinkDataHandler _simulinkDataHandler;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the root group in the data point hierarchy that contains the 
        /// signals for standard Simulink signal sources.
        /// </summary>
        /// <value>The root group for Simulink data points.</value>
        public IDataPointGroup SimulinkRootGroup
        {
            get { return _simulinkRootGroup; }
        }

        #endregion

        #region Construction

        internal PecDataProvider(PecManager manager, SimulinkDataHandler simulinkDataHandler)
        {
            // store data members
            _manager = manager;
            _citDataHandler = new CitDataHandler(manager);
            _simulinkDataHandler = simulinkDataHandler;

            // add event handler
            simulinkDataHandler.StatusChange += OnSimulinkDataHandlerStatusChange;

            // get device configuration and determine which meta data provider to use
            PecConfiguration config = manager.GetConfiguration();
            String databaseFile = config.DatabaseFile;
            IDataPointMetaDataProviderBuilder builder;
            if (config.UseDatabase && System.IO.File.Exists(databaseFile))
            {
                // get cached data provider builder
                builder = new CachedDataPointMetaDataProviderBuilder(_simulinkDataHandler, manager, config, databaseFile);
            }
            else
            {
                // get live data provider builder
                builder = new LiveDataPointMetaDataProviderBuilder(_simulinkDataHandler, manager);
            }

            // build meta data provider
            var metaDataProvider = builder.Build();

            // determine simulinkRootGroup
            foreach (var group in metaDataProvider.GetRootGroups())
            {
                String sourceId = group.SourceId;
                switch (sourceId)
                {
                    case SimulinkSourceId:
                        _simulinkRootGroup = group;
                        break;
                }
            }

            // initialize subscription handler
            var subHandler = new PecSubscriptionHandler(this, _manager, _citDataHandler);

            // initialize base class
            Init(manager.GetDeviceInformation(), metaDataProvider, subHandler);
        }

        #endregion

        #region Event methods

        /// <summary>
        /// Called when Simulink data handler status has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnSimulinkDataHandlerStatusChange(Object sender, DeviceEventArgs e)
        {
            if (Disposed)
            {
                return;
            }
            _manager.RaiseConnectionStatusEvent(e);
        }

        #endregion

        #region AbstractDataProviderBase methods

        /// <summary>
        /// Reads data point value from device
        /// </summary>
        /// <param name="readRequest">the tag to read value for</param>
        /// <returns>true if the request was successful</returns>
        public override bool ReadDataPointValue(DPReadRequest readRequest)
        {
            if (Disposed)
            {
                return false;
            }
            PecDPDescriptor descriptor = (PecDPDescriptor) readRequest.Descriptor;
            switch (descriptor.DataChannel)
            {
                case DataChannel.ControlIT:
                    return _citDataHandler.ReadDataPointValue(readRequest);
                case DataChannel.Simulink:
                    return _simulinkDataHandler.ReadDataPointValue(readRequest);
                default:
                    throw GetUnsupportedChannelException(descriptor.DataChannel);
            }
        }

        /// <summary>
        /// Reads values from multiple data points
        /// </summary>
        /// <param name="readRequests">A collection of DPReadRequest with all data points to read.</param>
        /// <returns>true if successful</returns>
        public override bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests)
        {
            if (Disposed)
            {
                return false;
            }

            // Create collections for diffrent DataChannels
            List<DPReadRequest> simulinkReadRequests = new List<DPReadRequest>();
            List<DPReadRequest> cITReadRequests = new List<DPReadRequest>();

            // Fill different DataChannel containers
            foreach (DPReadRequest readRequest in readRequests)
            {
                PecDPDescriptor descriptor = (PecDPDescriptor)readRequest.Descriptor;
                switch (descriptor.DataChannel)
                {
                    case DataChannel.ControlIT:
                        cITReadRequests.Add(readRequest);
                        break;
                    case DataChannel.Simulink:
                        simulinkReadRequests.Add(readRequest);
                        break;
                    default:
                        throw GetUnsupportedChannelException(descriptor.DataChannel);
                }
            }

            // perform read
            bool result = true;
            if (simulinkReadRequests.Count > 0)
            {
                result = _simulinkDataHandler.ReadDataPointValues(simulinkReadRequests);
            }

            if (cITReadRequests.Count > 0)
            {
                result = _citDataHandler.ReadDataPointValues(cITReadRequests) && result;
            }

            return result; // Result of all read operations
        }

        /// <summary>
        /// Writes a value to a single data point
        /// </summary>
        /// <param name="writeRequest">request descriptor</param>
        /// <returns>true if successful</returns>
        public override bool WriteDataPoint(DPWriteRequest writeRequest)
        {
            PecDPDescriptor descriptor = (PecDPDescriptor)writeRequest.Descriptor;
            switch (descriptor.DataChannel)
            {
                case DataChannel.ControlIT:
                    return _citDataHandler.WriteDataPointValue(writeRequest);
                case DataChannel.Simulink:
                    return _simulinkDataHandler.WriteDataPointValue(writeRequest);
                default:
                    throw GetUnsupportedChannelException(descriptor.DataChannel);
            }
        }

        /// <summary>
        /// Writes values to multiple data points
        /// </summary>
        /// <param name="writeRequests">A collection of DPWriteRequest with all data points to write.</param>
        /// <returns>true if successful</returns>
        public override bool WriteDataPoints(IEnumerable<DPWriteRequest> writeRequests)
        {
            // Create collections for diffrent DataChannels
            List<DPWriteRequest> simulinkWriteRequests = new List<DPWriteRequest>();
            List<DPWriteRequest> cITWriteRequests = new List<DPWriteRequest>();

            // Fill different DataChannel containers
            foreach (DPWriteRequest writeRequest in writeRequests)
            {
                PecDPDescriptor descriptor = (PecDPDescriptor)writeRequest.Descriptor;
                switch (descriptor.DataChannel)
                {
                    case DataChannel.ControlIT:
                        cITWriteRequests.Add(writeRequest);
                        break;
                    case DataChannel.Simulink:
                        simulinkWriteRequests.Add(writeRequest);
                        break;
                    default:
                        throw GetUnsupportedChannelException(descriptor.DataChannel);
                }
            }

            // perform write
            bool result = true;
            if (simulinkWriteRequests.Count > 0)
            {
                result = _simulinkDataHandler.WriteDataPointValues(simulinkWriteRequests);
            }

            if (cITWriteRequests.Count > 0)
            {
                result = _citDataHandler.WriteDataPointValues(cITWriteRequests) && result;
            }

            return result; // Result of all write operations
        }

        /// <summary>
        /// Create exception for unsupported CommunicationChannel.
        /// </summary>
        /// <param name="dataChannel">the channel to create exception for</param>
        /// <returns>the exception to use</returns>
        private static Exception GetUnsupportedChannelException(DataChannel dataChannel)
        {
            return new NotImplementedException(
                String.Format(Net.Properties.Strings.UnsupportedCommunicationChannel, dataChannel));
        }

        /// <summary>
        /// Store signal value on flash (No guarantee that the operation was successful)
        /// </summary>
        public override void StoreSignalsOnFlashAsync()
        {
            _simulinkDataHandler.StoreSignalValues(OnSignalsOnFlashStored);
        }

        /// <summary>
        /// Performs clean up of resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // remove event handlers
                _simulinkDataHandler.StatusChange -= OnSimulinkDataHandlerStatusChange;
            }
            if (_citDataHandler != null)
                _citDataHandler.Dispose(disposing);
        }

        #endregion
    }
}
