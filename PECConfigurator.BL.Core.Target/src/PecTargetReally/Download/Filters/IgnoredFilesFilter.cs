/*
 * Decides which files a download must ignore. It returns true for license files matched by a path
 * pattern and for paths containing any configured ignored name. True means "ignored", so filters
 * that use it negate the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   class IgnoredFilesFilter : IFilter
   {
      private readonly IEnumerable<string> _ignoredFiles;

      public IgnoredFilesFilter(IEnumerable<string> ignoredFiles)
      {
         // Copies the list at construction; later changes to the source list do not affect this
         // filter. A null list throws ArgumentNullException from ToList.
         _ignoredFiles = ignoredFiles.ToList();
      }

      public bool IsValid(string input)
      {
         if (string.IsNullOrEmpty(input))
         {
            // An empty string is rejected the same way as null.
            throw new ArgumentNullException("input");
         }

         return IsLicenseFile(input) || _ignoredFiles.Any(input.Contains);
      }

      private static bool IsLicenseFile(string file)
      {
         if (file == null)
         {
            throw new ArgumentNullException("file");
         }

         // Anchored at the start of a backslash-separated relative path, ignoring case. For
         // example, "Flash\sys\config\licensing\cmact_licenses\a.WBB" matches. The end is not
         // anchored, so a name such as "a.wbbak" matches too.
         return Regex.IsMatch(file, @"^flash\\sys\\config\\licensing\\cmact_licenses\\.*\.wbb", RegexOptions.IgnoreCase);
      }
   }
}
