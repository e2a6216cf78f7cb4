/*
 * Exposes the software versions view as a diagnostics tab and module, and owns one lazily created
 * control and one ModuleHandler. The control's Tag keeps the last PEC target that was passed in,
 * so Refresh and CSV export can reuse it without the caller supplying it again. Open, save, export
 * and last-update-time requests are forwarded to the handler.
 */
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using System;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions
{
    internal class SWVersionsProvider : DisposableBase, IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>, IPluginTimeStamp
    {
        private SWVersionsControl _softwareVersionsControl;
        private readonly ModuleHandler _moduleHandler;

        public string ModuleId { get { return "SWVersions"; } }

        public string Name { get { return Properties.Resources.Title; } }

        public string Description { get { return "Provides a user interface that displays information about installed software on connected AC800 PEC targets."; } }

        public SWVersionsProvider(AppEnvironmentSettingsProvider appEnvironmentSettings)
        {
            if (appEnvironmentSettings == null) throw new ArgumentNullException("appEnvironmentSettings");
            // The handler gets this provider so that it can later reach the control through
            // GetModule.
            _moduleHandler = new ModuleHandler(this, appEnvironmentSettings);

            // Subscribes to the current device's service right away, without waiting for the first
            // UpdateView.
            _moduleHandler.UpdateCombinedPecTarget();
        }

        /// <inheritdoc />
        public object GetModule()
        {
            // Builds the control on the first call and returns the same instance after that.
            return _softwareVersionsControl ?? (_softwareVersionsControl = new SWVersionsControl());
        }

        public void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            var control = (SWVersionsControl)GetModule();

            // A non-null target replaces the stored one and rebinds the service. A null target, as
            // passed by Refresh, reuses the Tag, which is itself null until a target has been set.
            if (combinedPecTarget != null)
            {
                control.Tag = combinedPecTarget;

                _moduleHandler.UpdateCombinedPecTarget();
            }
            else
            {
                combinedPecTarget = (ICtCombinedPecTarget)control.Tag;
            }

            control.UpdateConfigView(combinedPecTarget);
        }

        /// <inheritdoc />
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
            var control = (SWVersionsControl)GetModule();
            // Exports for the target last stored in the control's Tag.
            _moduleHandler.ExportCsv((ICtCombinedPecTarget)control.Tag);
        }

        public void MenuSave()
        {
            _moduleHandler.Save();
        }

        public DateTime GetLastUpdateTime()
        {
            return _moduleHandler.LastUpdateTime;
        }
    }
}
