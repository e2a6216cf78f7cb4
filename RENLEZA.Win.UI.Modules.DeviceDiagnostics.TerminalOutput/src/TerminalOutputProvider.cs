/*
 * Provides the terminal output diagnostics tab. The provider owns one lazily created
 * TerminalOutputControl and a ModuleHandler built with the provider itself, so the handler reaches
 * the control through GetModule. The current combined target is kept in the control's Tag, and
 * Refresh and CSV export read it back from there. Open, save and export menu actions are passed on
 * to the handler, and the handler's last log time serves as the plugin timestamp.
 */
using System;

using DRAVEVIO.CT.PecTool.Core.Target;

using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput.Properties;


namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput
{
  class TerminalOutputProvider : IDeviceDiagnosticsTabProvider, IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>, IPluginTimeStamp
  {

    private readonly ModuleHandler _moduleHandler;
    private TerminalOutputControl _terminalOutputControl;

    public string ModuleId
    {
      get { return "TerminalOutput"; }
    }


    public string Name
    {
      get { return Resources.Title; }
    }


    public string Description
    {
      get { return "Shows the terminal log of a PEC controller."; }
    }

    public TerminalOutputProvider( AppEnvironmentSettingsProvider appEnvironmentSettings )
    {
      _moduleHandler = new ModuleHandler( this, appEnvironmentSettings );
      // Gives the handler its first chance to attach to the log service when the provider is
      // constructed.
      _moduleHandler.UpdateCombinedPecTarget();
    }

    public object GetModule()
    {
      // The control is created on the first call and then reused; both this class and the handler
      // cast the result to TerminalOutputControl.
      return _terminalOutputControl ?? (_terminalOutputControl = new TerminalOutputControl());
    }



    public void UpdateView( ICtCombinedPecTarget combinedPecTarget )
    {

      var ctx = (TerminalOutputControl)GetModule();

      if ( combinedPecTarget != null )
      {
        ctx.Tag = combinedPecTarget;
        // A new target makes the handler resolve the log service again.
        _moduleHandler.UpdateCombinedPecTarget();
      }
      else
      {
        // A null argument means refresh, so the target stored in Tag is reused; Tag stays null
        // until a non-null target has been passed once.
        combinedPecTarget = (ICtCombinedPecTarget)ctx.Tag;
      }
      ctx.UpdateConfigView( combinedPecTarget );
    }


    public void Refresh()
    {
      UpdateView( null );
    }

    public void MenuOpen()
    {
      _moduleHandler.Load();
    }

    public void MenuExportCsv()
    {
      var ctx = (TerminalOutputControl)GetModule();
      // Exports for the target last stored in Tag, which is null if UpdateView has never received
      // a target.
      _moduleHandler.ExportCsv( (ICtCombinedPecTarget)ctx.Tag );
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
