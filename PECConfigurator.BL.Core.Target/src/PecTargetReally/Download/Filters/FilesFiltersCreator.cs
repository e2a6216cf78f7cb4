/*
 * Builds the filters used to sort download files. Every filter except the list-based one wraps an
 * ignored-files filter made from the settings' IgnoreFiles. Because each call reads the current
 * setting, a filter reflects the settings at the moment it was created.
 */
using System.Collections.Generic;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   internal static class FilesFiltersCreator
   {
      /// <summary>
      /// Each call makes a new IgnoredFilesFilter, which copies the IgnoreFiles list when
      /// constructed.
      /// </summary>
      private static IFilter CreateIgnoredFilesFilter()
      {
         return new IgnoredFilesFilter(CommonSettings.SettingsManager.IgnoreFiles);
      }

      public static IFilter CreateCriticalFilesFilter(IEnumerable<string> nonCriticalFiles)
      {
         return new CriticalFilesFilter(nonCriticalFiles, CreateIgnoredFilesFilter());
      }

      public static IFilter CreateNonCriticalFilesFilter()
      {
         return new NonCriticalFilesFilter(CreateIgnoredFilesFilter());
      }

      public static IFilter CreateOldFilesFilter(IEnumerable<string> archiveContent)
      {
         return new OldFilesFilter(archiveContent, CreateIgnoredFilesFilter());
      }

      /// <summary>
      /// Does not include the ignored-files filter, so entries that the other filters would drop
      /// can still be selected.
      /// </summary>
      public static IFilter CreateListBasedFilter(IEnumerable<string> listToCompare)
      {
         return new ListBasedFilter(listToCompare);
      }
   }
}
