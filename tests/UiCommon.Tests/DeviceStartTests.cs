using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.WinForms.DeviceConfiguration;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using Xunit;

namespace UiCommon.Tests
{
    // Devices at the program's start: every configured device is registered and, when it connects at start-up, connected;
    // a device that fails to connect is reported and the others are still connected, the first connected one made active.
    public class DeviceStartTests
    {
        internal class Configuration : DeviceConfigurationBase
        {
        }

        internal class Factory : IDeviceFactory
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

        // A device whose controller is unreachable when its id says so.
        private class Device : IDeviceManager
        {
            public Device(string deviceId) { DeviceId = deviceId; }
            public string DeviceId { get; private set; }
            public string DeviceManagerId { get { return "fake"; } }
            public string DeviceName { get { return DeviceId; } }
            public CultureInfo TargetCulture { get { return null; } }
            public bool IsConnected { get; private set; }
            public bool IsInitialized { get { return true; } }
            public bool IsOfflineController { get { return false; } }
            public IDeviceDataProvider DataProvider { get { return null; } }
            public IDeviceServiceProvider ServiceProvider { get { return null; } }
            public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
            public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
            public void Connect()
            {
                if (DeviceId.StartsWith("unreachable"))
                {
                    throw new TimeoutException(DeviceId);
                }
                IsConnected = true;
            }
            public void Disconnect() { IsConnected = false; }
            public IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { ApplicationName = "app of " + DeviceId, DeviceId = DeviceId }; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return IsConnected ? ConnectionStatus.Connected : ConnectionStatus.Disconnected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return GetConnectionStatus(); }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }

        private static ICTEnvironment Environment(IContainer container, params string[] ids)
        {
            var environment = container.Resolve<ICTEnvironment>();
            foreach (string id in ids)
            {
                environment.DeviceConfigurations.AddConfiguration(
                    new Configuration { DeviceId = id, DeviceName = id, DeviceManagerId = "fake", ConnectAtStartup = !id.StartsWith("offline") }, false);
            }
            return environment;
        }

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<Factory>().As<IDeviceFactory>();
            builder.RegisterModule(new UserManagerPlugin());
            return builder.Build();
        }

        // Options > Device configuration: the page lists the devices; its menu connects one, makes it the active device,
        // shows its information and disconnects it (the device is made anew, unconnected).
        [Fact]
        public void DevicePageConnectsSetsActiveShowsInfoAndDisconnects()
        {
            using (var container = Build())
            {
                var environment = Environment(container, "offline-3", "offline-4");
                DeviceInitializer.InitDevices(null, environment);
                using (var form = new Form())
                {
                    var page = new DeviceConfigurationSettings { Dock = DockStyle.Fill };
                    form.Controls.Add(page);
                    Exception failure = null;
                    // The menu item must be offered; its click handler runs as the open context menu's click does (the Options
                    // dialog is modal: the page works inside a modal loop, as here).
                    Action<string> menu = name =>
                    {
                        Assert.True(((ToolStripMenuItem)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Enabled);
                        page.GetType().GetMethod(char.ToUpper(name[0]) + name.Substring(1) + "Click", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(page, new object[] { null, EventArgs.Empty });
                    };
                    form.Shown += (sender, args) => form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            Assert.Equal(new[] { "offline-3", "offline-4" }, page.ItemHandler.Items.Select(d => d.DeviceId));

                            page.ItemHandler.SelectIndex(1);
                            menu("connectDeviceToolStripMenuItem");
                            Assert.True(environment.DeviceRegistry.GetDeviceManager("offline-4").IsConnected);
                            Assert.Equal("offline-3", environment.ActiveDevice.DeviceId); // the configured active device stays

                            page.ItemHandler.SelectIndex(1);
                            menu("setActiveToolStripMenuItem");
                            Assert.Equal("offline-4", environment.ActiveDevice.DeviceId);

                            string shown = null;
                            var timer = new Timer { Interval = 100 };
                            timer.Tick += (s, e) =>
                            {
                                var info = Application.OpenForms.OfType<DeviceInformationDialog>().FirstOrDefault();
                                if (info != null)
                                {
                                    shown = info.Controls.OfType<ListView>().Single().Items[3].SubItems[1].Text; // the Id line
                                    info.Close();
                                }
                            };
                            timer.Start();
                            page.ItemHandler.SelectIndex(1);
                            menu("deviceInformationToolStripMenuItem");
                            timer.Dispose();
                            Assert.Equal("offline-4", shown);

                            page.ItemHandler.SelectIndex(1);
                            menu("disconnectDeviceToolStripMenuItem");
                            Application.DoEvents();
                            Assert.False(environment.DeviceRegistry.GetDeviceManager("offline-4").IsConnected);
                            Assert.Equal(2, page.ItemHandler.Items.Count);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                        }
                        form.Close();
                    }));
                    form.ShowDialog();
                    Assert.Null(failure);
                }
            }
        }

        [Fact]
        public void ADeviceThatFailsToConnectDoesNotKeepTheNextFromConnecting()
        {
            using (var container = Build())
            {
                var environment = Environment(container, "unreachable-1", "pec-2", "offline-3");

                Assert.False(DeviceInitializer.InitDevices(null, environment));

                Assert.Equal(3, environment.DeviceRegistry.GetRegisteredDevices().Count());
                Assert.True(environment.DeviceRegistry.GetDeviceManager("pec-2").IsConnected);
                Assert.False(environment.DeviceRegistry.GetDeviceManager("offline-3").IsConnected);
                Assert.Equal("pec-2", environment.ActiveDevice.DeviceId);
            }
        }
    }
}
