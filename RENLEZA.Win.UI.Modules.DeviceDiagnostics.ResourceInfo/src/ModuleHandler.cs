/*
 * Connects the resource-info diagnostics module to the current device's resource-info service, and
 * takes its export folder and file names from resources. On a target change it moves its event
 * handler from the old service to the new one, and shows each received update on the module's
 * control.
 */
using System;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo.Properties;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Framework.Plugins.Environment;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ResourceInfo
{
    internal class ModuleHandler : ModuleHandlerBase<ResourceInfoProvider, IResourceInfoProvider>
    {
        protected override string DefaultExportFolder
        {
            get { return Resources.DefaultExportFolder; }
        }

        protected override string DefaultFilename
        {
            get { return Resources.SaveFileName; }
        }

        protected override string DefaultCsvFilename
        {
            get { return Resources.CsvExportFileName; }
        }

        public ModuleHandler(ResourceInfoProvider resourceInfoProvider, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(resourceInfoProvider, appEnvironmentSettings)
        {
        }

        protected override void UpdateCombinedPecTargetInternal()
        {
            // Unregister event handler at currently connected service
            if (Service != null)
            {
                // Detaching first stops a previous service from still calling this handler after
                // the target changes.
                Service.ResourceInfoAvailable -= ServiceResourceInfoAvailable;
            }

            if (DevManager == null)
            {
                // Without a device manager, Service keeps its old reference but no handler stays
                // attached.
                return;
            }

            Service = DevManager.ServiceProvider.GetDeviceService<IResourceInfoProvider>();
            Service.ResourceInfoAvailable += ServiceResourceInfoAvailable;
        }

        private void ServiceResourceInfoAvailable(object sender, ResourceInfoEventArgs e)
        {
            var module = (ResourceInfoControl)ModuleProvider.GetModule();
            // Events may arrive off the UI thread, so the handler re-queues itself on the
            // control's thread with the same arguments and returns; the display code below runs
            // only there.
            if (module.InvokeRequired)
            {
                module.BeginInvoke(
                    new EventHandler<ResourceInfoEventArgs>(ServiceResourceInfoAvailable),
                    new object[] { sender, e });
                return;
            }

            module.DisplayResourceInfo(e.ResourceInfo);
            // Records the local time of the last displayed update.
            LastUpdateTime = DateTime.Now;
        }
    }
}
