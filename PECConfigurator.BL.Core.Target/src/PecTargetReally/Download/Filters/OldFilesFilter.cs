/*
 * Accepts a file path only when no archive entry contains it and the wrapped filter does not
 * accept it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
    internal class OldFilesFilter : IFilter
    {
        readonly IEnumerable<string> _archiveContent;
        readonly IFilter _ingoredFilesFilter;

        public OldFilesFilter(IEnumerable<string> archiveContent, IFilter ingoredFilesFilter)
        {
            if (archiveContent == null)
                throw new ArgumentNullException("archiveContent");

            if (ingoredFilesFilter == null)
                throw new ArgumentNullException("ingoredFilesFilter");
 
            _archiveContent = archiveContent;
            _ingoredFilesFilter = ingoredFilesFilter;
        }

        public bool IsValid(string input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
 
            // Matching is by substring, so input "a.txt" counts as present if an entry such as
            // "dir/a.txt" contains it. Any stops at the first hit, and the archive sequence is
            // enumerated again on each call.
            return !_archiveContent.Any(fileInArchive => fileInArchive.Contains(input)) && !_ingoredFilesFilter.IsValid(input);
        }
    }
}
