/*
 * Exposes EventServiceSettings as a configuration plugin registered under a fixed id. The base
 * class is given an EventServiceSettingsSerializer for XML conversion, and the model starts as a
 * freshly constructed settings object. The default configuration is produced by serializing a new
 * provider, so the defaults written are whatever a new EventServiceSettings holds.
 */
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Provides <see cref="EventServiceSettings"/> as <see cref="IConfigurationPlugin"/>.
    /// </summary>
    public class EventServiceSettingsProvider : TaldazaConfigurationPluginBase<EventServiceSettings>
    {
        #region Constants

        public const string TaldazaPluginId = "CT.Devices.AC800Pec.Net.Services.Events.Settings";
        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }
        #endregion

        public EventServiceSettingsProvider()
            : base(new EventServiceSettingsSerializer())
        {
            Model = new EventServiceSettings();
            Name = Strings.EventServiceSettingsName;
        }
        #region Overrides of TaldazaConfigurationPluginBase<EventServicesSettings>
        
        /// <summary>
        /// Get's the default configuration for AC 800 PEC Event services.
        /// </summary>
        /// <returns>
        /// Event Service settings.
        /// </returns>
        public override System.Xml.XmlElement GetDefaultConfiguration()
        {
            // A new provider is serialized rather than this one, so the result reflects
            // constructor defaults and not any edits made to this instance's Model.
            return TaldazaConfigurationSection.SerializeToXmlElement(
                new EventServiceSettingsProvider());
        }
        #endregion

        #region Overrides of TaldazaConfigurationPluginBase<EventServiceSettings>

        /// <summary>
        /// Returns a new object on each call, so a caller can change it without touching this
        /// provider's Model.
        /// </summary>
        public override EventServiceSettings CreateDefaultSettings()
        {
            return new EventServiceSettings();
        }

        #endregion
    }
}
