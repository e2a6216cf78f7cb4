using System;
using System.Collections.Generic;
using System.Linq;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   /// <summary>Files that are neither non-critical nor ignored.</summary>
   class CriticalFilesFilter : IFilter
   {
      private readonly IEnumerable<string> _nonCriticalFiles;
      private readonly IFilter _ingoredFilesFilter;

      public CriticalFilesFilter(IEnumerable<string> nonCriticalFiles, IFilter ingoredFilesFilter)
      {
         if (nonCriticalFiles == null)
         {
            throw new ArgumentNullException("nonCriticalFiles");
         }
         if (ingoredFilesFilter == null)
         {
            throw new ArgumentNullException("ingoredFilesFilter");
         }

         _nonCriticalFiles = nonCriticalFiles.ToList();
         _ingoredFilesFilter = ingoredFilesFilter;
      }

      public bool IsValid(string input)
      {
         if (input == null)
         {
            throw new ArgumentNullException("input");
         }

         return !_nonCriticalFiles.Any(input.Contains) && !_ingoredFilesFilter.IsValid(input);
      }
   }
}
