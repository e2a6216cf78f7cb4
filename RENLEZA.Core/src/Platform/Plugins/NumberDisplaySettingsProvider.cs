using System.Xml;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;

namespace RENLEZA.Core.Platform.Plugins
{
    /// <summary>
    /// The section of the settings file that holds the number display settings, the model behind NumberDisplayRepository.
    /// </summary>
    public class NumberDisplaySettingsProvider : TaldazaConfigurationPluginBase<NumberDisplaySettingsModel>
    {
        public const string TaldazaPluginId = "CT.Core.NumberDisplaySettings";

        public NumberDisplaySettingsProvider()
        {
            Model = CreateDefaultSettings();
        }

        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }

        public override NumberDisplaySettingsModel CreateDefaultSettings()
        {
            return new NumberDisplaySettingsModel();
        }

        public override XmlElement GetDefaultConfiguration()
        {
            return null;
        }
    }
}
