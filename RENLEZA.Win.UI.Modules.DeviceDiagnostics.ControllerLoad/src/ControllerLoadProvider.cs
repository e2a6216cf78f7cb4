/*
 * Runs the controller-load diagnostics tab by building one shared view on first request and
 * keeping one presenter per device ID, all bound to that view. UpdateView picks or creates the
 * presenter for the incoming target's device, deactivates the previous current presenter and
 * activates the new one, so only one presenter drives the view at a time. Refresh, the menu
 * actions and the timestamp query all forward to that current presenter. UpdateView must run
 * before the menu actions, because they use the current presenter without a null check.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad
{
    internal class ControllerLoadProvider : DisposableBase, IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>, IPluginTimeStamp
    {
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        /// <summary>
        /// Keyed by the device manager's DeviceId; entries are overwritten at the same key but
        /// never removed, so presenters for earlier devices stay here.
        /// </summary>
        private readonly Dictionary<string, PecToolDeviceLoadPresenter> _presenters = new Dictionary<string, PecToolDeviceLoadPresenter>();
        /// <summary>
        /// The single active presenter; null until the first UpdateView call.
        /// </summary>
        private PecToolDeviceLoadPresenter _currentPresenter;

        public string ModuleId => "ControllerLoad";

        /// <summary>
        /// Gets the control for the tab.
        /// </summary>
        public ControllerLoadControl ControllerLoadControl { get; private set; }

        public string Name { get { return Properties.Resources.Title; } }

        public ControllerLoadProvider(AppEnvironmentSettingsProvider appEnvironmentSettings)
        {
            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException(nameof(appEnvironmentSettings));
            }
            
            _appEnvironmentSettings = appEnvironmentSettings;
        }

        public string Description
        {
            get { return "Shows the load of a PEC controller."; }
        }

        public object GetModule()
        {
            // Creates the control on the first call and returns that same instance afterwards, so
            // every presenter is given the same view.
            return ControllerLoadControl ?? (ControllerLoadControl = new ControllerLoadControl());
        }

        public void Refresh()
        {
            // Before any target has been shown there is no presenter to refresh.
            if (_currentPresenter == null)
            {
                return;
            }

            _currentPresenter.Refresh();
        }

        public void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
            {
                throw new ArgumentNullException(nameof(combinedPecTarget));
            }

            var deviceManager = combinedPecTarget.DeviceManager;

            PecToolDeviceLoadPresenter presenter;
            bool hasExistingPresenter = this._presenters.TryGetValue(deviceManager.DeviceId, out presenter);

            //check for existing presenter and whether it is associated with the device already
            if (!hasExistingPresenter || presenter.IsPresenterWorkingOnValidDevice())
            {
                // A new presenter is made when none is stored for this device ID, or when the
                // stored one's device manager reports not connected, which makes
                // IsPresenterWorkingOnValidDevice return true; the new one replaces the old entry
                // at the same key.
                presenter = new PecToolDeviceLoadPresenter(deviceManager, this._appEnvironmentSettings)
                {
                    View = (ICPULoadView)GetModule()
                };

                this._presenters[deviceManager.DeviceId] = presenter;
            }

            // If the chosen presenter is already active, returning here avoids deactivating and
            // then reactivating it.
            if (_currentPresenter == presenter)
            {
                return;
            }

            // The old presenter is deactivated before the switch so two presenters never drive the
            // shared view together.
            if (_currentPresenter != null)
            {
                _currentPresenter.DeactivatePresenter();
            }

            _currentPresenter = presenter;
            _currentPresenter.ActivatePresenter();
        }

        /// <summary>
        /// Load, ExportCsv and Save assume UpdateView has already set a current presenter.
        /// </summary>
        public void MenuOpen()
        {
            _currentPresenter.Load();
        }

        public void MenuExportCsv()
        {
            _currentPresenter.ExportCsv();
        }

        public void MenuSave()
        {
            _currentPresenter.Save();
        }

        public DateTime GetLastUpdateTime()
        {
            if (_currentPresenter == null)
            {
                // DateTime.MinValue is returned when no presenter exists, and so no snapshot can
                // have been received.
                return DateTime.MinValue;
            }

            return _currentPresenter.LastUpdateTime;
        }
    }
}
