/*
 * Settings section that stores a BitAnalysisSetting model under a fixed configuration id. Both the
 * constructor and the default configuration start from an empty setting. GetDefaultConfiguration
 * serializes a fresh section rather than this one, so current edits never appear in the defaults.
 */
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using Taldaza.Plugins.Common.Settings.Xml;
using RENLEZA.Win.UI.Modules.Trending.Properties;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis.Settings
{
	public sealed class BitAnalysisSettingsSection : TaldazaConfigurationPluginBase<BitAnalysisSetting>
	{
		public BitAnalysisSettingsSection()
		{
			Model = CreateDefaultSettings();
		}

		public override System.Xml.XmlElement GetDefaultConfiguration()
		{
			return SerializeToXmlElement(new BitAnalysisSettingsSection { Model = CreateDefaultSettings() });
		}

		public override string ConfigurationId
		{
			get { return "CT.Win.UI.Modules.Trending.BitAnalysis.Settings.BitAnalysisSetting"; }
		}

		public override BitAnalysisSetting CreateDefaultSettings()
		{
			return new BitAnalysisSetting();
		}
	}
}
