namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration.SignalGroups;

    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Devices.AC800Pec;

    using IObjectContainer = global::RENLEZA.Framework.Contracts.IObjectContainer;

    /// <summary>
    /// Configuration of batch device
    /// </summary>
    public interface IBatchDeviceConfiguration : IPecConfiguration
    {
        /// <summary>
        /// Gets or sets the assigned ids parser configuration.
        /// </summary>
        /// <value>The assigned ids parser configuration.</value>
        IObjectContainer AssignedIdsParserConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the batch item config creator configuration.
        /// </summary>
        /// <value>The batch item config creator configuration.</value>
        IObjectContainer BatchItemConfigCreatorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the upload batch log item callback configuration.
        /// </summary>
        /// <value>The upload batch log item callback configuration.</value>
        IObjectContainer UploadBatchLogItemCallbackConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the terminate batch log message signal.
        /// </summary>
        /// <value>The terminate batch log message signal.</value>
        SignalConfiguration TerminateLogMessageSignal { get; set; }

        /// <summary>
        /// Gets or sets the changed signal group names. We need to save these names in configuration in case one
        /// of the batch enabling/disabling elements are deleted from the PLC application.
        /// </summary>
        /// <value>The changed signal group names.</value>
        string ChangedSignalGroupNames { get; set; }

        /// <summary>
        /// Gets or sets the upload conversion marker.
        /// </summary>
        /// <value>The upload conversion marker.</value>
        SignalConfiguration UploadConversionMarker { get; set; }

        /// <summary>
        /// Gets or sets the number decoration.
        /// </summary>
        /// <value>The number decoration.</value>
        NumberDecoration NumberDecoration { get; set; }

        /// <summary>
        /// Gets or sets the snapshot trans rec model generator configuration.
        /// </summary>
        /// <value>The snapshot trans rec model generator configuration.</value>
        TransientRecordersModelGeneratorConfiguration SnapshotTransRecModelGeneratorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the name of the transient recorders model file.
        /// </summary>
        /// <value>The name of the transient recorders model file.</value>
        string TransientRecordersModelFile { get; set; }

        /// <summary>
        /// Gets or sets the software internal signals group configuration.
        /// </summary>
        /// <value>The software internal signals group configuration.</value>
        SoftwareInternalSignalsGroup SoftwareInternalSignalsGroupConfiguration { get; set; }

        /// <summary>
        /// Determines if there has been any change in the view extension.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [has view extension changed]; otherwise, <c>false</c>.
        /// </returns>
        bool HasConfigurationChanged();
    }
}
