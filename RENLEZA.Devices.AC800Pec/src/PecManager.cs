using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LansaLin.DA.PeldaTra;
using LansaLin.Util.Common.CommonSettings;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Device manager of a PEC controller: reads the device information over SOAP (release, application,
    /// controller type, SOAP version), then connects the Simulink ("M/S") data handler and builds the data provider.
    /// While the controller does not answer, the reading is retried.
    /// </summary>
    public partial class PecManager : IDeviceManager
    {
        public const string ManagerId = "AC800-PEC";

        private const int RetryIntervalMs = 5000;
        private const string SimulinkSourceId = "M/S";
        private const string OpcSourceId = "OPC";

        private readonly PecConfiguration _configuration;
        private readonly PecServiceProvider _serviceProvider;
        private readonly CultureInfo _targetCulture;
        private readonly IDeviceAddressProvider _addressProvider;
        private readonly Dictionary<string, ConnectionStatus> _sourceStatus = new Dictionary<string, ConnectionStatus>();
        private DeviceInformation _deviceInformation;
        private PecDeviceInfoReader _infoReader;
        private SimulinkDataHandler _simulinkDataHandler;
        private IDeviceDataProvider _dataProvider;
        private Timer _retryTimer;

        public PecManager(PecConfiguration configuration, PecServiceProvider serviceProvider, IDeviceAddressProvider addressProvider)
            : this(configuration, serviceProvider, CultureInfo.CurrentUICulture, addressProvider)
        {
        }

        public PecManager(PecConfiguration configuration, PecServiceProvider serviceProvider, CultureInfo targetCulture, IDeviceAddressProvider addressProvider)
        {
            if (configuration == null) throw new ArgumentNullException("configuration");
            if (serviceProvider == null) throw new ArgumentNullException("serviceProvider");
            if (addressProvider == null) throw new ArgumentNullException("addressProvider");

            _configuration = configuration;
            _serviceProvider = serviceProvider;
            _targetCulture = targetCulture;
            _addressProvider = addressProvider;
            _deviceInformation = CompleteInformation(new DeviceInformation());
            _serviceProvider.Init(this);
        }

        public event EventHandler<DeviceEventArgs> StatusChange;

        public event EventHandler<DeviceEventArgs> ConnectionStatusChange;

        public string DeviceManagerId { get { return ManagerId; } }

        public string DeviceId { get { return _configuration.DeviceId; } }

        public string DeviceName { get { return _configuration.DeviceName; } }

        public CultureInfo TargetCulture { get { return _targetCulture; } }

        public bool IsConnected { get { return _simulinkDataHandler != null && _simulinkDataHandler.IsConnected; } }

        public bool IsInitialized { get; private set; }

        public IDeviceDataProvider DataProvider { get { return _dataProvider; } }

        public IDeviceServiceProvider ServiceProvider { get { return _serviceProvider; } }

        public bool IsOfflineController { get { return false; } }

        /// <summary>
        /// Gets the SOAP address of the controller (DeviceAddress, SoapPort of the configuration).
        /// </summary>
        public Uri SoapUrl
        {
            get { return _addressProvider.GetAddress(_configuration.DeviceAddress, _configuration.SoapPort).Single(); }
        }

        /// <summary>
        /// Gets the file name of the data point snapshot of the OPC (CIT) data points.
        /// </summary>
        public string CitSnapshotFileName
        {
            get { return DeviceId + "_CIT.xml"; }
        }

        public PecConfiguration GetConfiguration()
        {
            return _configuration;
        }

        /// <summary>
        /// Gets the file name of the data point snapshot made from the database for the given culture.
        /// </summary>
        public string GetDataBaseSnapshotFileName(CultureInfo culture)
        {
            return DeviceId + "_" + (culture ?? CultureInfo.InvariantCulture).Name + ".xml";
        }

        public IDeviceInformation GetDeviceInformation()
        {
            return _deviceInformation;
        }

        public void Connect()
        {
            lock (_sourceStatus)
            {
                if (_infoReader != null)
                {
                    return;
                }
                _infoReader = new PecDeviceInfoReader(this);
                _infoReader.DeviceInfoRead += OnDeviceInfoRead;
            }
            _infoReader.StartReading();
        }

        public void Disconnect()
        {
            lock (_sourceStatus)
            {
                if (_retryTimer != null)
                {
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }
                if (_infoReader != null)
                {
                    _infoReader.DeviceInfoRead -= OnDeviceInfoRead;
                    _infoReader = null;
                }
            }
            if (_simulinkDataHandler != null)
            {
                _simulinkDataHandler.Disconnect();
            }
        }

        /// <summary>
        /// Copies the OPC server's definition files from the controller when the configuration asks for it.
        /// </summary>
        public void GetAndCopyOpcServerFiles()
        {
            if (!_configuration.CopyOpcDefinitionFiles)
            {
                return;
            }
            string zipFile = System.IO.Path.GetTempFileName();
            using (var target = new FtpPecTarget(_configuration.DeviceAddress, SettingsManager.Username, SettingsManager.Password, true))
            {
                target.Open();
                target.CopyFileFromTarget(_configuration.OpcServerDefinitionFilesSource, zipFile, false);
            }
            new FastZip().ExtractZip(zipFile, _configuration.OpcServerDefinitionFilesDirectory, null);
            System.IO.File.Delete(zipFile);
        }

        public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback)
        {
            if (_simulinkDataHandler == null)
            {
                throw new DeviceNotInitializedException(DeviceName);
            }
            _simulinkDataHandler.ReadTargetTimeUtc(callback);
        }

        public ConnectionStatus GetConnectionStatus()
        {
            return GetConnectionStatus(SimulinkSourceId);
        }

        /// <summary>
        /// Gets the status of "M/S" (SOAP) or "OPC"; a source without an address or connection string is unused.
        /// </summary>
        public ConnectionStatus GetConnectionStatus(string sourceId)
        {
            if (sourceId == SimulinkSourceId &&
                (string.IsNullOrEmpty(_configuration.DeviceAddress) || _configuration.SoapPort < 0))
            {
                return ConnectionStatus.Unused;
            }
            if (sourceId == OpcSourceId && string.IsNullOrEmpty(_configuration.OpcDAConnectionString))
            {
                return ConnectionStatus.Unused;
            }
            lock (_sourceStatus)
            {
                ConnectionStatus status;
                return _sourceStatus.TryGetValue(sourceId, out status) ? status : ConnectionStatus.Undefined;
            }
        }

        public IEnumerable<string> GetSourceIds()
        {
            return new[] { SimulinkSourceId, OpcSourceId };
        }

        /// <summary>
        /// Records the status of the event's source and passes the event on to the listeners.
        /// </summary>
        public void RaiseConnectionStatusEvent(DeviceEventArgs e)
        {
            if (e.SourceId != null && e.ConnectionState != ConnectionStatus.Undefined)
            {
                lock (_sourceStatus)
                {
                    _sourceStatus[e.SourceId] = e.ConnectionState;
                }
            }
            var handler = ConnectionStatusChange;
            if (handler != null && IsInitialized) // listeners hear of the connection once the data provider is built (raised in OnDeviceInfoRead)
            {
                handler(this, e);
            }
        }

        public void Dispose()
        {
            Disconnect();
            var disposable = _dataProvider as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            _opcManager.Dispose();
            _serviceProvider.Dispose();
        }

        private DeviceInformation CompleteInformation(DeviceInformation information)
        {
            information.DeviceManagerId = ManagerId;
            information.DeviceId = DeviceId;
            information.DeviceName = DeviceName;
            return information;
        }

        private void OnDeviceInfoRead(object sender, DeviceInfoReadEventArgs e)
        {
            lock (_sourceStatus)
            {
                if (sender != _infoReader)
                {
                    return;
                }
                if (e.DeviceInfo == null)
                {
                    if (_retryTimer != null)
                    {
                        _retryTimer.Dispose();
                    }
                    _retryTimer = new Timer(state => ((PecDeviceInfoReader)state).StartReading(), sender, RetryIntervalMs, Timeout.Infinite);
                    OnStatusChange(new DeviceEventArgs(_deviceInformation, SimulinkSourceId, DeviceStatusCode.NotReachable, ConnectionStatus.Connecting));
                    return;
                }
                _deviceInformation = CompleteInformation(e.DeviceInfo);
            }

            if (_simulinkDataHandler == null)
            {
                _simulinkDataHandler = new SimulinkDataHandler(this);
            }
            _simulinkDataHandler.Connect();
            try
            {
                if (_dataProvider == null)
                {
                    CreateDataProvider(_simulinkDataHandler);
                }
            }
            catch (Exception)
            {
                // The signals could not be browsed (logged where they were read, e.g. SoapPort refused): read again later.
                _simulinkDataHandler.Disconnect();
                OnDeviceInfoRead(sender, new DeviceInfoReadEventArgs(string.Empty, null));
                return;
            }
            if (!IsInitialized)
            {
                // the first connection: the Simulink handler's Connect above was held back until the data provider was built
                IsInitialized = true;
                RaiseConnectionStatusEvent(new DeviceEventArgs(_deviceInformation, SimulinkSourceId, DeviceStatusCode.Ok, ConnectionStatus.Connected));
            }
            OnStatusChange(new DeviceEventArgs(_deviceInformation, SimulinkSourceId, DeviceStatusCode.Ok, ConnectionStatus.Connected));
        }

        /// <summary>
        /// Builds the data provider over the connected Simulink handler (PecManager.DataProvider.cs).
        /// </summary>
        partial void CreateDataProvider(SimulinkDataHandler simulinkDataHandler);

        private void OnStatusChange(DeviceEventArgs e)
        {
            var handler = StatusChange;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
