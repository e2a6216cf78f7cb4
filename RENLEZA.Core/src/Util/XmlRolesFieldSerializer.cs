using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RENLEZA.Core.Util
{
  public static class XmlRolesFieldSerializer
  {
    #region Properties

    /// <summary>
    /// Element name roles are enclosed in.
    /// </summary>
    public const string RoleSectionElement = "roles";
    /// <summary>
    /// Element name of a single role.
    /// </summary>
    public const string RoleElement = "role";

    /// <summary>
    /// Serializer purposed for serializing to strings only.
    /// </summary>
    private static readonly XmlSerializer SSerializer = new XmlSerializer(typeof(string));

    #endregion Properties

    #region Methods
    /// <summary>
    /// Enumerates the roles of the element and returns them in a collection.
    /// </summary>
    /// <param name="xmlElement"></param>
    /// <returns></returns>
    internal static ICollection<string> Read(XmlElement xmlElement)
    {
      List<string> roles = new List<string>();

      var rolesNode = xmlElement.SelectSingleNode(RoleSectionElement);
      if (rolesNode == null)
        return roles;

      foreach (XmlNode node in rolesNode.ChildNodes)
      {
        roles.Add(node.InnerText);
      }
      return roles;
    }

    /// <summary>
    /// Writes a list of strings for arbitrary roles or tags for example to an xml stream.
    /// </summary>
    /// <param name="roles">list of strings to be written to a Xml document</param>
    /// <param name="writer">a XmlWriter initialized with a MemoryStream</param>
    internal static void Write(ICollection<string> roles, XmlWriter writer)
    {
      // abort if no roles found
      if (roles == null || roles.Count == 0)
        return;

      // start element section
      writer.WriteStartElement(RoleSectionElement);
      foreach (var role in roles)
      {
        writer.WriteElementString(RoleElement, role);
      }
      // end element section
      writer.WriteEndElement();
    }

    #endregion Methods
  }
}
