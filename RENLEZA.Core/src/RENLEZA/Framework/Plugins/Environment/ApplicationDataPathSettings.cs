using System.Configuration;
using RENLEZA.Framework.Plugins.Configuration;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The folder the user chose for the application data (empty: the default folder), and, not stored, the
    /// folder it resolves to and whether the chosen folder is unusable.
    /// </summary>
    public class ApplicationDataPathSettings : XmlSerializableConfigurationElement
    {
        [ConfigurationProperty("application-data-path", DefaultValue = "")]
        public string ApplicationDataPath
        {
            get { return (string)this["application-data-path"]; }
            set { this["application-data-path"] = value; }
        }

        public string ApplicationDataPathResolved { get; set; }

        public bool IsSettingsRootFolderInvalid { get; set; }
    }
}
