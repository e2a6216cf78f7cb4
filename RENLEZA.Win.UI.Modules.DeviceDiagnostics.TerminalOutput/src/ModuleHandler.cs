/*
 * Connects a device's read-log service to the terminal output control. Whenever the combined
 * target is updated, the LogBufferAvailable subscription is moved to the current device manager's
 * IReadLogProvider. Each log buffer that arrives is passed onto the control's UI thread, then
 * displayed and time-stamped. Export folder and file names come from the resources.
 */
using System;

using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Devices.Services.ReadLog;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput.Properties;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;



namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput
{
  class ModuleHandler : ModuleHandlerBase<TerminalOutputProvider, IReadLogProvider >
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


    public ModuleHandler( TerminalOutputProvider terminalOutputProvider, AppEnvironmentSettingsProvider appEnvironmentSettings )
      : base( terminalOutputProvider, appEnvironmentSettings )
    {}


    protected override void UpdateCombinedPecTargetInternal()
    {

      if (Service != null)
      {
        // Detach from the previous service first, so repeated updates never leave a second handler
        // that would display each buffer twice.
        Service.LogBufferAvailable -= ServiceLogBufferAvailable;
      }

      if (DevManager == null)
      {
        // With no device manager, Service still refers to the old service, but no handler is
        // attached to it.
        return;
      }

      Service = DevManager.ServiceProvider.GetDeviceService<IReadLogProvider>();
      Service.LogBufferAvailable += ServiceLogBufferAvailable;

    }


    private void ServiceLogBufferAvailable( object sender, LogBufferEventArgs e )
    {
      // we might be on another thread
      var ctx = (TerminalOutputControl)ModuleProvider.GetModule();
      if ( ctx.InvokeRequired )
      {
        // Queues this same handler with the same arguments on the control's thread and returns at
        // once; on that second pass InvokeRequired is false, so the buffer is displayed.
        ctx.BeginInvoke( new EventHandler<LogBufferEventArgs>(ServiceLogBufferAvailable), new[] { sender, e } );
        return;
      }

      ctx.DisplayLogBuffer( e.Entries );
      // Set on the UI thread after the display step; the provider returns this value from
      // GetLastUpdateTime.
      LastUpdateTime = DateTime.Now;
    }




  }
}
