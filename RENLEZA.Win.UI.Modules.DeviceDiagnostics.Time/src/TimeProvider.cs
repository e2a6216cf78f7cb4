/*
 * Supplies a device-diagnostics tab that shows and sets the time on a PEC controller target.
 * TimeProvider lazily creates one TimeControl and stores the current target in that control's Tag.
 * ModuleHandler reads the Tag to switch its subscriptions to the target's time service. Service
 * events may arrive off the UI thread, so the handlers re-post themselves to the control before
 * updating it. UpdateView must run with a target before UpdateCombinedPecTarget can find one to
 * subscribe to.
 */
using System;
using System.Windows.Forms;

using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Win.Common.ApplicationModules;

using RENLEZA.Devices.Services.Time;
using RENLEZA.Framework;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;

using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time
{
    class ModuleHandler
    {
        private readonly TimeProvider _timeProvider;
        private ICombinedPecTarget _combinedPecTarget;
        private ITimeProvider _service;
        private RENLEZA.Core.Platform.Devices.IDeviceManager _devManager;

        public ModuleHandler(TimeProvider timeProvider)
        {
            _timeProvider = timeProvider;
        }

        public void UpdateCombinedPecTarget()
        {
            var timeControl = (Control)_timeProvider.GetModule();
            // The Tag is set only by UpdateView, so it is null before then, for example during the
            // TimeProvider constructor. In that case this returns without subscribing to anything.
            var combinedPecTarget = (ICtCombinedPecTarget)timeControl.Tag;
            if (combinedPecTarget == null || combinedPecTarget.Equals(_combinedPecTarget))
            {
                return;
            }

            _combinedPecTarget = combinedPecTarget;

            // Detach from the previous target's service before switching, so its events stop
            // driving this control.
            if (_service != null)
            {
                _service.TimeAvailable -= ServiceTimeAvailable;
                _service.TimeSet -= ServiceTimeSet;
            }

            _devManager = combinedPecTarget.DeviceManager;
            // The target field is already updated at this point, so a target without a device
            // manager is not retried on later calls with the same target.
            if (_devManager == null)
            {
                return;
            }

            _service = _devManager.ServiceProvider.GetDeviceService<ITimeProvider>();
            _service.TimeAvailable += ServiceTimeAvailable;
            _service.TimeSet += ServiceTimeSet;
        }

        public void ServiceTimeAvailable(object sender, TimeEventArgs e)
        {
            var timeControl = (TimeControl)_timeProvider.GetModule();

            // If the event arrived on another thread, the same handler is queued on the UI thread
            // with the same arguments. That second call then performs the update.
            if (timeControl.InvokeRequired)
            {
                timeControl.BeginInvoke(new EventHandler<TimeEventArgs>(ServiceTimeAvailable), sender, e);
                return;
            }

            timeControl.ShowCurrentDeviceTime(e.Entries);
        }

        public void ServiceTimeSet(object sender, EventArgs e)
        {
            var timeControl = (TimeControl)_timeProvider.GetModule();

            if (timeControl.InvokeRequired)
            {
                timeControl.BeginInvoke(new EventHandler<EventArgs>(ServiceTimeSet), sender, e);
                return;
            }

            timeControl.OnTimeSet();
        }
    }

    class TimeProvider : IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>
    {
        private readonly ModuleHandler _moduleHandler;
        private TimeControl _timeControl;

        public string ModuleId
        {
            get { return "Time"; }
        }

        public string Name
        {
            get { return Properties.Resources.Title; }
        }

        public string Description
        {
            get { return "Controls the time on the PEC controller."; }
        }

        /// <summary>
        /// At this point the control's Tag is still empty, so this first update does nothing.
        /// </summary>
        public TimeProvider()
        {
            _moduleHandler = new ModuleHandler(this);
            _moduleHandler.UpdateCombinedPecTarget();
        }

        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            return true;
        }

        public object GetModule()
        {
            // Every caller, including ModuleHandler, receives this single shared control instance.
            if (_timeControl == null)
            {
                _timeControl = new TimeControl();
            }
            return _timeControl;
        }

        public void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            var timeControl = (TimeControl)GetModule();

            if (combinedPecTarget != null)
            {
                timeControl.Tag = combinedPecTarget;

                // For the offline device manager ID, both the tab and the control are hidden and
                // no service subscription is made. The Tag and the config view are still updated.
                var isOffline = combinedPecTarget.DeviceManager.DeviceManagerId == "AC800-PEC-OFFLINE";
                if (timeControl.Parent is Infragistics.Win.UltraWinTabControl.UltraTabPageControl) ((Infragistics.Win.UltraWinTabControl.UltraTabPageControl)timeControl.Parent).Tab.Visible = !isOffline;
                timeControl.Visible = !isOffline;
                if (!isOffline)
                {
                    _moduleHandler.UpdateCombinedPecTarget();
                }
            }
            else
            {
                // Refresh passes null, so the last target stored in the Tag is reused; it may
                // still be null.
                combinedPecTarget = (ICtCombinedPecTarget)timeControl.Tag;
            }

            timeControl.UpdateConfigView(combinedPecTarget);
        }

        public void Refresh()
        {
            this.UpdateView(null);
        }

        public void MenuOpen()
        {
        }

        public void MenuExportCsv()
        {
        }

        public void MenuSave()
        {
        }
    }
}
