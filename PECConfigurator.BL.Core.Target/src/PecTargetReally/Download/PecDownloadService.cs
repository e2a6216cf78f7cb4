/*
 * Service attached to a live PEC target that builds download, firmware, Simulink, reboot and
 * IO-update operations for it and runs pre-download checks comparing a selected archive with the
 * controller. The operation methods only construct objects; each operation receives this service,
 * the shared target factory and, where used, a fresh CollectionFilter. The check methods return
 * false and report the reason through the logger or through the caller's warning and error strings
 * instead of throwing. A running download is marked by a token file on the target, which
 * IsDownloadInProgress tests and AbortDownloadInProgress deletes.
 */
using System;
using System.IO;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core.Properties;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters;
using PECConfigurator.BL.Core.Target.Services;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
    internal class PecDownloadService : ImmortalService, IDownloadService
    {
        private readonly ICTLog _logger;
        /// <summary>
        /// One factory wrapper per service instance, shared by every operation this service
        /// creates.
        /// </summary>
        private readonly IPecTargetFactory _pecTargetFactory = new PecTargetFactoryWrapper();

        public PecDownloadService(ICTLog logger)
        {
            if (logger == null)
                throw new ArgumentNullException("logger");

            _logger = logger;

            // This is a workaround for the rebootToNewImage which is implemnted in PL
            if (LansaLin.Util.Common.CommonSettings.SettingsManager.StartupPath.Equals(""))
            {
                // When no startup path is set, the folder of the executing assembly is used; for
                // an assembly at App\x.dll this is the App folder. This writes a shared static
                // setting, not a field of this service.
                var location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                location = Directory.GetParent(location).FullName;
                LansaLin.Util.Common.CommonSettings.SettingsManager.StartupPath = location;
            }
        }

        public bool IsDownloadInProgress()
        {
            // A download is considered to be running exactly when the token file exists at this
            // fixed absolute path.
            return PecTarget.TargetAccess.IsFile(FtpPecTargetReally.TokenAbsolutePath);
        }

        public void AbortDownloadInProgress()
        {
            // The abort only deletes the token file; this method stops no running operation.
            PecTarget.TargetAccess.RemoveFile(FtpPecTargetReally.TokenAbsolutePath);
        }

        public IOperation Download(IZipPecTarget selectedArchive, bool ipFromArchive, bool nonSecure, bool stopApplication)
        {
            // Only constructs the operation; the caller starts it. Each call gets its own
            // CollectionFilter.
            return new DownloadOperation(
                selectedArchive, PecTarget, ipFromArchive, nonSecure, stopApplication, this, _pecTargetFactory, new CollectionFilter());
        }

        public IOperation DownloadFirmware(IZipPecTarget selectedArchive, bool stopApplication)
        {
            return new DownloadFirmwareOperation(
                selectedArchive, PecTarget, stopApplication, this, _pecTargetFactory);
        }

        public IOperation DownloadSimulink(IZipPecTarget selectedArchive, bool nonSecure, bool stopApplication)
        {
            return new DownloadSimulinkOperation(selectedArchive, PecTarget, nonSecure, stopApplication, this, _pecTargetFactory, new CollectionFilter());
        }

        public IOperation Reboot()
        {
            return new RebootOperation(PecTarget);
        }

        public IOperation UpdateAndRebootIo(uint linkMask)
        {
            // The mask is passed on unchanged; its bits select device links as described in
            // UpdateAndRebootIoOperation.
            return new UpdateAndRebootIoOperation(PecTarget, linkMask);
        }

        public bool CheckControllerTypes(IZipPecTarget selectedArchive)
        {
            var selectedArchiveControllerType = selectedArchive.TargetAccess.ControllerType;

            var pecControllerType = PecTarget.TargetAccess.ControllerType;
            // When the connected target reports no controller type, a temporary FTP-only target
            // for the same identification is asked instead.
            if (pecControllerType == null)
            {
                var ftpOnlyTarget = PecTargetFactory.PecTargetFactory.CreateFtpOnlyPecTarget(PecTarget.Identification);
                pecControllerType = ftpOnlyTarget.TargetAccess.GetControllerType();
            }

            if (selectedArchiveControllerType == null)
            {
                _logger.Log(selectedArchive.Identification, "Exception\r\n   Exception message: Could not find release file.");
                return false;
            }

            // Both values are strings compared with !=, so case and spacing must match exactly,
            // e.g. "PEC800" differs from "pec800".
            if (selectedArchiveControllerType != pecControllerType)
            {
                _logger.Log(selectedArchive.Identification, "Exception\r\n   Exception message: The selected Archive: " + selectedArchive.Identification + " (" + selectedArchiveControllerType +
                    ")\n does not match the selected controller: " + PecTarget.Identification + " (" + pecControllerType + ")");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks, in order, that the release is present, the minimum release, the archive's device
        /// types, the controller's device type and their compatibility; the first failing step
        /// appends one message and returns false. Messages are appended with +=, so the caller's
        /// text can build up over several calls.
        /// </summary>
        public bool CheckSecureDownload(IZipPecTarget selectedArchive, ref string warningMsg, ref string errorMsg)
        {
            var archiveRelease = selectedArchive.TargetAccess.Release;

            if (archiveRelease == null)
            {
                warningMsg += Resources.NoReleaseInformationAvailable;
                return false;
            }

            // A result below zero means the archive release is older than 5.0.3; for example 5.0.2
            // stops here, while 5.0.3 and later continue.
            if (new PecReleaseVersionComparer().Compare(archiveRelease, "5.0.3") < 0)
            {
                warningMsg += String.Format(Resources.ReleaseDoesNotSupportSecureDownload, archiveRelease, Environment.NewLine);
                return false;
            }

            PecDeviceType archiveDeviceInfo = null;
            PecDeviceType targetDeviceInfo = null;

            // Any exception while reading a device type is swallowed and leaves that value null,
            // which the checks below then report. If the archive read throws, the controller is
            // not queried.
            try
            {
                archiveDeviceInfo = selectedArchive.TargetAccess.GetDeviceType();
                targetDeviceInfo = PecTarget.TargetAccess.GetDeviceType();
             }
            catch (Exception)
            {
            }

            if ((archiveDeviceInfo == null) || (archiveDeviceInfo.CompatibleDeviceTypes == null) || (archiveDeviceInfo.CompatibleDeviceTypes.Length == 0))
            {
                warningMsg += string.Format(Resources.NoDeviceTypesFoundInArchive, Environment.NewLine);
                return false;
            }

            // A null DeviceType1 and an empty one both count as missing.
            if ((targetDeviceInfo == null) || (targetDeviceInfo.DeviceType1 == "") || (targetDeviceInfo.DeviceType1 == null))
            {
                warningMsg += string.Format(Resources.TheControllerHasNoDeviceType, Environment.NewLine);
                return false;
            }

            string warningMessage = null;
            string errorMessage = null;

            // The messages that CheckValidity fills in are discarded; only a generic
            // incompatibility error naming the archive file and the controller is appended.
            if (!targetDeviceInfo.CheckValidity(archiveDeviceInfo, ref warningMessage, ref errorMessage))
            {
                errorMsg += string.Format(Resources.InstallerArchiveIsNotCompatibleToController,Path.GetFileName(selectedArchive.Identification),PecTarget.Identification,Environment.NewLine);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when both releases are known and CompareTo reports them equal; a release
        /// unknown on either side counts as different.
        /// </summary>
        public bool CheckSameRelease(IZipPecTarget selectedArchive)
        {
            var archiveRelease = selectedArchive.TargetAccess.Release;
            var pecRelease = PecTarget.TargetAccess.Release;
            return ((archiveRelease != null) && (pecRelease != null) && (archiveRelease.CompareTo(pecRelease) == 0));
        }
        
    }
}
