/*
 * Defines a configuration section with one integer setting, the default number of decimal places,
 * stored under the "default-decimalplaces" key and found by the fixed plugin id that
 * ConfigurationId returns.
 */
using System.Configuration;
using System.Xml;

using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings
{
    internal class ParametersSettings : TaldazaConfigurationSection
    {
        public override string ConfigurationId
        {
            get
            {
                return TaldazaPluginId;
            }
        }

        public const string TaldazaPluginId = "CT.Win.UI.TouchPanel.Modules.Parameters.Settings";
        private const string DefaultDecimalPlacesText = "default-decimalplaces";

        /// <summary>
        /// Values outside 0 to 20 fail validation, and an unset property reads as 6.
        /// </summary>
        [IntegerValidator(MinValue = 0, MaxValue = 20)]
        [ConfigurationProperty(DefaultDecimalPlacesText, DefaultValue = 6)]
        public int DefaultDecimalPlaces
        {
            get { return (int) this[DefaultDecimalPlacesText]; }
            set { this[DefaultDecimalPlacesText] = value; }
        }

        public override XmlElement GetDefaultConfiguration()
        {
            // The default XML is a fresh instance serialized, so it carries the attribute
            // defaults, such as 6 decimal places.
            return SerializeToXmlElement(new ParametersSettings());
        }
    }
}
