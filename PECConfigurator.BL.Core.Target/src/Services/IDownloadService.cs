/*
 * Service that checks a selected archive target against the controller and hands back operations
 * to download it in whole, its firmware or its Simulink part, to reboot, or to update and reboot
 * IO links chosen by a bit mask.
 */
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface IDownloadService : IService
    {
        bool IsDownloadInProgress();
        void AbortDownloadInProgress();

        bool CheckControllerTypes(IZipPecTarget selectedArchive);
        /// <summary>
        /// Besides the boolean verdict, it can pass warning and error texts back to the caller
        /// through the two ref parameters.
        /// </summary>
        bool CheckSecureDownload(IZipPecTarget selectedArchive, ref string warningMsg, ref string errorMsg);
        bool CheckSameRelease(IZipPecTarget selectedArchive);
        IOperation Download(IZipPecTarget selectedArchive, bool ipFromArchive, bool nonSecure, bool stopApplication);
        IOperation DownloadFirmware(IZipPecTarget selectedArchive, bool stopApplication);
        IOperation DownloadSimulink(IZipPecTarget selectedArchive, bool nonSecure, bool stopApplication);
        IOperation Reboot();
        IOperation UpdateAndRebootIo(uint linkMask);
    }
}
