using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using DRAVEVIO.CT.Win.Common.ApplicationModules;

using RENLEZA.Framework.Plugins.Configuration;

using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Manages load and save of settings for CT modules.
    /// </summary>
    public class ModuleSettingsProvider : TaldazaConfigurationPluginBase<IEnumerable<Module>>
    {
        /// <summary>
        /// The plugin id
        /// </summary>
        public const string TaldazaPluginId = "CT.Win.UI.Common.ModuleSettings";

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public ModuleSettingsProvider()
            : base(new ModuleSettingsSerializer())
        {
            Model = Enumerable.Empty<Module>();
        }

        /// <summary>
        /// Gets the id of the configuration plugin.
        /// </summary>
        /// <remarks>
        /// Used to perform the mapping from configuration files to their associated configuration plugins.
        /// </remarks>
        public override string ConfigurationId
        {
            get { return TaldazaPluginId; }
        }

        /// <summary>
        /// Reads the settings from the memory representation.
        /// </summary>
        /// <param name="infos">The module information.</param>
        public void ReadSettings(IEnumerable<ModuleInfo> infos)
        {
            if (infos == null) { throw new ArgumentNullException("infos"); }

            var modules = infos.ToDictionary(i => i.ModuleId);
            foreach (var module in Model)
            {
                ModuleInfo info;
                if (modules.TryGetValue(module.Id, out info))
                {
                    info.Index = module.Index;

                    if (module.Excluded) { info.Availability = ModuleAvailability.Excluded; }
                    else if (info.Availability == ModuleAvailability.Excluded) { info.Availability = ModuleAvailability.Enabled; }
                }
            }
        }

        /// <summary>
        /// Updates the model provided the new module information.
        /// </summary>
        /// <param name="infos">The module information.</param>
        public void UpdateSettings(IEnumerable<ModuleInfo> infos)
        {
            if (infos == null) { throw new ArgumentNullException("infos"); }

            Model = infos.Select(info => new Module
            {
                Excluded = info.Availability == ModuleAvailability.Excluded,
                Id = info.ModuleId,
                Index = info.Index
            }).ToArray();
            RaiseSettingsChangedEvent(UpdateContext.Update);
        }

        /// <summary>
        /// Creates the default settings for the module.
        /// </summary>
        /// <returns>The default settings.</returns>
        public override IEnumerable<Module> CreateDefaultSettings()
        {
            return Enumerable.Empty<Module>();
        }

        /// <summary>
        /// Gets the default configuration of the configuration plugin.
        /// </summary>
        /// <returns>The default configuration as a <see cref="T:System.Xml.XmlElement"/>.</returns>
        /// <remarks>
        /// If there is no default configuration, the method shall return <see langword="null"/>. In this case
        /// no default configuration is persisted in the application configuration file when saving.
        /// </remarks>
        public override XmlElement GetDefaultConfiguration()
        {
            return TaldazaConfigurationSection.SerializeToXmlElement(new ModuleSettingsProvider());
        }
    }
}
