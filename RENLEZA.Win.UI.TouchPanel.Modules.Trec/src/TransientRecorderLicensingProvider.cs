using System;
using RENLEZA.Framework.Plugins.Licensing;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// IEC Transient Recorder module licensing provider. Provides access to the availability of the various features
    /// of the Transient Recorder module.
    /// </summary>
    class TransientRecorderLicensingProvider
    {
        private const string CanChangeRecordingConfigurationId = "PecTool/TransientRecorder/ChangeRecordingConfiguration";
        private const string CanDeleteTransientRecorderFilesOnControllerId = "PecTool/TransientRecorder/DeleteTransientRecorderFileOnController";

        private readonly IAvailabilitySource _availabilitySource;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransientRecorderLicensingProvider"/> class.
        /// </summary>
        /// <param name="availabilitySource">The license availability source to use.</param>
        public TransientRecorderLicensingProvider(IAvailabilitySource availabilitySource)
        {
            if (availabilitySource == null)
            {
                throw new ArgumentNullException("availabilitySource");
            }

            _availabilitySource = availabilitySource;
        }

        /// <summary>
        /// Determines if the user has permissions to change a Transient Recorder's configuration.
        /// </summary>
        /// <returns>If the user has permissions to change a Transient Recorder's configuration.</returns>
        public bool ChangeRecordingConfiguration()
        {
            return _availabilitySource.IsAvailable(CanChangeRecordingConfigurationId);
        }

        /// <summary>
        /// Determines if the user has permissions to delete Transient Recorder files on the controller.
        /// </summary>
        /// <returns>If the user has permissions to delete Transient Recorder files on the controller.</returns>
        public bool DeleteTransientRecorderFileOnController()
        {
            return _availabilitySource.IsAvailable(CanDeleteTransientRecorderFilesOnControllerId);
        }
    }
}
