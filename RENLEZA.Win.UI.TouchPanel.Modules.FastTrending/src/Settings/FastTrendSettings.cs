/*
 * Stores four integer chart settings as named XML attributes in the configuration element's
 * property bag, each with a default and a validated range. FastTrendSettingsProvider publishes
 * these settings under a fixed plugin id. Its constructor seeds Model with default settings, and
 * GetDefaultConfiguration relies on that.
 */
using System.Configuration;
using System.Xml;
using RENLEZA.Framework.Plugins.Configuration;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings
{
    public class FastTrendSettingsProvider : DRAVEVIO.CT.Common.UI.Settings.NewWave.TaldazaConfigurationPluginBase<FastTrendSettings>
    {
        public const string TaldazaPluginId = "CT.Win.UI.TouchPanel.Modules.FastTrending.Settings";
        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }

        public FastTrendSettingsProvider()
            : base(new ConfigurationSerializer<FastTrendSettings>())
        {
            this.Model = new FastTrendSettings();
        }

        public override XmlElement GetDefaultConfiguration()
        {
            // Serializing a newly built provider works because its constructor set Model to fresh
            // settings, so the XML carries the attribute defaults declared below.
            return TaldazaConfigurationSection.SerializeToXmlElement(new FastTrendSettingsProvider());
        }

        public override FastTrendSettings CreateDefaultSettings()
        {
            return new FastTrendSettings();
        }
    }

    public class FastTrendSettings : XmlSerializableConfigurationElement
    {
        /// <summary>
        /// The validator rejects values outside 100–10000 when a value is set or loaded. An unset
        /// attribute reads back as 1500.
        /// </summary>
        [ConfigurationProperty("update-interval", DefaultValue = 1500, IsRequired = false)]
        [IntegerValidator(MinValue = 100, MaxValue = 10000)]
        public int ChartUpdateInterval
        {
            get { return (int)this["update-interval"]; }
            set { this["update-interval"] = value; }
        }

        [ConfigurationProperty("default-samples", DefaultValue = 50, IsRequired = false)]
        [IntegerValidator(MinValue = 20, MaxValue = 1000)]
        public int DefaultDisplayedSamples
        {
            get { return (int)this["default-samples"]; }
            set { this["default-samples"] = value; }
        }

        /// <summary>
        /// Each range is checked on its own: min 100 with default 50 passes both validators, so
        /// nothing here keeps min ≤ default ≤ max.
        /// </summary>
        [ConfigurationProperty("min-samples", DefaultValue = 20, IsRequired = false)]
        [IntegerValidator(MinValue = 20, MaxValue = 100)]
        public int MinDisplayedSamples
        {
            get { return (int)this["min-samples"]; }
            set { this["min-samples"] = value; }
        }

        [ConfigurationProperty("max-samples", DefaultValue = 5000, IsRequired = false)]
        [IntegerValidator(MinValue = 500, MaxValue = 100000)]
        public int MaxDisplayedSamples
        {
            get { return (int)this["max-samples"]; }
            set { this["max-samples"] = value; }
        }
    }
}
