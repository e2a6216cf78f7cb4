/*
 * Connects the software versions tab to a device's component information service and fills the
 * tab's grid when that service reports entries. Calls to UpdateCombinedPecTarget reach the
 * override here, which moves the event subscription to the current device's service. Each event is
 * then moved onto the control's UI thread, bound to the grid and stamped with the time.
 */
using System;
using DRAVEVIO.CT.Win.Common.ApplicationModules;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions.Properties;
using RENLEZA.Framework.Plugins.Environment;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions
{
    internal class ModuleHandler : ModuleHandlerBase<SWVersionsProvider, IComponentInformationProvider>
    {
        protected override string DefaultExportFolder { get { return Resources.DefaultExportFolder; } }

        protected override string DefaultFilename { get { return Resources.SaveFileName; } }

        protected override string DefaultCsvFilename { get { return Resources.CsvExportFileName; } }

        public ModuleHandler(SWVersionsProvider softwareVersionsProvider, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(softwareVersionsProvider, appEnvironmentSettings)
        {
            
        }

        /// <summary>
        /// Detaches from the previous service first, so that switching targets never leaves two
        /// subscriptions filling the same grid.
        /// </summary>
        protected override void UpdateCombinedPecTargetInternal()
        {
            if (Service != null)
            {
                Service.ComponentInformationAvailable -= ServiceComponentInformationAvailable;
            }

            // With no device manager, the old service stays referenced but unsubscribed, so no
            // more updates arrive.
            if (DevManager == null) return;

            Service = DevManager.ServiceProvider.GetDeviceService<IComponentInformationProvider>();
            Service.ComponentInformationAvailable += ServiceComponentInformationAvailable;
        }

        private void ServiceComponentInformationAvailable(object sender, ComponentInformationEventArgs e)
        {
            var control = (SWVersionsControl)ModuleProvider.GetModule();
            // Events may come from a non-UI thread. BeginInvoke queues this same method with the
            // same arguments on the control's thread and returns at once, and that second run
            // takes the binding path.
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new EventHandler<ComponentInformationEventArgs>(ServiceComponentInformationAvailable), sender, e);
                return;
            }

            control.GridHandler.BindItems(e.Entries, true);

            // Index 0 exists only when the list is non-empty, so an empty result leaves nothing
            // selected.
            if (e.Entries.Count > 0)
            {
                control.GridHandler.SelectIndex(0);
            }

            LastUpdateTime = DateTime.Now;

        }
    }
}
