/*
 * Exposes EventServiceSoapSettings as a configuration plugin under its own fixed id, using
 * EventServiceSoapSettingsSerializer for XML. Its default configuration is made by serializing a
 * new provider, whose model is a settings object with empty override, mapping and filter
 * collections.
 */
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Provides <see cref="EventServiceSoapSettings"/> as <see cref="IConfigurationPlugin"/>.
    /// </summary>
    public class EventServiceSoapSettingsProvider : TaldazaConfigurationPluginBase<EventServiceSoapSettings>
    {
        #region Constants

        public const string TaldazaPluginId = "CT.Devices.AC800Pec.Net.Services.SoapEvents.Settings";
        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }
        #endregion

        public EventServiceSoapSettingsProvider()
            : base(new EventServiceSoapSettingsSerializer())
        {
            Model = new EventServiceSoapSettings();
            Name = Strings.EventServiceSoapSettingsName;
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
            // A new provider is serialized, so the output comes from an empty
            // EventServiceSoapSettings and not from this instance's Model.
            return TaldazaConfigurationSection.SerializeToXmlElement(
                new EventServiceSoapSettingsProvider());
        }
        #endregion

        #region Overrides of TaldazaConfigurationPluginBase<EventServiceSoapSettings>

        /// <summary>
        /// Gives a settings object whose three collections exist but are empty; the five-type
        /// default filter list is added only by EventServiceSoapSettingsSerializer.ReadXml, and
        /// only when the filters element is absent.
        /// </summary>
        public override EventServiceSoapSettings CreateDefaultSettings()
        {
            return new EventServiceSoapSettings();
        }

        #endregion
    }
}
