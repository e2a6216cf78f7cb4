/*
 * Represents a zip archive as a PEC target. It wires a services provider with the feature list and
 * FLS services, and builds a configuration that adds FLS settings. ReadStatusInternal compares the
 * archive's current modification time with the one stored at the last read or save, and marks the
 * target online or offline. CheckIntegrity confirms that the file is a readable zip holding the
 * system image files expected for its controller type.
 */
using System;
using RENLEZA.Core.Platform._Model.Devices.Services;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.Core.Target.Services.Licensing;
using PECConfigurator.BL.Core.Target.Zip;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;
using PECConfigurator.BL.TargetConfiguration;

namespace PECConfigurator.BL.Core.Target {
    internal class ZipPecTarget : PecTarget<ZipArchiveTarget>, IZipPecTarget {
        private readonly PecServicesProvider<ZipPecTarget> _serviceProvider;

        private ZipConfiguration _pecConfiguration;
        /// <summary>
        /// This is the formatted modification time last seen. It is null until the first status
        /// read or save, which only records the time and reports no change.
        /// </summary>
        private string _modificationDateTime;

        /// <summary>
        /// This is null until CreateConfiguration has run; after that it is whatever the
        /// ZipConfiguration exposes, and ArchiveFlsService checks it for null to decide
        /// availability.
        /// </summary>
        internal IFlsConfiguration FlsConfig {
            get {
                return _pecConfiguration != null
                    ? _pecConfiguration.FlsConfiguration
                    : null;
            }
        }

        public override RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider ServicesProvider {
            get { return _serviceProvider; }
        }

        public ZipPecTarget(string file, bool newArchive = false)
            : base(file, TargetType.FileSystemTarget, new ZipArchiveTarget(file, newArchive)) {
            // The provider is built and initialized after the base constructor has run, so both
            // services subscribe to it and receive this target during construction.
            _serviceProvider = new PecServicesProvider<ZipPecTarget>(
                this,
                new IPecService<ZipPecTarget>[] {
                    new FeatureListsManagementService(),
                    new ArchiveFlsService()
                });
            _serviceProvider.Init();
        }

        protected override IPecConfiguration CreateConfiguration() {
            var innerConfig = base.CreateConfiguration();

            // The base configuration is wrapped with an FLS provider that uses this target's
            // access and logger. The wrapper is kept so that FlsConfig can reach its FLS part.
            _pecConfiguration = new ZipConfiguration(innerConfig, new FlsConfigurationProvider(TargetAccess, Logger));
            return _pecConfiguration;
        }

        protected override void PostSave() {
            TargetAccess.Save();
            // Recording the time after saving keeps the target's own save from being reported as
            // an outside change on the next status read.
            _modificationDateTime = GetTargetModifiedDate();
        }

        private string GetTargetModifiedDate() {
            var date = TargetAccessInternal.GetTargetModifiedDate();
            // Date and time are joined using culture-dependent short date and long time formats.
            // Only equality of these strings is checked, so two modifications within the same
            // displayed second look identical.
            return date.ToShortDateString() + " " + date.ToLongTimeString();
        }

        /// <summary>
        /// Read status from target
        /// </summary>
        protected override bool ReadStatusInternal() {
            var changes = false;

            try {
                var modificationDateTime = GetTargetModifiedDate();

                // The first read only stores the time. A later read that sees a different string
                // stores the new value, reloads, and reports a change.
                if (_modificationDateTime != null) {
                    if (modificationDateTime != _modificationDateTime) {
                        changes = true;
                        _modificationDateTime = modificationDateTime;
                        ReloadOrRefreshOrWhatever();
                    }
                }
                else {
                    _modificationDateTime = modificationDateTime;
                }

                // Any successful read of the time marks the target online, even when nothing has
                // changed.
                OnlineStatus = OnlineStatus.Online;
            }
            catch (TargetNotAvailableException exp) {
                // Only TargetNotAvailableException is caught, which takes the target offline and
                // reports no change; other exceptions reach the caller.
                Logger.Log(exp);
                OnlineStatus = OnlineStatus.Offline;
            }

            return changes;
        }

        /// <summary>
        /// Checks the availability and integrity of this target.
        /// </summary>
        /// <returns>True if the target is available for further execution.</returns>
        public bool CheckIntegrity() {

            if (!CheckZipArchive())
                return false;

            // The expected system image depends on the controller type. PEC800 archives need an
            // image and a recovery image, and their file names depend on the archive's filesystem.
            switch (TargetAccess.ControllerType) {
                case "PEC800":
                    Filesystem filesystem = TargetAccess.GetFilesystem();
                    String imageName, imageRecoveryName;
                    switch (filesystem) {
                        case Filesystem.DosFs:
                            imageName = DosFsImageFileName;
                            imageRecoveryName = DosFsImageRecoveryFileName;
                            break;

                        case Filesystem.RelianceFs:
                            imageName = RelianceFsImageFileName;
                            imageRecoveryName = RelianceFsImageRecoveryFileName;
                            break;

                        default:
                            // A PEC800 archive with any other filesystem raises
                            // InvalidOperationException instead of returning false.
                            throw new InvalidOperationException("Unsupported filesystem in archive");
                    }
                    return TargetAccess.IsFile(ImageDirectory + imageName) && TargetAccess.IsFile(ImageRecoveryDirectory + imageRecoveryName);

                case "PP E100/E101":
                    // E100/E101 archives need vxWorks.out, and every other type needs vxWorks.img.
                    return TargetAccess.IsFile("flash\\sys\\bin\\vxWorks.out");

                default:
                    return TargetAccess.IsFile("flash\\sys\\bin\\vxWorks.img");
            }
        }

        private bool CheckZipArchive() {
            Logger.Log("Checking availability of archive: " + Identification);
            // This is a case-insensitive substring test on the identification, so a name such as
            // backup.zip.old also passes.
            if (!Identification.ToLower().Contains(".zip")) {
                Logger.Log(Identification, "Exception\r\n   Exception message: The selected Archive is not of type zip.");
                return false;
            }

            try {
                // Listing the recovery image directory serves as the readability test. Any
                // exception it raises is logged, and the archive then counts as unavailable.
                TargetAccess.ListFiles(ImageRecoveryDirectory);
                return true;
            }
            catch (Exception exception) {
                Logger.Log(Identification, exception);
                return false;
            }
        }
    }
}
