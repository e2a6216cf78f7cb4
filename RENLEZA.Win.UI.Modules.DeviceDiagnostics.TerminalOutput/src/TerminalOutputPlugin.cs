/*
 * Registers TerminalOutputProvider with Autofac as a device diagnostics tab provider, creating a
 * new instance each time it is resolved.
 */
using Autofac;

using RENLEZA.Framework.Plugins;

using Plugin = RENLEZA.Framework.Plugins.Plugin;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput
{
  public class TerminalOutputPlugin : Plugin
  {
    protected override void Load( ContainerBuilder builder )
    {
      builder.RegisterType<TerminalOutputProvider>().As<IDeviceDiagnosticsTabProvider>().InstancePerDependency();
    }
  }
}
