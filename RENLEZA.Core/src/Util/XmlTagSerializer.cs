using RENLEZA.Core.Platform;
using System;
using System.Xml;

namespace RENLEZA.Core.Util
{
  public static class XmlTagSerializer
  {
    #region Properties

    /// <summary>
    /// Element name tags are enclosed in.
    /// </summary>
    public const string TagsSectionElement = "tags";
    /// <summary>
    /// Element name of a single tag.
    /// </summary>
    public const string TagElement = "tag";
    #endregion Properties

    #region Methods

    /// <summary>
    /// Writes the tags of an <see cref="ITaggable"/> to the given <see cref="XmlWriter"/>.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="parentElementName"> The element to which tags of the item are added.</param>
    /// <param name="writer"></param>
    public static void WriteTags(ITaggable item, string parentElementName, XmlWriter writer)
    {
      if (item == null)
        throw new ArgumentNullException("item");


      var tags = item.Tags;
      if (tags == null || tags.Count == 0)
        return;

      // start element section
      writer.WriteStartElement(parentElementName);
      foreach (var tag in tags)
      {
        writer.WriteElementString(TagElement, tag);
      }
      // close element
      writer.WriteEndElement();
    }

    /// <summary>
    /// Reads the tags from <see cref="XmlElement"/> and adds them onto the given <see cref="ITaggable"/>'s tags.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="parentNode"></param>
    public static void ReadTags(ITaggable item, XmlNode parentNode)
    {
      if (item == null)
        throw new ArgumentNullException("item");
      if (parentNode == null)
        throw new ArgumentNullException("parentNode");


      var nodes = parentNode.SelectNodes(TagElement);
      foreach (XmlElement node in nodes)
      {
        item.AddTag(node.InnerText);
      }
    }

    #endregion Methods
  }
}
