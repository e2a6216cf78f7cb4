namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;

    using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration.SignalGroups;

    using global::RENLEZA.Devices.AC800Pec;

    using IObjectContainer = global::RENLEZA.Framework.Contracts.IObjectContainer;
    using Node = global::RENLEZA.Framework.Contracts.Configuration.Node;

    /// <summary>
    /// SOAP based configuration of batch device.
    /// </summary>
    public sealed partial class SoapBatchDeviceConfiguration : SoapSnapshotDeviceConfiguration, IBatchDeviceConfiguration
    {
        /// <summary>
        /// Gets or sets the device configuration.
        /// </summary>
        /// <value>The device configuration.</value>
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(LocalFilePathConverter))]
        [LocalizedCategory(typeof(Resources.Resources), 4, "DLGBATCH", "DeviceConfigurationCategory")]
        [LocalizedDescription(typeof(Resources.Resources), 5, "DLGBATCH", "DeviceConfigurationDescription")]
        [LocalizedDisplayName(typeof(Resources.Resources), 6, "DLGBATCH", "DeviceConfigurationDisplayName")]
        public new string DeviceConfiguration
        {
            get
            {
                return base.DeviceConfiguration;
            }

            set
            {
                base.DeviceConfiguration = value;
            }
        }

        /// <summary>
        /// Gets or sets the assigned ids parser configuration.
        /// </summary>
        /// <value>The assigned ids parser configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer AssignedIdsParserConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the batch item config creator configuration.
        /// </summary>
        /// <value>The batch item config creator configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer BatchItemConfigCreatorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the upload batch log item callback configuration.
        /// </summary>
        /// <value>The upload batch log item callback configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public IObjectContainer UploadBatchLogItemCallbackConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the changed signal group names. We need to save these names in configuration in case one
        /// of the batch enabling/disabling elements are deleted from the PLC application.
        /// </summary>
        /// <value>The changed signal group names.</value>
        /// <remarks>
        /// We should use this flag in case developers change the online configuration. So that, the change signal groups in configuration can be
        /// synchronized when the device reconnects in RunOnline mode.
        /// </remarks>
        public string ChangedSignalGroupNames { get; set; }

        /// <summary>
        /// Gets or sets the terminate log message signal.
        /// </summary>
        /// <value>The terminate log message signal.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public SignalConfiguration TerminateLogMessageSignal { get; set; }

        /// <summary>
        /// Gets or sets the upload conversion marker.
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
        /// Gets or sets the snapshot trans rec model generator configuration.
        /// </summary>
        /// <value>The snapshot trans rec model generator configuration.</value>
        /// <remarks>This is merely a place holder to satisfy the configuration banner. This is not used in batch device.</remarks>
        public TransientRecordersModelGeneratorConfiguration SnapshotTransRecModelGeneratorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the name of the transient recorders model file.
        /// </summary>
        /// <value>The name of the transient recorders model file.</value>
        public string TransientRecordersModelFile { get; set; }

        /// <summary>
        /// Gets or sets the software internal signals group configuration.
        /// </summary>
        /// <value>The software internal signals group configuration.</value>
        [Node(IsRequired = false)]
        public SoftwareInternalSignalsGroup SoftwareInternalSignalsGroupConfiguration { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="SoapBatchDeviceConfiguration" /> class.
        /// </summary>
        /// <param name="batchDeviceConfiguration">The batch device configuration.</param>
        /// <param name="deviceManagerId">The device manager id.</param>
        /// <remarks>used by the serializer</remarks>
        public SoapBatchDeviceConfiguration(IBatchDeviceConfiguration batchDeviceConfiguration, string deviceManagerId)
        {
            SnapshotTransRecModelGeneratorConfiguration = new TransientRecordersModelGeneratorConfiguration();
            CopyPropertiesFromBachDeviceConfiguration(batchDeviceConfiguration);
            DeviceId = batchDeviceConfiguration.DeviceId;
            DeviceName = batchDeviceConfiguration.DeviceName;
            DeviceManagerId = deviceManagerId;
        }

        [System.Xml.Serialization.XmlIgnore]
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
