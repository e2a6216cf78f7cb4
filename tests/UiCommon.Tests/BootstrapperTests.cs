using System;
using System.IO;
using Autofac;
using RENLEZA.Device.Identification;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Util.SplashScreen;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Start of the program: BootstrapperBase.Init builds the container from the core registrations, the
    // program's own ones and the plug-ins found in the probing folder of the application config.
    public class BootstrapperTests
    {
        private class Bootstrapper : BootstrapperBase
        {
            protected override void RegisterSpecific(ContainerBuilder builder)
            {
                builder.RegisterModule(new WinFormsModule());
            }
        }

        [Fact]
        public void InitResolvesSettingsManagerAndPluginServiceFromProbingFolder()
        {
            string plugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestPlugins");
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "UiCommon.Tests");
            Directory.CreateDirectory(plugins);
            // The plug-in is not beside the program: only the scan of the configured folder can find it.
            string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Name;
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "RENLEZA.Device.Identification.PECTool", "bin", configuration, "RENLEZA.Device.Identification.PECTool.dll");
            File.Copy(plugin, Path.Combine(plugins, "RENLEZA.Device.Identification.PECTool.dll"), true);
            try
            {
                using (var bootstrapper = new Bootstrapper())
                {
                    bootstrapper.Init();

                    Assert.NotNull(bootstrapper.Resolve<ITaldazaConfigurationManager>());
                    Assert.IsType<IpAddressProvider>(bootstrapper.Resolve<IDeviceAddressProvider>());
                    Assert.NotNull(bootstrapper.Resolve<IDialogsService>());
                    Assert.True(File.Exists(Path.Combine(settings, "taldaza-configuration.xml")));
                }
            }
            finally
            {
                Directory.Delete(plugins, true);
                Directory.Delete(settings, true);
            }
        }
    }
}
