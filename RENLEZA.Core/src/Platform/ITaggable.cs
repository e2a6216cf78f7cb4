using System.Collections.Generic;

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Interface for items that can be marked with tags.
  /// </summary>
  public interface ITaggable
  {
    /// <summary>
    /// Gets the tags of this item.
    /// </summary>
    IList<string> Tags { get; }

    /// <summary>
    /// Indicates whether the item has the given tag.
    /// </summary>
    /// <param name="tagName"></param>
    /// <returns></returns>
    bool HasTag(string tagName);

    /// <summary>
    /// Indicates whether the item has any of the given tags.
    /// </summary>
    /// <param name="tags"></param>
    /// <returns></returns>
    bool HasAnyTag(ICollection<string> tags);

    /// <summary>
    /// Adds a tag to the item.
    /// </summary>
    /// <param name="tagName"></param>
    /// <returns></returns>
    bool AddTag(string tagName);

    /// <summary>
    /// Removes a tag from the item.
    /// </summary>
    /// <param name="tagName"></param>
    /// <returns></returns>
    bool RemoveTag(string tagName);
  }
}
