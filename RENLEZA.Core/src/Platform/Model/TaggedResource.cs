using System;
using System.Collections.Generic;
using System.Linq;

namespace RENLEZA.Core.Platform.Model
{
    /// <summary>
    /// Tag bag implementing <see cref="ITaggable"/>; used as a base class or as a contained helper.
    /// </summary>
    [Serializable]
    public class TaggedResource : ITaggable
    {
        private readonly List<string> _tags = new List<string>();

        public IList<string> Tags
        {
            get { return _tags; }
        }

        public bool HasTag(string tagName)
        {
            return _tags.Contains(tagName);
        }

        public bool HasAnyTag(ICollection<string> tags)
        {
            return tags != null && tags.Any(_tags.Contains);
        }

        public bool AddTag(string tagName)
        {
            if (string.IsNullOrEmpty(tagName) || _tags.Contains(tagName))
            {
                return false;
            }
            _tags.Add(tagName);
            return true;
        }

        public bool RemoveTag(string tagName)
        {
            return _tags.Remove(tagName);
        }
    }
}
