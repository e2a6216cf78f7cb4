/*
 * Copies files from an archive-backed source target to a controller reached over FTP, in a fixed
 * order. The order is: lock updates on the target, open a second FTP-only connection, run the
 * checkers, announce the steps, then perform them. Subclasses supply extra checkers, the file
 * selection in Download and optional work in PrepareDownload, and they copy each chosen archive
 * entry through DownloadFile. A token file is written on the controller before any change and is
 * deleted as the last step. On PEC80 controllers the vxworks image is replaced, and on PP
 * E100/E101 controllers the FPGA is programmed. The source archive is disposed in the finally
 * block on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
   internal abstract class DonwloadOperationBase : FileCopyOperation<IZipPecTarget, IFtpPecTargetInternal>
   {
      /// <summary>
      /// FTP-only connection built from the target's identification. Controller file operations,
      /// the token and the image and FPGA steps use it. Target itself is used for the update lock,
      /// the read-only toggling and the release checks.
      /// </summary>
      protected readonly IFtpPecTargetInternal SelectedObriRo;

      private readonly IDownloadService _downloadService;
      /// <summary>
      /// Adds the stop-applications step and raises the announced step count from 4 to 5.
      /// </summary>
      private readonly bool _stopApplication;

      protected abstract void Download(string[] pecContent, string[] archiveContent);

      protected abstract IEnumerable<IChecker> CreateCheckers();

      protected IDownloadService DownloadService
      {
         get { return _downloadService; }
      }

      protected DonwloadOperationBase(IZipPecTarget source, IFtpPecTargetInternal target, bool stopApplication, IDownloadService downloadService, IPecTargetFactory pecTargetFactory)
         : base(source, target)
      {
         if (downloadService == null)
         {
            throw new ArgumentNullException("downloadService");
         }

         if (pecTargetFactory == null)
         {
            throw new ArgumentNullException("pecTargetFactory");
         }

         _stopApplication = stopApplication;
         _downloadService = downloadService;
         // The cast throws InvalidCastException here if the factory's FTP-only target does not
         // implement IFtpPecTargetInternal.
         SelectedObriRo = (IFtpPecTargetInternal)pecTargetFactory.CreateFtpOnlyPecTarget(Target.Identification);
      }

      protected override ValidationResult ExecuteInternal()
      {
         try
         {
            Target.LockUpdateFlag = true;
            SelectedObriRo.Open();
            // A failed check is returned before any step is announced or anything on the
            // controller changes. The finally block still disposes the source.
            var checkerResult = PerformChecks();
            if (!checkerResult.IsValid)
            {
               return checkerResult;
            }

            // Adding steps to operation for action
            RaiseIncreaseEvent(_stopApplication ? 5 : 4);

            RaiseUpdateEvent("Set dir: /flash/sys", SelectedObriRo.SetDir);
            // Opening a writing stream and disposing it at once leaves a token file with no
            // content at TokenAbsolutePath. The final step of a normal run deletes it.
            RaiseUpdateEvent("Set Token", () =>
                                          {
                                             using (SelectedObriRo.TargetAccess.GetStreamForWriting(FtpPecTargetReally.TokenAbsolutePath))
                                             {
                                             }
                                          });

            if (_stopApplication)
            {
               RaiseUpdateEvent(Core.Properties.Resources.StopApplications, SelectedObriRo.StopApplications);
            }

            // Runs before the listings below are taken, so any preparation in a subclass is
            // already reflected in the controller file list.
            PrepareDownload();

            // The call with true comes before the subclass's Download and the call with false
            // after it. The second call is reached only when Download returns normally.
            Target.ChangeReadonlyOnRfsFiles(true);
            var pecContent = GetFilenames(SelectedObriRo);
            var content = GetFilenames(Source);
            Download(pecContent, content);
            Target.ChangeReadonlyOnRfsFiles(false);

            if (SelectedObriRo.TargetAccess.ControllerType == "PEC80")
            {
               // The third dot-separated part of Release decides the flag for major release 5.
               // Examples: "5.1.0" gives true, "5.2.3" gives false, any major below 5 gives true,
               // and 6 or above gives false. With major 5 and fewer than three parts, versions[2]
               // throws IndexOutOfRangeException.
               var versions = Target.TargetAccess.Release.Split('.');
               bool stopTasks = false;
               if (Target.TargetAccess.MajorRelease < 5)
               {
                  stopTasks = true;
               }
               else if (Target.TargetAccess.MajorRelease == 5)
               {
                  if (versions[2] == "0" || versions[2] == "1")
                  {
                     stopTasks = true;
                  }
               }
               RaiseUpdateEvent(string.Format(Core.Properties.Resources.ReplaceImage, "vxworks"), () => SelectedObriRo.TargetAccess.ReplaceVxImage(stopTasks));
            }

            if (SelectedObriRo.TargetAccess.ControllerType == "PP E100/E101")
            {
               RaiseUpdateEvent(string.Format(Core.Properties.Resources.Program, "FPGA"), ProgramFpga);
            }

            RaiseUpdateEvent(Core.Properties.Resources.DeleteToken, () => SelectedObriRo.TargetAccess.RemoveFile(FtpPecTargetReally.TokenAbsolutePath));

            return ValidationResult.NoErrors;
         }
         finally
         {
            Source.Dispose();
         }
      }

      /// <summary>
      /// Reads the controller's configuration over the FTP-only connection and builds a modified
      /// FPGA file with AddAndRepack. It then asks the controller to program it if required. Only
      /// TargetInternalException is caught, logged and shown; any other exception propagates out of
      /// the operation.
      /// </summary>
      private void ProgramFpga()
      {
         IPecConfiguration pecConfiguration = PecConfigurationFactory.CreatePecConfiguration(SelectedObriRo.TargetAccess, SelectedObriRo.Identification, new DefaultValidator());
         pecConfiguration.Read();
         string fpgaImage = pecConfiguration.FpgaConfiguration.GetModifiedPmFpgaFile(FileAction.AddAndRepack);

         try
         {
            SelectedObriRo.TargetAccessInternal.ProgramFpgaIfRequired(fpgaImage);
         }
         catch (TargetInternalException ex)
         {
            Logger.Log(string.Format("FPGA_program failed for device {0}.", SelectedObriRo.Identification), ex);
            RaiseUpdateEvent(Core.Properties.Resources.FPGAProgamFailedSeeLogForDetails);
            // This must be here to give user few seconds to be able to read reason of failure.
            System.Threading.Thread.Sleep(5000);
         }
      }

      /// <summary>
      /// Hook that runs after the token and stop-applications steps and before the read-only
      /// toggling and file listings. It does nothing by default.
      /// </summary>
      protected virtual void PrepareDownload()
      {
      }

      private ValidationResult PerformChecks()
      {
         // BaseChecker is always first, followed by the subclass's checkers. ChecksRunner turns
         // the combined list into one result.
         var checkers = new List<IChecker> { new BaseChecker(Source, Target, DownloadService, Logger) };
         checkers.AddRange(CreateCheckers());

         IChecker checksRunner = new ChecksRunner(checkers);
         return checksRunner.Check();
      }

      private static bool HasToBeValidatedAfterDownload(string fileToCheck)
      {
         // Matches the whole name, ignoring case, not a substring. For example, "FLASH\SYS\A.INI"
         // in UncheckedFiles turns off comparison for "flash\sys\a.ini" but not for
         // "flash\sys\a.ini.bak".
         return !CommonSettings.SettingsManager.UncheckedFiles.Any(uncheckedFile => fileToCheck.Equals(uncheckedFile, StringComparison.InvariantCultureIgnoreCase));
      }

      protected void DownloadFile(string archiveContentFile)
      {
         // Any exception is only logged, so one failed file neither stops the remaining downloads
         // nor changes the returned result.
         try
         {
            bool compareFile = HasToBeValidatedAfterDownload(archiveContentFile);
            RaiseUpdateEvent(string.Format(Core.Properties.Resources.DownloadingFile, archiveContentFile));
            // The source path is the archive root joined with the relative entry, and the same
            // relative entry is the destination name on the controller.
            string sourceFilePath = Source.TargetAccess.CreateChildPath(Source.TargetAccess.RootDir, archiveContentFile);
            SelectedObriRo.TargetAccess.CopyFileToTarget(sourceFilePath, archiveContentFile, false, compareFile);
         }
         catch (Exception exception)
         {
            Logger.Log("Download of " + archiveContentFile + " failed.", exception);
         }
      }

   }
}
