using System.Xml;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>
    ///     This class provides access to the configuration section containing licensing settings.
    /// </summary>
    public class
        LicensingSettingsProvider
        : TaldazaConfigurationPluginBase<LicensingSettingsModel>
    {
        public LicensingSettingsProvider()
        {
            Model = new LicensingSettingsModel();
        }

        /// <summary>
        ///     The id of the Section must be unique.
        /// </summary>
        public override string ConfigurationId
        {
            get { return "LicensingServerConnectionSettings"; }
        }

        public override XmlElement GetDefaultConfiguration()
        {
            return
                TaldazaConfigurationSection.SerializeToXmlElement(
                    new LicensingSettingsProvider());
        }

        public override LicensingSettingsModel CreateDefaultSettings()
        {
            return new LicensingSettingsModel();
        }
    }
}
