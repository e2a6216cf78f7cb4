/*
 * Downloads only firmware: archive entries containing flash\sys\bin\ that already exist on the
 * controller, except the appstart.scr and autoexec.scr scripts. Each file is copied through the
 * base class's DownloadFile. Besides the base checks, it adds FirmwareDownloadChecker, and it does
 * not prepare the file system first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters;
using PECConfigurator.BL.Core.Target.Services;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
   internal class DownloadFirmwareOperation : DonwloadOperationBase
   {
      /// <summary>
      /// Backslash separators match the archive and controller listings. The test is a substring
      /// match, so any entry containing this text counts.
      /// </summary>
      private const string FirmwareDir = "flash\\sys\\bin\\";

      protected override string Name
      {
         get { return Core.Properties.Resources.DownloadFirmware; }
      }

      public DownloadFirmwareOperation(IZipPecTarget source, IFtpPecTargetInternal target, bool stopApplication, IDownloadService downloadService, IPecTargetFactory pecTargetFactory)
         : base(source, target, stopApplication, downloadService, pecTargetFactory)
      {
      }

      protected override void Download(string[] pecContent, string[] archiveContent)
      {
         // Stays 0 when the firmware directory cannot be listed, so no extra steps are announced.
         int filesToCopy = 0;
         try
         {
            IList<string> files = new List<string>();
            files = GetFilenames(Source, FirmwareDir, files, false);
            // Subtracts the two script names excluded below. For example, 10 files in the
            // archive's firmware directory announce 8 steps.
            filesToCopy = files.Count - 2;
         }
         catch (TargetException)
         {
            // firmware directory does not exist
         }

         RaiseIncreaseEvent(filesToCopy);
         ReplaceFirmwareFilesOnPec(archiveContent, pecContent);
      }

      protected override IEnumerable<IChecker> CreateCheckers()
      {
         return new List<IChecker>
                {
                   new FirmwareDownloadChecker(DownloadService, Source, SelectedObriRo.Identification, Logger)
                };
      }

      private void ReplaceFirmwareFilesOnPec(IEnumerable<string> archiveContent, IEnumerable<string> pecContent)
      {
         var sourcePecContent = new List<string>(pecContent);

         foreach (var archiveContentFile in archiveContent)
         {
            // Requires an exact, case-sensitive match in the controller listing, so firmware files
            // present only in the archive are not added. EndsWith is also case-sensitive.
            if (archiveContentFile.Contains(FirmwareDir) && !archiveContentFile.EndsWith("appstart.scr") && !archiveContentFile.EndsWith("autoexec.scr")
                && sourcePecContent.Contains(archiveContentFile))
            {
               DownloadFile(archiveContentFile);
            }
         }
      }
   }
}
