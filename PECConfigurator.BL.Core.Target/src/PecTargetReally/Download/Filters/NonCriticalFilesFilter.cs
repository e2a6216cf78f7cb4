/*
 * Marks as non-critical the paths containing flash\project or flash\data (case-sensitive
 * substring) that the ignored-files filter does not ignore.
 */
using System;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   class NonCriticalFilesFilter : IFilter
   {
      private const string FlashProject = "flash\\project";
      private const string FlashData = "flash\\data";
      private readonly IFilter _ingoredFilesFilter;

      public NonCriticalFilesFilter(IFilter ingoredFilesFilter)
      {
         if (ingoredFilesFilter == null)
         {
            throw new ArgumentNullException("ingoredFilesFilter");
         }

         _ingoredFilesFilter = ingoredFilesFilter;
      }

      public bool IsValid(string input)
      {
         if (input == null)
         {
            throw new ArgumentNullException("input");
         }

         // For example, "flash\data\pool.dat" is kept unless ignored, while "flash\sys\a.ini" is
         // rejected. Because the match is a substring, "flash\database\x" is kept as well.
         return (input.Contains(FlashProject) || input.Contains(FlashData)) && !_ingoredFilesFilter.IsValid(input);
      }
   }
}
