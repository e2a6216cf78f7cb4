/*
 * Downloads only the archive entries whose path contains a name from the settings' Simulink file
 * list, each through the base class's DownloadFile. It runs the standard download checker with the
 * non-secure flag, plus a Simulink checker comparing the target and source connections. No
 * preparation step is overridden, so the flash is not prepared first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers;
using PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters;
using PECConfigurator.BL.Core.Target.Services;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
   internal class DownloadSimulinkOperation : DonwloadOperationBase
   {
      /// <summary>
      /// Passed only to DownloadChecker.
      /// </summary>
      private readonly bool _nonSecure;
      private readonly ICollectionFilter _collectionFilter;

      protected override string Name
      {
         get { return Core.Properties.Resources.DownloadSimulinkApplication; }
      }

      public DownloadSimulinkOperation(IZipPecTarget source, IFtpPecTargetInternal target, bool nonSecure, bool stopApplication, IDownloadService downloadService, IPecTargetFactory pecTargetFactory, ICollectionFilter collectionFilter)
         : base(source, target, stopApplication, downloadService, pecTargetFactory)
      {
         if (collectionFilter == null)
         {
            throw new ArgumentNullException("collectionFilter");
         }

         _nonSecure = nonSecure;
         _collectionFilter = collectionFilter;
      }

      protected override IEnumerable<IChecker> CreateCheckers()
      {
         return new List<IChecker>
                {
                   new DownloadChecker(DownloadService, Source, _nonSecure, Logger)
                   , new SimulinkDownloadChecker(Target.TargetAccess, Source.TargetAccess, Logger)
                };
      }

      protected override void Download(string[] pecContent, string[] archiveContent)
      {
         IEnumerable<string> files = GetAllSupportedFilesFromArchive(archiveContent).ToList();
         // An empty selection is only logged. The base sequence still runs its remaining steps and
         // returns no errors.
         if (!files.Any())
         {
            Logger.Log("Nothing to download from the given archive.");
         }

         foreach (string file in files)
         {
            DownloadFile(file);
         }
      }

      private IEnumerable<string> GetAllSupportedFilesFromArchive(IEnumerable<string> archiveContent)
      {
         // Substring, case-sensitive selection. For example, a list entry "model.out" selects
         // "flash\project\model.out". The ignored-files filter is not applied here.
         return _collectionFilter.Filter(archiveContent, FilesFiltersCreator.CreateListBasedFilter(CommonSettings.SettingsManager.SimulinkFiles)).ToList();
      }
   }
}
