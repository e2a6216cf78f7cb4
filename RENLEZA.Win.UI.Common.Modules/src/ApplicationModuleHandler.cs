using System;
using System.Collections.Generic;
using System.Linq;

using RENLEZA.Framework.Plugins.Licensing;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Handles existing modules and manages their availability and order.
    /// </summary>
    public class ApplicationModuleHandler
    {
        /// <summary>
        /// Gets the application modules.
        /// </summary>
        public ModuleInfoCollection AppModules { get { return _appModules; } }

        private readonly ModuleInfoCollection _appModules = new ModuleInfoCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationModuleHandler"/> class.
        /// </summary>
        /// <param name="moduleSettingsProvider">The module settings manager used to persist settings.</param>
        /// <param name="modules">The modules.</param>
        /// <param name="applicationModuleProviders">The module providers.</param>
        /// <param name="informationSource">The module information source used to verify module availability.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="moduleSettingsProvider"/> is <see langword="null"/>.</exception>
        public ApplicationModuleHandler(ModuleSettingsProvider moduleSettingsProvider, IEnumerable<IModuleProvider> modules,
            IEnumerable<IApplicationModuleProvider> applicationModuleProviders,
            IAvailabilitySource informationSource)
        {
            if (moduleSettingsProvider == null) { throw new ArgumentNullException("moduleSettingsProvider"); }

            if (informationSource != null) { modules = modules.Where(module => informationSource.IsAvailable(module.ModuleId)); }

            InitSimpleModulePlugins(modules);
            InitModuleProviders(applicationModuleProviders);

            moduleSettingsProvider.ReadSettings(_appModules);

            _appModules.Sort();
            for (int i = 0; i < _appModules.Count; i++) { _appModules[i].Index = i; }
        }

        private void InitSimpleModulePlugins(IEnumerable<IModuleProvider> modules)
        {
            foreach (IModuleProvider module in modules)
            {
                _appModules.Add(new ModuleInfo
                {
                    ModuleId = module.ModuleId,
                    DisplayName = module.Name,
                    ProviderIoC = module,
                    Description = module.Description
                });
            }
        }

        private void InitModuleProviders(IEnumerable<IApplicationModuleProvider> applicationModuleProviders)
        {
            foreach (IApplicationModuleProvider provider in applicationModuleProviders) { _appModules.AddRange(provider.Modules); }
        }
    }
}
