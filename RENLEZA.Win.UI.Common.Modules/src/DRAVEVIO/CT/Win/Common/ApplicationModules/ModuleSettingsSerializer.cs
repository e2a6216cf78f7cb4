/*
 * Converts module settings to and from XML: ReadXml collects every module element in the document
 * into Module objects, and WriteXml writes each module as one such element inside a single modules
 * root element. Both methods share the same element and attribute names, so output written here
 * can be read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

using RENLEZA.Framework.Plugins.Configuration;

namespace DRAVEVIO.CT.Win.Common.ApplicationModules
{
    public class ModuleSettingsSerializer : IXmlConfigurationSerializer<IEnumerable<global::RENLEZA.Win.UI.Common.Module>>
    {
        public const string ModulesRootElement = @"modules";
        public const string ModuleElement = @"module";
        public const string IdAttribute = @"id";
        public const string ExcludedAttribute = @"excluded";
        public const string IndexAttribute = @"index";

        public IEnumerable<global::RENLEZA.Win.UI.Common.Module> ReadXml(XmlReader reader)
        {
            var document = new XmlDocument();
            // With no resolver, Load does not fetch external resources that the document refers
            // to.
            document.XmlResolver = null;
            document.Load(reader);
            // The XPath matches module elements at any depth, not only direct children of the
            // root.
            var nodes = document.SelectNodes(string.Format("//{0}", ModuleElement));
            return nodes.Cast<XmlNode>()
                .Select(xmlNode => new global::RENLEZA.Win.UI.Common.Module
                {
                    // Each of the three attributes must be present, because a missing one makes
                    // the indexer return null and reading Value then throws.
                    Excluded = Convert.ToBoolean(xmlNode.Attributes[ExcludedAttribute].Value),
                    Id = xmlNode.Attributes[IdAttribute].Value,
                    Index = Convert.ToInt32(xmlNode.Attributes[IndexAttribute].Value)
                })
                .ToArray();
        }

        public void WriteXml(XmlWriter writer, IEnumerable<global::RENLEZA.Win.UI.Common.Module> instance)
        {
            writer.WriteStartElement(ModulesRootElement);
            foreach (var module in instance)
            {
                writer.WriteStartElement(ModuleElement);
                writer.WriteAttributeString(IdAttribute, module.Id);
                // Boolean ToString writes True or False, which Convert.ToBoolean in ReadXml parses
                // back.
                writer.WriteAttributeString(ExcludedAttribute, module.Excluded.ToString());
                writer.WriteAttributeString(IndexAttribute, module.Index.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
