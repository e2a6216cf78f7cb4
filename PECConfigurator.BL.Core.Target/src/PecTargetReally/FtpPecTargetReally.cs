using System;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.Core.Target.Services.Licensing;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;
using IServiceProvider = RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider;

namespace PECConfigurator.BL.Core.Target.PecTargetReally
{
    /// <summary>
    /// A controller reached over FTP (with Telnet and SOAP unless FTP only), offering download, upload and licence restore.
    /// </summary>
    internal class FtpPecTargetReally : PecTarget<FtpPecTarget>, IFtpPecTargetInternal
    {
        /// <summary>Token file on the controller telling that a download is in progress.</summary>
        internal const string TokenAbsolutePath = "/flash/sys/download.token";

        internal static readonly TimeSpan _pesimisticRebootTime = TimeSpan.FromMinutes(3);

        private static readonly string[] FlashDirectories = { "/flash/sys", "/flash/sys/bin", "/flash/sys/config", "/flash/project", "/flash/data" };

        private readonly PecServicesProvider<IFtpPecTargetInternal> _serviceProvider;

        public FtpPecTargetReally(string ipAddress, string user, string password, bool ftpOnly)
            : base(ipAddress, TargetType.FtpTarget, new FtpPecTarget(ipAddress, user, password, ftpOnly))
        {
            _serviceProvider = new PecServicesProvider<IFtpPecTargetInternal>(
                this,
                new IPecService<IFtpPecTargetInternal>[] {
                    new PecDownloadService(CTLog.Instance),
                    new PecUploadService(),
                    new LicenseRestoreService(),
                    new ControllerLicensingService(),
                    new CmCardService(),
                    new ControllerFlsService()
                });
            _serviceProvider.Init();
        }

        public override IServiceProvider ServicesProvider
        {
            get { return _serviceProvider; }
        }

        FtpPecTarget IFtpPecTargetInternal.TargetAccessInternal
        {
            get { return TargetAccessInternal; }
        }

        public TimeSpan PesimisticRebootTime
        {
            get { return _pesimisticRebootTime; }
        }

        /// <summary>Reads whether the controller answers over FTP; a target not open yet (or lost) is opened first.</summary>
        protected override bool ReadStatusInternal()
        {
            try
            {
                if (!IsOpen || ErrorStatus == ErrorStatus.Error)
                {
                    Open();
                    ErrorStatus = ErrorStatus.Ok;
                }
                TargetAccessInternal.IsDirectory("/flash");
                OnlineStatus = OnlineStatus.Online;
            }
            catch (TargetNotAvailableException exception)
            {
                Logger.Log(exception);
                OnlineStatus = OnlineStatus.Offline;
            }
            return false;
        }

        public uint GetAllActiveDeviceLinks()
        {
            if (Configuration == null) ReadConfig();
            return Configuration.FpgaConfiguration.GetAllActiveDeviceLinks();
        }

        public bool IsTelnetAvailable()
        {
            try
            {
                return TargetAccessInternal.UseTelnet(telnet => telnet.GetControllerType()) != null;
            }
            catch (Exception exception)
            {
                Logger.Log(Identification, exception);
                return false;
            }
        }

        public bool IsSoapAvailable()
        {
            try
            {
                return TargetAccessInternal.SoapClient != null && TargetAccessInternal.SoapClient.GetControllerType() != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void UpdateAndRebootIo(int linkMask)
        {
            TargetAccessInternal.UpdateAndRebootIo(linkMask);
        }

        public void Reboot()
        {
            try
            {
                TargetAccessInternal.Reboot();
            }
            catch (Exception exception)
            {
                Logger.Log(Identification, exception);
                TargetAccessInternal.RebootUsingTelnet();
            }
        }

        public void SetDir()
        {
            TargetAccessInternal.SetDir();
        }

        public void StopApplications()
        {
            TargetAccessInternal.StopApplication();
        }

        public void ChangeReadonlyOnRfsFiles(bool allowWriting)
        {
            TargetAccessInternal.SetFileAttribs(new[,] { { "/flash/sys", allowWriting ? "-R" : "+R" } });
        }

        /// <summary>Creates the flash directories a download writes into where they are missing.</summary>
        public void PrepareFileSystem()
        {
            foreach (var directory in FlashDirectories)
            {
                if (!TargetAccessInternal.IsDirectory(directory)) TargetAccessInternal.CreateDirectory(directory);
            }
        }
    }
}
