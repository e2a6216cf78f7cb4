/*
 * Declares the section in the executable's configuration file that names the Taldaza settings XML
 * file. The path is stored under the taldaza-config-file attribute and read or written through
 * TaldazaConfigurationFile, with a relative default under a Control Terminal folder.
 */
namespace Taldaza.Plugins.Common.Settings.Xml {

    #region using statements

    using System.Configuration;

    #endregion

    public class ConfigurationManagerSection : ConfigurationSection
    {
        /// <summary>
        /// Name passed to Configuration.GetSection when the section is looked up.
        /// </summary>
        public const string SectionName = "taldaza-configuration";

        [ConfigurationProperty("taldaza-config-file", IsRequired = true, DefaultValue = @"Control Terminal\taldaza-configuration.xml")]
        public string TaldazaConfigurationFile
        {
            get
            {
                return ((string)(this["taldaza-config-file"]));
            }
            set
            {
                this["taldaza-config-file"] = value;
            }
        }

        public ConfigurationManagerSection ()
        {
        }

        public ConfigurationManagerSection (string configurationFile)
        {
            this.TaldazaConfigurationFile = configurationFile;
        }
    }

}
