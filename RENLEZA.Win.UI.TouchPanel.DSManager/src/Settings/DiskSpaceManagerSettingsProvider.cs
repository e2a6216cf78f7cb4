/*
 * Holds the disk space manager's settings model and serializes it as a configuration under a fixed
 * id.
 */
using Taldaza.Plugins.Common.Settings.Xml;
using System.Xml;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Framework.Plugins.Configuration;


namespace RENLEZA.Win.UI.TouchPanel.DSManager.Settings
{
    public class DiskSpaceManagerSettingsProvider : TaldazaConfigurationPluginBase<DiskSpaceManagerSettings>
    {
        public const string TaldazaPluginId = "CT.Win.UI.TouchPanel.DSManager.DSMSettings";

        public DiskSpaceManagerSettingsProvider() : base(new ConfigurationSerializer<DiskSpaceManagerSettings>())
        {
            // Starts with a new, unconfigured model.
            Model = new DiskSpaceManagerSettings();
        }

        public override string ConfigurationId => TaldazaPluginId;

        public override XmlElement GetDefaultConfiguration()
        {
            // The default configuration is a new provider's fresh model serialized to XML, so it
            // does not depend on this instance's current values.
            return TaldazaConfigurationSection.SerializeToXmlElement(new DiskSpaceManagerSettingsProvider());
        }

        public override DiskSpaceManagerSettings CreateDefaultSettings()
        {
            return new DiskSpaceManagerSettings();
        }
    }
}
