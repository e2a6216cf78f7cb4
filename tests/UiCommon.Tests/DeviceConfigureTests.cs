using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Options > Device configuration > Configure: the device's settings dialog refuses a name another device has, and OK
    // writes the new name into the device's configuration and saves the device configurations.
    public class DeviceConfigureTests
    {
        [Fact]
        public void ConfigureRefusesATakenNameAndOkSavesTheNewName()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var settings = new TaldazaConfigurationManager(file);
            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<DeviceStartTests.Factory>().As<IDeviceFactory>();
            builder.RegisterModule(new UserManagerPlugin());
            try
            {
                using (var container = builder.Build())
                using (var form = new Form())
                {
                    foreach (var section in container.Resolve<IEnumerable<ITaldazaConfiguration>>())
                    {
                        settings.Add(section, true);
                    }
                    var environment = container.Resolve<ICTEnvironment>();
                    foreach (string id in new[] { "pec-1", "pec-2" })
                    {
                        environment.DeviceConfigurations.AddConfiguration(new DeviceStartTests.Configuration { DeviceId = id, DeviceName = id, DeviceManagerId = "fake" }, false);
                    }
                    DeviceInitializer.InitDevices(null, environment);
                    var page = new DeviceConfigurationSettings { Dock = DockStyle.Fill };
                    form.Controls.Add(page);
                    // The Options dialog is modal: the page works inside a modal loop, as here.
                    bool takenRefused = false;
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<DeviceSettingsDialog>().FirstOrDefault();
                        if (dialog != null && !takenRefused)
                        {
                            var name = dialog.Controls.Find("txtDeviceName", true)[0];
                            var ok = (Button)dialog.Controls.Find("btnOk", true)[0];
                            name.Text = "pec-1";
                            takenRefused = !ok.Enabled;
                            name.Text = "Pump room";
                            ok.PerformClick();
                        }
                    };
                    form.Shown += (sender, args) => form.BeginInvoke(new Action(() =>
                    {
                        timer.Start();
                        page.ItemHandler.SelectIndex(1);
                        page.GetType().GetMethod("ConfigureDeviceToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(page, new object[] { null, EventArgs.Empty });
                        timer.Dispose();
                        form.Close();
                    }));
                    form.ShowDialog();

                    Assert.True(takenRefused);
                    Assert.Equal("Pump room", environment.DeviceConfigurations.GetConfiguration("pec-2").DeviceName);
                    Assert.Contains("Pump room", File.ReadAllText(file));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
