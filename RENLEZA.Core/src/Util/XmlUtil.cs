using System.Xml;
using System;
using System.Xml.Serialization;
using System.IO;

namespace RENLEZA.Core.Util
{
  public static class XmlUtil
  {
    /// <summary>
    /// Gets the value of an Xml node depending on the node type.
    /// </summary>
    /// <param name="currentNode"></param>
    /// <param name="xPath"></param>
    /// <returns></returns>
    public static String GetNodeValue(XmlNode currentNode, String xPath)
    {
      XmlNode node = currentNode.SelectSingleNode(xPath);

      if (node == null)
        return String.Empty;

      switch (node.NodeType)
      {
        case (XmlNodeType.Element):
          // do not call ReadEndElement() otherwise Reader will loose its position!
          return node.InnerText;

        case (XmlNodeType.Attribute):
          return node.Value;

        default:
          return String.Empty;

      }
    }

    /// <summary>
    /// Reads sub-xml from an XmlTextReader object to an XmlDocument.
    /// </summary>
    /// <param name="reader">an xmlReader containing the whole xml-file</param>
    /// <returns></returns>
    public static XmlDocument ReadSubNode(XmlReader reader)
    {
      XmlDocument subNode = new XmlDocument();
      var subReader = reader.ReadSubtree();
      subNode.Load(subReader);
      subReader.Close();

      return subNode;
    }

    /// <summary>
    /// Creates a copy of a serializable object <paramref name="item"/> with the help of an <see cref="XmlSerializer"/>.
    /// </summary>
    /// <typeparam name="T">type of the object to clone</typeparam>
    /// <param name="item">instance of the object to clone</param>
    /// <param name="serializer">the serializer to use for deep cloning</param>
    /// <returns>a deep clone of <paramref name="item"/></returns>
    public static T CreateClone<T>(T item, XmlSerializer serializer)
    {
      // serialize item to a string
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, item);

      // deserialize the string
      StringReader reader = new StringReader(writer.ToString());
      return (T)serializer.Deserialize(reader);
    }

    /// <summary>
    /// Creates a copy of a serializable object <paramref name="item"/>.
    /// </summary>
    /// <typeparam name="T">type of the object to clone</typeparam>
    /// <param name="item">instance of the object to clone</param>
    /// <returns>a deep clone of <paramref name="item"/></returns>
    public static T CreateClone<T>(T item) where T : IXmlSerializable
    {
      var serializer = new XmlSerializer(typeof(T));
      return CreateClone(item, serializer);
    }

    /// <summary>
    /// Serializes a serializable object to its Xml representation.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string SerializeToXml(object obj)
    {
      var serializer = new XmlSerializer(obj.GetType());
      return SerializeToXml(obj, serializer);
    }

    /// <summary>
    /// Serializes a serializable object to its Xml representation with a custom serializer.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="serializer"></param>
    /// <returns></returns>
    public static string SerializeToXml(object obj, XmlSerializer serializer)
    {
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, obj);
      return writer.ToString();
    }

    /// <summary>
    /// Deserializes from a string to an object of a given type.
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static object DeserializeXml(string xml, Type type)
    {
      StringReader stringReader = new StringReader(xml);
      var serializer = new XmlSerializer(type);
      return serializer.Deserialize(stringReader);
    }

    public static T DeserializeXml<T>(string xml)
    {
      StringReader stringReader = new StringReader(xml);
      Type type = typeof(T);
      var serializer = new XmlSerializer(type);
      return (T)serializer.Deserialize(stringReader);
    }

    /// <summary>
    /// Removes the Xml declaration from an xml string.
    /// </summary>
    /// <param name="xml">string containing valid xml data</param>
    /// <returns>the given xml data without the xml declaration</returns>
    public static string RemoveXmlDeclaration(string xml)
    {
      if (xml == null)
        throw new ArgumentNullException("xml");

      if (String.IsNullOrWhiteSpace(xml))
        return xml;


      var xmlDoc = new XmlDocument();
      xmlDoc.XmlResolver = null;
      xmlDoc.LoadXml(xml);
      foreach (XmlNode node in xmlDoc.ChildNodes)
      {
        if (node.NodeType == XmlNodeType.XmlDeclaration)
          xmlDoc.RemoveChild(node);
      }
      return xmlDoc.OuterXml;
    }
  }
}
