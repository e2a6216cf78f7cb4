using Autofac;
using RENLEZA.Devices.Opc.OpcClient.AE;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.Opc.OpcClient
{
  /// <summary>
  /// OPC Client plugin.
  /// </summary>
  public class OpcClientPlugin : Plugin
  {
    /// <summary>
    /// Registers components defined by this plugin.
    /// </summary>
    /// <param name="builder"> Container builder used to register components. </param>
    protected override void Load( ContainerBuilder builder )
    {
      builder.RegisterType<OpcEventCategorySettingsProvider>().AsSelf().As<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfiguration>().SingleInstance();
    }
  }
}
