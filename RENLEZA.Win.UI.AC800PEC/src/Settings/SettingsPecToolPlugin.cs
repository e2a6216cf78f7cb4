using System;
using Autofac;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.AC800PEC.Settings
{
    /// <summary>
    /// Registers the program's own settings: the network interfaces the controller scanner sends on
    /// (all interfaces of the machine).
    /// </summary>
    public class SettingsPecToolPlugin : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<PecScannerInterfacesSettings>().As<IModelContainer<INetworkInterfacesProvider>>().SingleInstance();
        }

        private class PecScannerInterfacesSettings : IModelContainer<INetworkInterfacesProvider>
        {
            private readonly INetworkInterfacesProvider _model = new AllNetworkInterfacesProvider();

            public INetworkInterfacesProvider Model
            {
                get { return _model; }
            }

            public event EventHandler ModelChanged
            {
                add { }
                remove { }
            }

            public void Dispose()
            {
            }
        }
    }
}
