namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration.SignalGroups;

    using global::RENLEZA.Core;
    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Devices.AC800Pec;

    using IObjectContainer = global::RENLEZA.Framework.Contracts.IObjectContainer;
    using Node = global::RENLEZA.Framework.Contracts.Configuration.Node;

    /// <summary>
    /// Configuration for batch device.
    /// </summary>
    public class BatchDeviceConfiguration : PecConfiguration, IBatchDeviceConfiguration
    {
        private string _transientRecordersModelFile;

        /// <summary>
        ///     Initializes a new instance of the <see cref="BatchDeviceConfiguration" /> class.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="deviceName">The device name.</param>
        public BatchDeviceConfiguration(string deviceId, string deviceName)
            : base(deviceId, deviceName)
        {
            SnapshotTransRecModelGeneratorConfiguration = new TransientRecordersModelGeneratorConfiguration();
        }

        /// <summary>
        ///     Gets or sets the assigned ids parser configuration.
        /// </summary>
        /// <value>The assigned ids parser configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer AssignedIdsParserConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the batch item config creator configuration.
        /// </summary>
        /// <value>The batch item config creator configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer BatchItemConfigCreatorConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the upload batch log item callback configuration.
        /// </summary>
        /// <value>The upload batch log item callback configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer UploadBatchLogItemCallbackConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the changed signal group names. We need to save these names in configuration in case one
        ///     of the batch enabling/disabling elements are deleted from the PLC application.
        /// </summary>
        /// <value>The changed signal group names.</value>
        public string ChangedSignalGroupNames { get; set; }

        /// <summary>
        ///     Gets or sets the terminate log message signal.
        /// </summary>
        /// <value>The terminate log message signal.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public SignalConfiguration TerminateLogMessageSignal { get; set; }

        /// <summary>
        ///     Gets or sets the upload conversion marker.
        /// </summary>
        /// <value>The upload conversion marker.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public SignalConfiguration UploadConversionMarker { get; set; }

        /// <summary>
        /// Gets or sets the number decoration.
        /// </summary>
        /// <value>The number decoration.</value>
        [TypeConverter(typeof(NumberDecorationConverter))]
        public NumberDecoration NumberDecoration { get; set; }

        /// <summary>
        /// Gets or sets the name of the transient recorders model file.
        /// </summary>
        /// <value>The name of the transient recorders model file.</value>
        public string TransientRecordersModelFile 
        {
            get
            {
                var decoratedFilename = _transientRecordersModelFile == null ? null : _transientRecordersModelFile.Replace("objectModelPath", ObjectModelPath);
                return decoratedFilename;
            }

            set
            {
                _transientRecordersModelFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the snapshot trans rec model generator configuration.
        /// </summary>
        /// <value>The snapshot trans rec model generator configuration.</value>
        public TransientRecordersModelGeneratorConfiguration SnapshotTransRecModelGeneratorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the software internal signals group configuration.
        /// </summary>
        /// <value>The software internal signals group configuration.</value>
        [Node(IsRequired = false)]
        public SoftwareInternalSignalsGroup SoftwareInternalSignalsGroupConfiguration { get; set; }


        [XmlIgnore]
        private bool _bConfigurationChanged = false;

        /// <summary>
        /// Determines if there has been any change in the view extension.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [has view extension changed]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasConfigurationChanged()
        {
            if (true == _bConfigurationChanged)
            {
                _bConfigurationChanged = false;
                return true;
            }

            return false;
        }
    }
}
