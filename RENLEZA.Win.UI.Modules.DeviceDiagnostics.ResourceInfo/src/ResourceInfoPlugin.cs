/*
 * Registers a diagnostics tab provider with Autofac and implements that provider. The provider
 * lazily creates one ResourceInfoControl and keeps the most recent combined PEC target in that
 * control's Tag. It forwards open, save, CSV export and last-update-time requests to a
 * ModuleHandler built in its constructor. UpdateView stores a new target and tells the handler;
 * Refresh passes null, so the stored target is shown again.
 */
using System;
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo.Properties;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo
{
    public class ResourceInfoPlugin : Plugin
    {
        #region Overrides of Plugin
        /// <summary>
        ///   Override this method to register your plugin components in the container.
        /// </summary>
        /// <param name="builder">Builder used to register plugin components.</param>
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerDependency gives each resolution a new provider, so every instance has
            // its own handler and its own control.
            builder.RegisterType<ResourceInfoProvider>().As<IDeviceDiagnosticsTabProvider>().InstancePerDependency();
        }
        #endregion
    }

    /// <summary>
    /// Resource info provider
    /// </summary>
    internal class ResourceInfoProvider : DisposableBase, IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>, IPluginTimeStamp
    {
        #region Private Fields
        private readonly ModuleHandler _moduleHandler;
        /// <summary>
        /// Created by the first GetModule call and reused afterwards; its Tag is the only place the
        /// current target is kept.
        /// </summary>
        private ResourceInfoControl _resourceInfoControl;
        #endregion

        #region Properties
        /// <summary>
        /// Gets module ID
        /// </summary>
        public string ModuleId { get { return "ResourceInfo"; } }

        /// <summary>
        /// Gets module name
        /// </summary>
        public string Name { get { return Resources.Title; } }

        /// <summary>
        /// Gets module description
        /// </summary>
        public string Description { get { return "Shows resource information (memory, flash disc, application) of a PEC controller."; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes resource info module.
        /// </summary>
        /// <param name="appEnvironmentSettings">Provides application environment settings.</param>
        /// <exception cref="ArgumentNullException" />
        public ResourceInfoProvider(AppEnvironmentSettingsProvider appEnvironmentSettings)
        {
            if (appEnvironmentSettings == null) throw new ArgumentNullException("appEnvironmentSettings");

            // The handler is given this provider as well as the settings, so the two stay paired
            // for the provider's lifetime.
            _moduleHandler = new ModuleHandler(this, appEnvironmentSettings);
            _moduleHandler.UpdateCombinedPecTarget();
        }
        #endregion

        #region Interface Implementations
        public object GetModule()
        {
            // Lazy creation: later calls return the same control, so Tag survives between
            // UpdateView, Refresh and export.
            return _resourceInfoControl ?? (_resourceInfoControl = new ResourceInfoControl());
        }

        public void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            var baseControl = (ResourceInfoControl)GetModule();
            // A non-null target replaces the stored one; null means reuse whatever Tag holds.
            if (combinedPecTarget != null)
            {
                baseControl.Tag = combinedPecTarget;
                _moduleHandler.UpdateCombinedPecTarget();
            }
            else
            {
                // If no target has ever been stored, Tag is still null and null reaches
                // UpdateConfigView.
                combinedPecTarget = (ICtCombinedPecTarget)baseControl.Tag;
            }

            baseControl.UpdateConfigView(combinedPecTarget);
        }

        public void Refresh()
        {
            UpdateView(null);
        }

        public void MenuOpen()
        {
            _moduleHandler.Load();
        }

        public void MenuExportCsv()
        {
            var baseControl = (ResourceInfoControl)GetModule();
            // Exports the target last stored by UpdateView, or null if none was stored.
            _moduleHandler.ExportCsv((ICtCombinedPecTarget)baseControl.Tag);
        }

        public void MenuSave()
        {
            _moduleHandler.Save();
        }

        public DateTime GetLastUpdateTime()
        {
            return _moduleHandler.LastUpdateTime;
        }

        #endregion
    }
}
