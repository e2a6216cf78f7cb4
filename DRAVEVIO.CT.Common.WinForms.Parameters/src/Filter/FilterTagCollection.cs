/*
 * Holds filter tags keyed by their tag name through GetKeyForItem. The sequence constructor adds
 * every given tag as not included. IsFilterActive is true once any tag is included, and the two
 * list methods return either the included names or all names, in stored order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    public class FilterTagCollection : KeyedCollection<string, FilterTag>
    {
        public FilterTagCollection()
        {

        }

        public FilterTagCollection(IEnumerable<string> deviceTags)
        {
            if (deviceTags == null) throw new ArgumentNullException("deviceTags");
            foreach (string tag in deviceTags)
            {
                Items.Add(new FilterTag(tag, false));
            }
        }

        protected override string GetKeyForItem(FilterTag item)
        {
            return item.TagName;
        }

        public bool IsFilterActive
        {
            get
            {
                return Items.Any(tag => tag.IsIncluded);
            }
        }

        public List<string> GetFilterTags()
        {
            return Items.Where(t => t.IsIncluded).Select(g => g.TagName).ToList();

        }

        public List<string> GetTagValues()
        {
            return Items.Select(tag => tag.TagName).ToList();
        }
    }
}
