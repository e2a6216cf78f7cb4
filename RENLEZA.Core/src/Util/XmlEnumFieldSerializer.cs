using System;
using System.Collections.Generic;
using System.Xml;

namespace RENLEZA.Core.Util
{
  public static class XmlEnumFieldSerializer
  {
    #region Properties

    /// <summary>
    /// The section element used for writing Id-Text pairs of an Enum.
    /// </summary>
    public const string EnumSectionElement = "enums";
    /// <summary>
    /// The enum element.
    /// </summary>
    public const string EnumElement = "enum";
    /// <summary>
    /// The enum key.
    /// </summary>
    public const string EnumKey = "key";
    /// <summary>
    /// The enum value.
    /// </summary>
    public const string EnumValue = "value";

    #endregion Properties

    #region Methods

    /// <summary>
    /// Reads the Id-Text pairs of an Enum from the enum section of the given element.
    /// </summary>
    /// <param name="xmlElement"></param>
    /// <returns></returns>
    internal static IDictionary<int, string> Read(XmlElement xmlElement)
    {
      var enumSectionNode = xmlElement.SelectSingleNode(EnumSectionElement);
      if (enumSectionNode == null)
        return null;


      Dictionary<int, string> dictionary = new Dictionary<int, string>();
      XmlAttribute valueAttribute, keyAttribute;
      int id;
      string text;
      foreach (XmlNode childNode in enumSectionNode.ChildNodes)
      {
        if (childNode.Attributes != null)
        {
          valueAttribute = childNode.Attributes[EnumValue];
          keyAttribute = childNode.Attributes[EnumKey];

          if (valueAttribute != null && keyAttribute != null)
          {
            int.TryParse(keyAttribute.InnerText, out id);
            text = valueAttribute.InnerText;

            dictionary.Add(id, text);
          }
        }
      }


      return dictionary;
    }

    /// <summary>
    /// Writes the Id-Text pairs of an Enum to an xml stream.
    /// </summary>
    /// <param name="dictionary"></param>
    /// <param name="writer"></param>
    internal static void Write(IDictionary<int, string> dictionary, XmlWriter writer)
    {
      // abort if no entries found
      if (dictionary == null || dictionary.Count == 0)
        return;

      // start element section
      writer.WriteStartElement(EnumSectionElement);
      foreach (var key in dictionary.Keys)
      {
        writer.WriteStartElement(EnumElement);
        writer.WriteAttributeString(EnumKey, key.ToString());
        writer.WriteAttributeString(EnumValue, dictionary[key]);
        writer.WriteEndElement();
      }
      // end element section
      writer.WriteEndElement();
    }
    #endregion Methods
  }
}
