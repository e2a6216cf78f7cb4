/*
 * Serves as the base for snapshot devices whose data comes from configured files and directories
 * rather than a live controller. Initialize first builds and initializes a
 * SnapshotSignalModelProvider from the current configuration and only then runs the base
 * initialization. Reconfigure swaps in a new configuration, restarts the device clock at the
 * current UTC time, and reinitializes. Reboot reloads each provider in place. One clock, one time
 * converter and one data-type resolver are created per device and shared by the components the
 * Create methods build.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.Services.DeviceLoad;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices
{
    public abstract class StaticDeviceBase<TConfiguration> 
        : Device<TConfiguration>, IReconfigurable<TConfiguration> 
        where TConfiguration : class, ISnapshotDeviceConfiguration
    {
        protected readonly string ApplicationName;
        protected readonly string ApplicationRelease;
        protected readonly string ApplicationVersion;
        
        private readonly string _deviceDescription;
        protected readonly string DeviceName;
        private readonly string _deviceRelease;
        private readonly string _deviceType;
        
        /// <summary>
        /// Invariant culture is passed to EventModelProvider, so event parsing does not depend on
        /// the machine's locale.
        /// </summary>
        private readonly CultureInfo _defaultCultureInfo = CultureInfo.InvariantCulture;
        protected readonly IDataTypeResolver DataTypeResolver = new DataTypeResolver();
        private readonly IDataConverter<CTDataType, DataTypes> _dataTypesConverter = new DataTypeConverter();
        /// <summary>
        /// CreateDeviceClock returns this same instance, and the trending recorder model also
        /// receives it. Stopping and resetting it in Reconfigure therefore affects both.
        /// </summary>
        private readonly IDeviceClock _deviceClock = new PecDeviceClock();
        /// <summary>
        /// CreateTimeConverter returns this instance, and it is also handed to the signal, event,
        /// system and trending components.
        /// </summary>
        protected readonly ITimeConverter _timeConverter = new PecTimeConverter();
        /// <summary>
        /// DeviceConfiguration returns this, and Reconfigure replaces it.
        /// </summary>
        private TConfiguration _configuration;
        /// <summary>
        /// This is null until Initialize runs, and set back to null by Dispose(true).
        /// CreateSignalProvider and CreateTrendingRecorderProvider dereference it.
        /// </summary>
        protected IModelProvider<SortedDictionary<uint, ISignal>> SignalsModelProvider;

        /// <summary>
        /// Each argument is checked for null and throws ArgumentNullException naming it. No model
        /// is built here; Initialize has to run before signals exist.
        /// </summary>
        protected StaticDeviceBase(TConfiguration configuration,
            string deviceType, string deviceRelease, string deviceDescription,
            string applicationName, string applicationVersion, string applicationRelease,
            string deviceName)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            if (deviceType == null)
            {
                throw new ArgumentNullException("deviceType");
            }
            if (deviceRelease == null)
            {
                throw new ArgumentNullException("deviceRelease");
            }
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }
            if (applicationName == null)
            {
                throw new ArgumentNullException("applicationName");
            }
            if (applicationVersion == null)
            {
                throw new ArgumentNullException("applicationVersion");
            }
            if (applicationRelease == null)
            {
                throw new ArgumentNullException("applicationRelease");
            }
            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }
            _configuration = configuration;

            _deviceType = deviceType;
            _deviceRelease = deviceRelease;
            _deviceDescription = deviceDescription;
            ApplicationName = applicationName;
            ApplicationVersion = applicationVersion;
            ApplicationRelease = applicationRelease;
            DeviceName = deviceName;
        }

        #region IReconfigurable<TConfiguration> Members

        public override TConfiguration DeviceConfiguration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Stores the new configuration first, because Initialize reads _configuration. Next it
        /// stops the clock if it is running and resets it to the current UTC time. Finally it
        /// rebuilds the signal model and runs the base initialization again.
        /// </summary>
        public void Reconfigure(TConfiguration configuration)
        {
            _configuration = configuration;
            if (_deviceClock.IsRunning)
            {
                _deviceClock.Stop();
            }
            _deviceClock.Reset(DateTime.UtcNow);

            Initialize();
        }

        #endregion

        public override void Initialize()
        {
            // The signal model is built before base.Initialize. CreateSignalProvider and
            // CreateTrendingRecorderProvider dereference SignalsModelProvider and would fail if
            // they were called while it is still null.
            InitializeFromConfiguration(_configuration);

            base.Initialize();
        }
        

        private void InitializeFromConfiguration(ISnapshotDeviceConfiguration configuration)
        {
            // The model provider always gets invariant culture and number format plus ASCII
            // encoding, whatever the machine's settings are.
            SignalsModelProvider = new SnapshotSignalModelProvider(configuration, CultureInfo.InvariantCulture,
                CultureInfo.InvariantCulture.NumberFormat, Encoding.ASCII, _timeConverter, DataTypeResolver,
                _dataTypesConverter);
            SignalsModelProvider.Initialize();
        }

        /// <summary>
        /// Reloads all five providers and then resets DeviceClock to the current UTC time. Unlike
        /// Reconfigure, it neither rebuilds the signal model nor stops the clock first.
        /// </summary>
        public override void Reboot()
        {
            SignalsProvider.Reload();
            EventProvider.Reload();
            SystemFunctionality.Reload();
            TransientRecordersProvider.Reload();
            TrendingRecordersProvider.Reload();

            DeviceClock.Reset(DateTime.UtcNow);
        }

        public override void StopApplication()
        {
            // Every call throws NotSupportedException.
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The signal model reference is dropped only on explicit disposal, before the base
                // class cleans up.
                SignalsModelProvider = null;
            }

            base.Dispose(disposing);
        }

        protected override IEventProvider CreateEventProvider(TConfiguration configuration)
        {
            IModelProvider<IEventModel> modelProvider = new EventModelProvider(_defaultCultureInfo, configuration);

            return new SnapshotEventProvider(modelProvider, configuration, _timeConverter);
        }

        protected override ISystemFunctionalityProvider CreateSystemFunctionalityProvider(TConfiguration configuration)
        {
            // Load snapshots are found by scanning the configured LoadSnapshotDir and are read as
            // XML by XmlDeviceLoadSnapshotStorage.
            DirectoryScannerProvider directoryScannerCreator = new DirectoryScannerProvider(configuration.LoadSnapshotDir);
            IDataRetriever<IEnumerable<FileInfo>, IEnumerable<DeviceLoadSnapshot>> dataRetriever
                = new XmlDeviceLoadSnapshotStorage();

            return new SnapshotSystemFunctionalityProvider(_deviceType, _deviceRelease,
                directoryScannerCreator, dataRetriever, _deviceDescription, _timeConverter);
        }

        protected override IInfoBuffer CreateInfoBuffer(TConfiguration configuration)
        {
            return new InfoBufferInternal();
        }

        protected override ITransientRecorderProvider CreateTransientRecorderProvider(TConfiguration configuration)
        {
            IModelProvider<Dictionary<uint, ITransientRecorder>> trecModelProvider = CreateTrecModelProvider(configuration);

            return new TransientRecorderProvider(trecModelProvider);
        }

        /// <summary>
        /// Subclasses provide the transient-recorder model, and it is wrapped in a
        /// TransientRecorderProvider.
        /// </summary>
        protected abstract IModelProvider<Dictionary<uint, ITransientRecorder>> CreateTrecModelProvider(TConfiguration configuration);

        protected override ITrendingRecorderProvider CreateTrendingRecorderProvider(TConfiguration configuration)
        {
            // The trending model shares this device's signal model, configuration, resolver, time
            // converter, clock and DeviceName.
            IModelProvider<Dictionary<uint, ITrendingRecorder>> trendingModelProvider =
                new StaticTrendingRecorderModelProvider(SignalsModelProvider, configuration, DataTypeResolver,
                    _timeConverter, _deviceClock, DeviceName);

            return new TrendingRecorderProvider(trendingModelProvider);
        }

        protected override IDeviceClock CreateDeviceClock(TConfiguration configuration)
        {
            return _deviceClock;
        }

        protected override ISignalProvider CreateSignalProvider(TConfiguration configuration)
        {
            // The second argument is half the signal count, using integer division, so 7 signals
            // give 3.
            return new SignalProvider(SignalsModelProvider, SignalsModelProvider.ModelInstance.Count / 2);
        }

        protected override ITimeConverter CreateTimeConverter(TConfiguration configuration)
        {
            return _timeConverter;
        }


        /// <summary>
        /// This info buffer is empty: reading returns no entries and clearing does nothing.
        /// </summary>
        private class InfoBufferInternal : IInfoBuffer
        {
            public IEnumerable<IBEntry> ReadInfoBuffer()
            {
                return new IBEntry[] { };
            }

            public void ClearInfoBuffer()
            {
            }
        }
    }
}
