using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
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
        private class Configuration : DeviceConfigurationBase
        {
        }

        private class Factory : IDeviceFactory
        {
            public bool SupportsDevice(string deviceManagerId) { return deviceManagerId == "fake"; }
            public IDeviceConfiguration DeserializeConfiguration(XmlReader reader) { throw new NotSupportedException(); }
            public IDeviceManager CreateManager(IDeviceConfiguration configuration) { return new Device(configuration.DeviceId); }
            public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice) { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId) { throw new NotSupportedException(); }
            public IList<ISupportedDeviceInfo> GetSupportedDevices() { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId) { throw new NotSupportedException(); }
            public void Dispose() { }
        }

        private class Device : IDeviceManager
        {
            public Device(string deviceId) { DeviceId = deviceId; }
            public string DeviceId { get; private set; }
            public string DeviceManagerId { get { return "fake"; } }
            public string DeviceName { get { return DeviceId; } }
            public CultureInfo TargetCulture { get { return null; } }
            public bool IsConnected { get { return false; } }
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return null; } }
            public IDeviceServiceProvider ServiceProvider { get { return null; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { DeviceId = DeviceId }; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Disconnected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return GetConnectionStatus(); }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }

        [Fact]
        public void ConfigureRefusesATakenNameAndOkSavesTheNewName()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var settings = new TaldazaConfigurationManager(file);
            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<Factory>().As<IDeviceFactory>();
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
                        environment.DeviceConfigurations.AddConfiguration(new Configuration { DeviceId = id, DeviceName = id, DeviceManagerId = "fake" }, false);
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
