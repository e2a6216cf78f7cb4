namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings
{
    using DRAVEVIO.CT.Common.UI.Settings.NewWave;
    using RENLEZA.Framework.Plugins.Configuration;
    using Taldaza.Plugins.Common.Settings.Xml;

    /// <summary>
    /// Keeps the transient recorder display settings (<see cref="TrecSettings"/>) in the settings file.
    /// </summary>
    public class TrecSettingsProvider : TaldazaConfigurationPluginBase<TrecSettings>
    {
        public const string TaldazaPluginId = "CT.Win.UI.TouchPanel.Modules.Trec.Settings";

        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }

        public TrecSettingsProvider()
            : base(new ConfigurationSerializer<TrecSettings>())
        {
            Model = new TrecSettings();
        }

        public override TrecSettings CreateDefaultSettings()
        {
            return new TrecSettings();
        }

        public override System.Xml.XmlElement GetDefaultConfiguration()
        {
            return TaldazaConfigurationSection.SerializeToXmlElement(new TrecSettingsProvider());
        }
    }
}
