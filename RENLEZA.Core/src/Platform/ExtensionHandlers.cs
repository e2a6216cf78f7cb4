namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Handler that reads an extension node.
  /// </summary>
  /// <param name="extensionNode"></param>
  public delegate void ExtensionReader(System.Xml.XmlNode extensionNode);

  /// <summary>
  /// Handler that writes an extension to the given writer.
  /// </summary>
  /// <param name="writer"></param>
  public delegate void ExtensionWriter(System.Xml.XmlWriter writer);
}
