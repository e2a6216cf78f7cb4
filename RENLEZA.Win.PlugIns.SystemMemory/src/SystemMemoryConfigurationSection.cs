/*
 * Links SystemMemorySettings to the plugin configuration base under a fixed configuration ID. It
 * supplies default values and normalizes boolean text before the base class reads the XML. The
 * private constructor wraps a given model, so GetDefaultConfiguration can serialize a fresh
 * default instance without changing this instance's Model.
 */
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using Taldaza.Plugins.Common.Settings.Xml;
using System.Xml;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    using System;

    /// <summary>
    /// Represents the System Memory configuration section in the CT application settings file.
    /// </summary>
    public sealed class SystemMemoryConfigurationSection : TaldazaConfigurationPluginBase<SystemMemorySettings>
    {
        public override string ConfigurationId
        {
            get { return "CT.Framework.Plugins.Environment.SystemMemorySettings"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemMemoryConfigurationSection"/> class.
        /// </summary>
        public SystemMemoryConfigurationSection()
        {
            Model = CreateDefaultSettings();
        }

        private SystemMemoryConfigurationSection(SystemMemorySettings settings)
        {
            Model = settings;
        }

        public override XmlElement GetDefaultConfiguration()
        {
            return SerializeToXmlElement(new SystemMemoryConfigurationSection(CreateDefaultSettings()));
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            // XmlSerializer reads booleans only in lowercase "true"/"false", so capitalized
            // element values are lowercased before parsing.
            data.InnerXml = data.InnerXml.Replace(">False<", ">false<").Replace(">True<", ">true<");
            base.ReadFromXml(data, updateContext);
        }

        public override SystemMemorySettings CreateDefaultSettings()
        {
            // 60 and 5 fall inside the 1–1440 range the setters enforce; SystemMemoryEnabled stays
            // false.
            return new SystemMemorySettings
            {
                SystemMemoryCycleTime = 60,
                SystemMemoryTrendingCycleTime = 5,
                SystemMemoryDataPath = @"C:\SystemMemoryData\",
            };
        }
    }
}
