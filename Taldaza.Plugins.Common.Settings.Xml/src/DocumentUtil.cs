/*
 * Builds and edits the XML document that holds every configuration as one taldaza-configuration
 * element, keyed by its id attribute, under a configurations element. Writing a configuration
 * replaces its element and then lets the configuration serialize its own content into it through
 * an XmlNodeWriter. Reading finds the element by id and hands it to the configuration. CreateCopy
 * chains both steps over a fresh template document, so a configuration is cloned through its XML
 * form.
 */
namespace Taldaza.Plugins.Common.Settings.Xml {
    #region using statements

    using System;
    using System.Xml;
    using Taldaza.Plugins.Common.Settings.Xml.Files;

    #endregion

    /// <summary>
    /// Helper class to easily manipulate xml configuration document
    /// </summary>
    public static class DocumentUtil {
        #region constants

        public const string ConfigurationRoot = "configurations";
        public const string ConfigurationElementName = "taldaza-configuration";
        public const string ConfigurationIdAttribute = "id";
        public const string ConfigurationNameAttribute = "name";

        #endregion

        #region static fields 

        private static string configurationQuery = "//configurations/taldaza-configuration[@id='{0}']";
        private static readonly XmlWriterSettings xmlWriterSettings;

        #endregion

        #region constructor(s)

        static DocumentUtil ()
        {
            xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.CloseOutput = true;
            xmlWriterSettings.OmitXmlDeclaration = true;
        }


        #endregion

        /// <summary>
        /// Each call parses the resource template again, so every caller gets its own independent
        /// document.
        /// </summary>
        public static XmlDocument CreateDefaultDocument ()
        {
            XmlDocument document = new XmlDocument();

            document.LoadXml(Resources.ConfigurationTemplate);

            return document;
        }

        /// <summary>
        /// Also writes the template to filePath, overwriting any file already there, before
        /// returning the in-memory copy.
        /// </summary>
        public static XmlDocument CreateDefaultDocument(string filePath)
        {
            var doc = CreateDefaultDocument();
            doc.Save(filePath);
            return doc;
        }

        /// <summary>
        /// Only a direct child of the document element counts; when none exists, one is created and
        /// appended, so callers always have a parent to append configuration elements to.
        /// </summary>
        public static XmlElement GetConfigurationRoot (XmlDocument doc)
        {
            var configurationRoot = (XmlElement)doc.DocumentElement.SelectSingleNode(ConfigurationRoot);
            
            if (configurationRoot == null)
            {
                configurationRoot = doc.CreateElement(ConfigurationRoot);

                doc.DocumentElement.AppendChild(configurationRoot);
            }

            return configurationRoot;
        }

        public static XmlElement GetElement (ITaldazaConfiguration configuration, XmlDocument doc)
        {
            return GetElement(configuration.ConfigurationId, doc);
        }

        /// <summary>
        /// Returns null when no element has the id; when several match, the first in document order
        /// wins.
        /// </summary>
        public static XmlElement GetElement (string configurationId, XmlDocument doc)
        {
            var query = string.Format(configurationQuery, configurationId);

            return (XmlElement) doc.SelectSingleNode(query);
        }

        /// <summary>
        /// With replace false an existing element comes back untouched, so its name attribute is
        /// not refreshed. With replace true the old element is dropped and a new empty one is
        /// appended last under the configurations root, which moves it to the end.
        /// </summary>
        public static XmlElement CreateElement (ITaldazaConfiguration configuration, XmlDocument doc, bool replace)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            XmlElement element = GetElement(configuration.ConfigurationId, doc);
            if (element != null)
            {
                if (!replace)
                {
                    return element;
                }
                // Removed from its own parent, because the query can match an element outside the
                // configurations root.
                element.ParentNode.RemoveChild(element);
            }

            var confRoot = GetConfigurationRoot(doc);
            element = doc.CreateElement(ConfigurationElementName);
            confRoot.AppendChild(element);
            // Only the id and name attributes are set here; the body is written by the caller.
            element.SetAttribute(ConfigurationIdAttribute, configuration.ConfigurationId);
            element.SetAttribute(ConfigurationNameAttribute, configuration.Name);

            return element;
        }

        /// <summary>
        /// Returns true if an element was found and removed; only the first match is removed.
        /// </summary>
        public static bool RemoveElement (string configurationId, XmlDocument doc)
        {
            var element = GetElement(configurationId, doc);

            if (element != null)
            {
                element.ParentNode.RemoveChild(element);
            }

            return element != null;
        }

        public static XmlElement UpdateElement (ITaldazaConfiguration configuration, XmlDocument doc)
        {
            // Replacing first means content from an earlier save cannot mix with the new
            // serialized output.
            var element = CreateElement(configuration, doc, true);

            var writer = new XmlNodeWriter(element, false);
            configuration.SerializeToXml(writer);

            return element;
        }

        /// <summary>
        /// Returns false and leaves the configuration untouched when the document has no element
        /// for its id; callers use this to decide whether to reset it.
        /// </summary>
        public static bool ReadConfiguration(ITaldazaConfiguration configuration, XmlDocument data, UpdateContext context)
        {
            var element = GetElement(configuration, data);
            if (element == null)
            {
                return false;
            }

            configuration.ReadFromXml(element, context);

            return true;
        }

        /// <summary>
        /// Needs a public parameterless constructor on T. The copy reads with InitalLoad, which for
        /// TaldazaConfigurationSection types means no change event is raised while it is filled.
        /// </summary>
        public static T CreateCopy<T>(T configuration)
            where T : ITaldazaConfiguration, new()
        {
            var doc = DocumentUtil.CreateDefaultDocument();
            var element = DocumentUtil.UpdateElement(configuration, doc);
            var result = new T();
            result.ReadFromXml(element, UpdateContext.InitalLoad);

            return result;
        }
    }
}
