/*
 * Runs command-line backup and download operations against a PEC target reached over FTP at a
 * given IP, with a zip archive at a given path as the source or destination. Each public method
 * passes a lambda to HandleTargetException, which opens the FTP target, creates the archive
 * target, runs the lambda, and turns any TargetException into a log entry, a console message and
 * exit code 1. The download variants share DownloadCommon, which opens the archive, runs the
 * chosen download operation, and reboots the target afterwards when asked.
 */
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;
using LansaLin.DA.TargetAccessException;

namespace RENLEZA.Win.UI.AC800PEC
{
  internal static class CommandLineInterface
  {
    public static void Backup(string destinationIp, string archivePath)
    {
      HandleTargetException(destinationIp, archivePath, (pecTarget, pecArchive) =>
        {
          // A "flash" directory is created in the archive before the upload operation runs.
          pecArchive.TargetAccess.CreateDirectory("flash");

          var uploadService = pecTarget.ServicesProvider.GetService<IUploadService>();
          uploadService.Upload(pecArchive).Execute();
        });

      
    }

    public static void DownloadFirmware(string destinationIp, string archivePath, bool stopAndreboot)
    {
      DownloadCommon(destinationIp, archivePath, stopAndreboot,
                     (downloadService, pecArchive) => downloadService.DownloadFirmware(pecArchive, stopAndreboot));
    }

    public static void Download(string destinationIp, string archivePath, bool stopAndreboot, bool ipFromArchive)
    {
      DownloadCommon(destinationIp, archivePath, stopAndreboot,
                     (downloadService, pecArchive) => downloadService.Download(pecArchive, ipFromArchive, true, stopAndreboot));
    }

    private static void DownloadCommon(string destinationIp, string archivePath, bool stopAndreboot, System.Func<IDownloadService, IZipPecTarget, IOperation> downloadAction)
    {
      HandleTargetException(destinationIp, archivePath, (pecTarget, pecArchive) =>
        {
          // The archive must be opened before the download action uses it; the FTP target was
          // already opened in HandleTargetException.
          pecArchive.Open();
          var downloadService = pecTarget.ServicesProvider.GetService<IDownloadService>();
          downloadAction(downloadService, pecArchive).Execute();

          // The reboot runs only if the download operation returned without throwing; a
          // TargetException during the download skips it.
          if (stopAndreboot)
          {
            downloadService.Reboot().Execute();
          }

        });
    }

    public static void DownloadSimulinkOnly(string destinationIp, string archivePath, bool stopAndReboot)
    {
      DownloadCommon(destinationIp, archivePath, stopAndReboot,
                     (downloadService, pecArchive) => downloadService.DownloadSimulink(pecArchive, true, stopAndReboot));
    }

    private static void HandleTargetException(string destinationIp, string archivePath, System.Action<IFtpPecTarget, IZipPecTarget> specificAction)
    {
      try
      {
        // If creating or opening the target throws, the archive target is never created and
        // specificAction does not run. Exceptions other than TargetException reach the caller.
        var pecTarget = PecTargetFactory.CreateFullFtpPecTarget(destinationIp);
        pecTarget.Open();

        var pecArchive = PecTargetFactory.CreateZipPecTarget(archivePath, false);
        specificAction(pecTarget, pecArchive);
      }
      catch (TargetException exception)
      {

        CTLog.Instance.Log(destinationIp + " " + archivePath, exception.Message);
        System.Console.WriteLine(exception.Message);
        // Failure is reported through the process exit code rather than by rethrowing, so the
        // caller continues normally.
        System.Environment.ExitCode = 1;
      }
    }
  }
}
