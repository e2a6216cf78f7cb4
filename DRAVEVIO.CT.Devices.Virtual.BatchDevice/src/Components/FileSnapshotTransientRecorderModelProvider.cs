/*
 * Loads the batch device's transient recorders from the XML model file named in the device
 * configuration. ReloadInternal clears the cache, deserializes the file and turns each entry into
 * a TransRec with TransRecCreator's Converter. It caches each TransRec in _configs by recorder id,
 * then creates, initializes and registers one recorder per entry. Update reverses the path: it
 * converts every cached TransRec back with InverseConverter and overwrites the same file. Update
 * therefore writes only what the last reload cached, and with an empty cache it writes an empty
 * list.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Components
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components;

    using global::RENLEZA.Core.Log;

    /// <summary>
    /// Batch device transient recorders provider based on file.
    /// </summary>
    [Serializable]
    internal class
        FileSnapshotTransientRecorderModelProvider
        : SnapshotTransientRecorderModelProviderBase
            <IBatchDeviceConfiguration, TransientRecorderConfigurationConverter>
    {
        private readonly string _deviceName;

        /// <summary>
        /// Keyed by uiRecorderId. Filled only by CreateFileRecorderConfig, and it is the only
        /// source Update serializes from.
        /// </summary>
        private readonly Dictionary<uint, TransRec> _configs = new Dictionary<uint, TransRec>();

        private readonly TrecsConfigurationDeserializer _deserializer = new TrecsConfigurationDeserializer();

        private readonly TrecsConfigurationSerializer _serializer = new TrecsConfigurationSerializer();

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSnapshotTransientRecorderModelProvider"/> class.
        /// </summary>
        /// <param name="deviceConfiguration">The device configuration.</param>
        /// <param name="signalSources">The signal sources.</param>
        /// <param name="timeConverter">The time converter.</param>
        /// <param name="dataTypeResolver">The data type resolver.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationVersion">The application version.</param>
        /// <param name="release">The release.</param>
        /// <param name="deviceName">Name of the device.</param>
        public FileSnapshotTransientRecorderModelProvider(
            IBatchDeviceConfiguration deviceConfiguration,
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources,
            ITimeConverter timeConverter,
            IDataTypeResolver dataTypeResolver,
            string applicationName,
            string applicationVersion,
            string release,
            string deviceName)
            : base(
                deviceConfiguration,
                signalSources,
                timeConverter,
                dataTypeResolver,
                applicationName,
                applicationVersion,
                release, 
                deviceName,
                new TransientRecorderConfigurationConverter(dataTypeResolver, deviceName, signalSources))
        {
            _deviceName = deviceName;
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        public override void Update()
        {
            // A new container starts at Version 1 with an empty list, so an empty cache still
            // produces a valid, empty model file.
            var configurations = new TransientRecorderConfigurations();
            
            // Entries come out in dictionary enumeration order, so the rewritten file need not
            // keep the original recorder order.
            foreach (var config in _configs.Values)
            {
                TransientRecorderConfiguration configuration = TransRecCreator.InverseConverter(config);
                configurations.Configurations.Add(configuration);
            }

            // The serializer truncates the stream to zero length before writing, so the whole file
            // is replaced. FileMode.Open requires the file to exist already.
            using (Stream target = CreateTransientRecordersModelStream())
            {
                _serializer.Serialize(configurations, target);
            }
        }

        private Stream CreateTransientRecordersModelStream()
        {
            // Opened with the default read/write access, because Update writes through this
            // stream.
            return new FileStream(DeviceConfiguration.TransientRecordersModelFile, FileMode.Open);
        }

        /// <summary>
        /// Reloads the internal configuration.
        /// </summary>
        protected override void ReloadInternal()
        {
            // Cleared first so that a repeated reload does not hit duplicate-key errors from
            // entries cached earlier.
            _configs.Clear();
            TransientRecorderConfigurations configurations;
            // Read-only with FileShare.Read, so other readers can open the file during the load.
            using (var reader = new FileStream(DeviceConfiguration.TransientRecordersModelFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The deserializer returns false both for content that is not this XML type and
                // for a caught InvalidOperationException. Either case surfaces here as a logged
                // InvalidOperationException, and no recorder is created.
                if (!_deserializer.Deserialize(reader, out configurations))
                {
                    var exception = new InvalidOperationException("Incorrect configuration file.");
                    CTLog.Instance.Log(string.Format("Invalid configuration for device {0}", _deviceName), exception);
                    throw exception;
                }
            }

            CreateRecorders(configurations);
        }

        private void CreateRecorders(TransientRecorderConfigurations transientRecorders)
        {
            foreach (var recorder in transientRecorders.Configurations)
            {
                // CreateFileRecorderConfig caches the TransRec before the recorder exists. An
                // exception from Initialize therefore leaves this entry in _configs but not in
                // Recorders.
                var transientRecorder = CreateTransientRecorder(CreateFileRecorderConfig(recorder));
                transientRecorder.Initialize();
                Recorders.Add(transientRecorder.Id, transientRecorder);
            }
        }

        private TransRec CreateFileRecorderConfig(
            TransientRecorderConfiguration trConfig)
        {
            var configuration = TransRecCreator.Converter(trConfig);
            
            // Dictionary.Add throws ArgumentException when two entries share a recorder id, which
            // aborts the reload partway through.
            _configs.Add(configuration.StaticConfig.uiRecorderId, configuration);

            return configuration;
        }
    }
}
