/*
 * Defines a configuration plugin, keyed by an identifier given at construction, whose settings
 * model is an XML-serialized array of file paths.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using Taldaza.Plugins.Common.Settings.Xml;

using JetBrains.Annotations;

namespace RENLEZA.Win.UI.Common
{
    public class TaldazaHistoryConfiguration : TaldazaConfigurationPluginBase<FileHistoryModel>
    {
        [NotNull]
        private readonly string _configurationIdentifier;

        public override string ConfigurationId
        {
            get { return _configurationIdentifier; }
        }

        public TaldazaHistoryConfiguration([NotNull] string configurationIdentifier)
        {
            if (configurationIdentifier == null)
            {
                throw new ArgumentNullException("configurationIdentifier");
            }

            _configurationIdentifier = configurationIdentifier;
            // FilePaths starts as null; ReadConfiguration in the provider treats null as an empty
            // list.
            Model = new FileHistoryModel();
        }

        public override XmlElement GetDefaultConfiguration()
        {
            // The default XML is built from a fresh instance with the same identifier, so it holds
            // no paths.
            return SerializeToXmlElement(new TaldazaHistoryConfiguration(_configurationIdentifier));
        }

        public override FileHistoryModel CreateDefaultSettings()
        {
            return new FileHistoryModel();
        }
    }

    [XmlRoot("file-history", Namespace = "", IsNullable = false)]
    public class FileHistoryModel
    {
        /// <summary>
        /// This gives a file-paths element with one path child per entry; with IsNullable false, a
        /// null array writes no element, and reading that back leaves FilePaths null.
        /// </summary>
        [XmlArray("file-paths", IsNullable = false)]
        [XmlArrayItem("path", IsNullable = false)]
        public string[] FilePaths { get; set; }
    }
}
