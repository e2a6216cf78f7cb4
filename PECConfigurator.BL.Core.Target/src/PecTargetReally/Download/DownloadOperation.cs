/*
 * Performs a full configuration download. It prepares the controller flash, removes stale files
 * and all non-critical files, copies the critical and then the non-critical archive files, and
 * finally handles the Ethernet configuration files. Filters from FilesFiltersCreator, applied
 * through the injected ICollectionFilter, sort files into these groups, and settings add more
 * non-critical names. Each Get*Files helper also announces its own progress steps, so the call
 * order in DownloadFiles fixes when steps are added. _ipFromArchive decides whether the archive's
 * network files overwrite the controller's or only fill in missing ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters;
using PECConfigurator.BL.Core.Target.Services;
using LansaLin.DA.PeldaTra;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
   internal class DownloadOperation : DonwloadOperationBase
   {
      /// <summary>
      /// When true, the archive's Ethernet configuration replaces the controller's, and three extra
      /// steps are announced for it.
      /// </summary>
      private readonly bool _ipFromArchive;
      /// <summary>
      /// Passed only to DownloadChecker.
      /// </summary>
      private readonly bool _nonSecure;
      private readonly ICollectionFilter _collectionFilter;

      protected override string Name
      {
         get { return Core.Properties.Resources.Download; }
      }

      public DownloadOperation(IZipPecTarget source, IFtpPecTargetInternal target, bool ipFromArchive, bool nonSecure, bool stopApplication, IDownloadService downloadService, IPecTargetFactory pecTargetFactory, ICollectionFilter collectionFilter)
         : base(source, target, stopApplication, downloadService, pecTargetFactory)
      {
         if (collectionFilter == null)
         {
            throw new ArgumentNullException("collectionFilter");
         }

         _ipFromArchive = ipFromArchive;
         _nonSecure = nonSecure;
         _collectionFilter = collectionFilter;
      }

      protected override void Download(string[] pecContent, string[] archiveContent)
      {
         DownloadFiles(pecContent, archiveContent);
         DownloadNetConfig(pecContent, archiveContent);
      }

      /// <summary>
      /// Runs as a reported step before any listing or copy, so removal and download work on the
      /// prepared flash.
      /// </summary>
      protected override void PrepareDownload()
      {
         RaiseUpdateEvent(Core.Properties.Resources.PrepareFlash, Target.PrepareFileSystem);
      }

      protected override IEnumerable<IChecker> CreateCheckers()
      {
         return new List<IChecker> { new DownloadChecker(DownloadService, Source, _nonSecure, Logger) };
      }

      private void DownloadFiles(IEnumerable<string> pecContent, IEnumerable<string> archiveContent)
      {
         var archiveFiles = archiveContent as string[] ?? archiveContent.ToArray();
         // Reduced to bare file names by GetNonCriticalFiles; for example, "flash\data\pool.dat"
         // becomes "pool.dat". Later steps match these names by substring against full paths.
         var nonCritialFiles = GetNonCriticalFiles(archiveFiles).ToArray();

         // Copy content of flash\data and flash\project to PEC flash if files are missing on PEC OR are different
         var filesToCopy = GetCriticalFiles(archiveFiles, nonCritialFiles);

         IEnumerable<string> pecFiles = pecContent as string[] ?? pecContent.ToArray();
         // Controller files picked by the old-files filter against the archive listing. Removing
         // them is skipped when there are none.
         var filesOnPec = GetOldFiles(archiveFiles, pecFiles).ToArray();
         // Delete old files from PEC (fbl.ini - old/new) after such case programming more events on Configurator does not afect correctly
         if (filesOnPec.Any())
         {
            RemoveFilesFromPec(pecFiles, filesOnPec);
         }

         // Non-critical files are removed from the controller every time, even if unchanged, and
         // copied back below. That is why two steps are announced per file.
         RemoveFilesFromPec(pecFiles, nonCritialFiles);
         // Critical files are copied before non-critical ones.
         DownloadFilesToPec(archiveFiles, filesToCopy);
         DownloadFilesToPec(archiveFiles, nonCritialFiles); // Copy all non critical e.g. flash\data datapool and flash\project
      }

      private void DownloadNetConfig(IEnumerable<string> pecContent, IEnumerable<string> archiveContent)
      {
         string flashSysConfigPath = SelectedObriRo.TargetAccess.CreateChildPath("flash\\", "sys\\config\\");
         var targetNetCfgFiles = SelectedObriRo.TargetAccess.GetEthernetConfigurationFiles().Select(cfg => SelectedObriRo.TargetAccess.CreateChildPath(flashSysConfigPath, cfg).Replace('/', '\\')); // archive and PEC file names use backslashes

         // When set, every network file name found by substring in the archive goes through
         // DownloadFile, with its error logging. Otherwise only files missing from the controller
         // and present in the archive are copied, with comparison on and no exception handling.
         if (_ipFromArchive)
         {
            DownloadFilesToPec(archiveContent, targetNetCfgFiles);
            return;
         }

         foreach (var file in targetNetCfgFiles.Where(file => pecContent.All(pecFile => pecFile != file) && archiveContent.Contains(file)))
         {
            // Joins the archive root with the relative name through the controller's path helper,
            // so the controller's path rules are used.
            string sourceFilePath = SelectedObriRo.TargetAccess.CreateChildPath(Source.TargetAccess.RootDir, file);
            SelectedObriRo.TargetAccess.CopyFileToTarget(sourceFilePath, file, false, true);
         }
      }

      private IEnumerable<string> GetNonCriticalFiles(IEnumerable<string> sourceContent)
      {
         var files = _collectionFilter.Filter(sourceContent, FilesFiltersCreator.CreateNonCriticalFilesFilter()).ToList();
         // Settings entries are appended after filtering, so they count even when absent from the
         // archive. For example, 3 filtered files plus 2 settings entries give 10 steps.
         files.AddRange(CommonSettings.SettingsManager.NonCriticalFiles);
         int totalProcessingSteps = files.Count * 2; // "files.Count * 2" means "checkin to remove & download back" (because content can differs on PEC flash and should be removed)
         RaiseIncreaseEvent(totalProcessingSteps);
         return files.Select(GetFileName).ToList();
      }

      private string GetFileName(string filePath)
      {
         return Path.GetFileName(filePath);
      }

      /// <summary>
      /// Critical files are the archive entries that the critical filter keeps, given the
      /// non-critical names. Their count plus the optional three network files is announced.
      /// </summary>
      internal IEnumerable<string> GetCriticalFiles(IEnumerable<string> archiveContent, IEnumerable<string> nonCriticalFiles)
      {
         var criticalFiles = _collectionFilter.Filter(archiveContent, FilesFiltersCreator.CreateCriticalFilesFilter(nonCriticalFiles)).ToArray();
         var replacedFiles = _ipFromArchive ? 3 : 0; // FCIP, SCIP, PAEC
         RaiseIncreaseEvent(criticalFiles.Count() + replacedFiles);
         return criticalFiles;
      }

      private IEnumerable<string> GetOldFiles(IEnumerable<string> archiveContent, IEnumerable<string> pecContent)
      {
         var files = _collectionFilter.Filter(pecContent, FilesFiltersCreator.CreateOldFilesFilter(archiveContent)).ToArray();
         RaiseIncreaseEvent(files.Count());
         return files;
      }

      /// <summary>
      /// A controller file is removed when its path contains any listed name as a substring. One
      /// name may remove several files, or none.
      /// </summary>
      private void RemoveFilesFromPec(IEnumerable<string> pecContent, IEnumerable<string> files)
      {
         int removedFiles = 0;
         var filesList = files as IList<string> ?? files.ToList();
         foreach (var fileOnPec in pecContent)
         {
            var pecContentFile = fileOnPec;
            if (filesList.Any(pecContentFile.Contains))
            {
               RaiseUpdateEvent(string.Format("{0} {1}", Core.Properties.Resources.RemoveFile, fileOnPec));
               SelectedObriRo.TargetAccess.RemoveFile(fileOnPec);
               ++removedFiles;
            }
         }

         // Gives back steps announced but not used. For example, 5 names with 3 removals calls
         // RaiseIncreaseEvent(-2). More removals than names leaves the count unchanged.
         if (removedFiles < filesList.Count())
         {
            RaiseIncreaseEvent(removedFiles - filesList.Count());
         }
      }

      private void DownloadFilesToPec(IEnumerable<string> archiveContent, IEnumerable<string> files)
      {
         // Yields each archive entry once for every listed name it contains, so an entry
         // containing two names appears and is downloaded twice. An entry containing none is
         // skipped.
         var selectedFiles = archiveContent.Select(file => new { archiveContentFile = file, filesList = files as IList<string> ?? files.ToList() })
                                           .SelectMany(t => t.filesList, (t, file) => new { t, file })
                                           .Where(t => t.t.archiveContentFile.Contains(t.file))
                                           .Select(t => t.t.archiveContentFile);
         foreach (var fileToBeCopied in selectedFiles)
         {
            DownloadFile(fileToBeCopied);
         }
      }
   }
}
