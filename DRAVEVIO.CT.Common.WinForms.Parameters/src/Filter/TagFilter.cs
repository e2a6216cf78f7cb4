/*
 * Filters taggable items by a set of tags: an item passes when it carries any of them, and every
 * item passes while Tags is null or empty. The generic and non-generic classes apply the same
 * rule.
 */
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    public class TagFilter<T> : IFilter<T> where T : ITaggable 
    {
        public ICollection<string> Tags { get; set; }

        public bool IsItemValid(T item)
        {
            return Tags == null || Tags.Count == 0 || item.HasAnyTag(Tags);
        }
    }

    public class TagFilter : IFilter<ITaggable> 
    {
        public ICollection<string> Tags { get; set; }

        public bool IsItemValid(ITaggable item)
        {
            return Tags == null || Tags.Count == 0 || item.HasAnyTag(Tags);
        }
    }
}
