namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog
{
    using System;


    using RENLEZA.Devices.Services.CitLog;

    using RENLEZA.Framework.Plugins.Environment;

    using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;
    using RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog.Properties;

    /// <summary>
    /// CIT Module specific Module handler
    /// </summary>
    internal class CitModuleHandler : ModuleHandlerBase<CitLogProvider, ICitLogProvider>
    {
        /// <summary>
        /// Gets default export folder name for save
        /// </summary>
        protected override string DefaultExportFolder
        {
            get { return Resources.DefaultExportFolder; }
        }

        /// <summary>
        /// Gets default filename for save
        /// </summary>
        protected override string DefaultFilename
        {
            get { return Resources.SaveFileName; }
        }

        /// <summary>
        /// Gets default csv filename for save
        /// </summary>
        protected override string DefaultCsvFilename
        {
            get { return Resources.CsvExportFileName; }
        }
             
        /// <summary>
        /// Initializes a new instance of the <see cref="CitModuleHandler" /> class.
        /// </summary>
        /// <param name="citLogProvider">Controller as model for controller-module-handler</param>       
        /// <param name="appEnvironmentSettings">Application setting</param>
        public CitModuleHandler(CitLogProvider citLogProvider, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(citLogProvider, appEnvironmentSettings)
        {           
        }

        /// <summary>
        /// Updates the PEC target of module handler internally.
        /// </summary>
        protected override void UpdateCombinedPecTargetInternal()
        {
            if (this.Service != null)
            {
                this.Service.CitLogAvailable -= this.ServiceCitLogAvailable;
            }

            if (this.DevManager == null)
            {
                return;
            }
            
            this.Service = this.DevManager.ServiceProvider.GetDeviceService<ICitLogProvider>();
            this.Service.CitLogAvailable += this.ServiceCitLogAvailable;
        }

        /// <summary>
        /// New entries from the PEC controller are available
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Event arguments that includes the CIT log</param>
        private void ServiceCitLogAvailable(object sender, CitLogEventArgs e)
        {
            CitLogControl citLogControl = (CitLogControl)this.ModuleProvider.GetModule();
            if (citLogControl.InvokeRequired)
            {
                citLogControl.BeginInvoke(
                        new EventHandler<CitLogEventArgs>(this.ServiceCitLogAvailable),
                        sender, 
                        e);
                return;
            }

            citLogControl.DisplayCitLog(e.Entries);
            this.LastUpdateTime = DateTime.Now;
        }
    }
}
