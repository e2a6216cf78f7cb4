/*
 * Plugs SlowTrendSettings into the Taldaza configuration plugin system under a fixed configuration
 * ID, reading and writing it through a ConfigurationSerializer. Defaults come from a new
 * SlowTrendSettings, whose ConfigurationProperty attributes supply each default value.
 */
namespace RENLEZA.Devices.Services.SlowTrending
{
    using RENLEZA.Devices.Services.SlowTrending;
    using global::DRAVEVIO.CT.Common.UI.Settings.NewWave;
    using global::RENLEZA.Framework.Plugins.Configuration;
    using global::Taldaza.Plugins.Common.Settings.Xml;

    public class SlowTrendSettingsProvider : TaldazaConfigurationPluginBase<SlowTrendSettings>
    {
		public const string TaldazaPluginId = "CT.Win.UI.TouchPanel.Modules.SlowTrending.Settings";

		public override string ConfigurationId
		{
			get { return TaldazaPluginId; }
		}

		#region Constructors

		public SlowTrendSettingsProvider()
            : base(new ConfigurationSerializer<SlowTrendSettings>())
		{
			Model = new SlowTrendSettings();
		}

		#endregion

		public override SlowTrendSettings CreateDefaultSettings()
		{
			return new SlowTrendSettings();
		}

		public override System.Xml.XmlElement GetDefaultConfiguration()
		{
			// Serializes a newly built provider, so its fresh Model becomes the default XML.
			return TaldazaConfigurationSection.SerializeToXmlElement(new SlowTrendSettingsProvider());
		}
	}
}
