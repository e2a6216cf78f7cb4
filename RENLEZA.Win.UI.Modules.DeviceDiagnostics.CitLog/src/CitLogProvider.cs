namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog
{
    using System;

    using DRAVEVIO.CT.PecTool.Core.Target;

    using Autofac;

    using RENLEZA.Framework.Plugins;
    using RENLEZA.Framework.Plugins.Environment;

    using RENLEZA.Win.UI.Common;
    using RENLEZA.Win.UI.Common.MainTabs;
    using RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog.Properties;

    /// <summary>
    /// Module implementation of CitLog module
    /// </summary>
    internal class CitLogProvider : DisposableBase, IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>, IPluginTimeStamp
    {
        /// <summary>
        /// CitLog control of the provider - MVC view
        /// </summary>
        private CitLogControl _citLogControl;

        /// <summary>
        /// Device module handler for controller - MVC controller
        /// </summary>
        private readonly CitModuleHandler _citModuleHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="CitLogProvider" /> class
        /// Construct provider for module
        /// </summary>
        /// <param name="appEnvironmentSettings">Application setting</param>
        public CitLogProvider(AppEnvironmentSettingsProvider appEnvironmentSettings)
        {
            // Initialize controller and module for module handler
            this._citModuleHandler = new CitModuleHandler(this, appEnvironmentSettings);
            this._citModuleHandler.UpdateCombinedPecTarget();
        }

        #region Module Provider

        /// <summary>
        /// Gets ModuleId
        /// </summary>
        public string ModuleId
        {
            get { return "CitLog"; }
        }

        /// <summary>
        /// Gets the Name of the module
        /// </summary>
        public string Name
        {
            get { return Resources.Title; }
        }

        /// <summary>
        /// Gets the Description of the module
        /// </summary>
        public string Description
        {
            get { return "Shows the Control IT Log of a PEC controller."; }
        }
        #endregion

        /// <summary>
        /// Gets the module - MVC view
        /// </summary>
        /// <returns>Module control</returns>
        public object GetModule()
        {
            return this._citLogControl ?? (this._citLogControl = new CitLogControl());
        }

        #region Menu Type of the Provider has

        /// <summary>
        /// Event called when the combined PEC Target is changed
        /// </summary>
        /// <param name="combinedPecTarget">Combined PEC target</param>
        public void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            var citLogControl = (CitLogControl)this.GetModule();
            if (combinedPecTarget != null)
            {
                citLogControl.Tag = combinedPecTarget;
                this._citModuleHandler.UpdateCombinedPecTarget();
            }
            else
            {
                combinedPecTarget = citLogControl.Tag as ICtCombinedPecTarget;
            }

            citLogControl.UpdateConfigView(combinedPecTarget);
        }

        /// <summary>
        /// Event is raised when the menu is updated in GUI
        /// </summary>
        public void Refresh()
        {
            this.UpdateView(null);
        }

        /// <summary>
        /// Event is raised when the user press Open Menu
        /// </summary>
        public void MenuOpen()
        {
            this._citModuleHandler.Load();
        }

        /// <summary>
        /// Event is raised when the user press Export Csv Menu
        /// </summary>
        public void MenuExportCsv()
        {
            CitLogControl citLogControl = (CitLogControl)this.GetModule();
            this._citModuleHandler.ExportCsv((ICtCombinedPecTarget)citLogControl.Tag);
        }

        /// <summary>
        /// Event is raised when the user press Save Menu
        /// </summary>
        public void MenuSave()
        {
            this._citModuleHandler.Save();
        }

        /// <summary>
        /// Gets last update time
        /// </summary>
        /// <returns>Last update time</returns>
        public DateTime GetLastUpdateTime()
        {
            return this._citModuleHandler.LastUpdateTime;
        }
        #endregion
    }
}
