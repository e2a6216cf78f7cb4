using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Device.Identification.PECTool;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Framework.Plugins.Units;
using RENLEZA.Plugins.Units.VirtualHandler;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Core.Tests
{
    // Start-up: the plug-in folder is scanned, its Plugin modules registered, the core services resolved.
    public class FrameworkPluginTests
    {
        [Fact]
        public void PluginInFolderIsDiscoveredAndRegistered()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.Copy(typeof(PecToolDeviceAddressProviderPlugin).Assembly.Location, Path.Combine(folder, "RENLEZA.Device.Identification.PECTool.dll"));
                var builder = new ContainerBuilder();
                new DirectoryRegistrable(folder).Register(builder);
                using (var container = builder.Build())
                {
                    Assert.IsType<IpAddressProvider>(container.Resolve<IDeviceAddressProvider>());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EmptyPluginFolderRegistersNoPlugin()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var builder = new ContainerBuilder();
                new DirectoryRegistrable(folder).Register(builder);
                using (var container = builder.Build())
                {
                    Assert.False(container.IsRegistered<IDeviceAddressProvider>());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void VirtualUnitFollowsActiveDevice()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new VirtualHandlerModule());
            using (var container = builder.Build())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                Assert.Same(environment, CTEnvironmentPlugin.Instance);
                IUnitHandler unit = environment.DeviceRegistry.ActiveUnit;
                var changes = new List<IDeviceManager>();
                unit.ActiveItemChanged += (s, e) => changes.Add(e.ActiveUnitItem);
                var first = new FakeDevice("pec-1");
                var second = new FakeDevice("pec-2");
                environment.DeviceRegistry.RegisterDevice(first);
                environment.DeviceRegistry.RegisterDevice(second);

                environment.ChangeActiveDevice("pec-2");
                environment.ChangeActiveDevice("pec-1");

                Assert.Same(first, unit.ActiveUnitItem);
                Assert.Equal(new IDeviceManager[] { second, first }, changes);
                Assert.Equal("pec-1", environment.DeviceConfigurations.ActiveDeviceId);
                Assert.Throws<ArgumentException>(() => environment.ChangeActiveDevice("unknown"));
                Assert.Same(first, unit.ActiveUnitItem);
            }
        }

        [Fact]
        public void DeviceConfigurationsAreSavedAndReadBackThroughTheirFactory()
        {
            string file = Path.Combine(Path.GetTempPath(), "devices-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var container = BuildWithFactory())
                {
                    var configurations = container.Resolve<IDeviceConfigurationProvider>();
                    var manager = new TaldazaConfigurationManager(file);
                    manager.Add((ITaldazaConfiguration)configurations, true);
                    configurations.AddConfiguration(new CoreDeviceConfigurationTests.TestConfiguration { DeviceId = "pec-1", DeviceName = "PEC 1", DeviceManagerId = "test" }, false);
                    configurations.AddConfiguration(new CoreDeviceConfigurationTests.TestConfiguration { DeviceId = "pec-2", DeviceManagerId = "test" }, true);
                    manager.Save((ITaldazaConfiguration)configurations);
                }
                using (var container = BuildWithFactory())
                {
                    var configurations = container.Resolve<IDeviceConfigurationProvider>();
                    Assert.True(new TaldazaConfigurationManager(file).Add((ITaldazaConfiguration)configurations, true));
                    Assert.Equal(new[] { "pec-1", "pec-2" }, configurations.GetItems().Select(c => c.DeviceId));
                    Assert.Equal("pec-2", configurations.ActiveDeviceId);
                    Assert.Equal("PEC 1", configurations.GetConfiguration("pec-1").DeviceName);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BackgroundServicesStartWithTheContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            var service = new BackgroundService();
            builder.Register(c => { service.Started = true; return service; }).As<IBackgroundService>().SingleInstance();
            using (builder.Build())
            {
                Assert.True(service.Started);
            }
        }

        [Fact]
        public void LicenceCheckRefusesWithoutLicence()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            using (var container = builder.Build())
            {
                Assert.False(container.Resolve<IAvailabilitySource>().IsAvailable("PecTool/FastTrending"));
            }
        }

        private static IContainer BuildWithFactory()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<FakeFactory>().As<IDeviceFactory>();
            return builder.Build();
        }

        private sealed class FakeFactory : IDeviceFactory
        {
            public bool SupportsDevice(string deviceManagerId) { return deviceManagerId == "test"; }
            public IDeviceConfiguration DeserializeConfiguration(XmlReader reader)
            {
                var configuration = new CoreDeviceConfigurationTests.TestConfiguration();
                ((IXmlSerializable)configuration).ReadXml(reader);
                return configuration;
            }
            public IDeviceManager CreateManager(IDeviceConfiguration configuration) { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice) { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId) { throw new NotSupportedException(); }
            public IList<ISupportedDeviceInfo> GetSupportedDevices() { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId) { throw new NotSupportedException(); }
            public void Dispose() { }
        }

        private sealed class BackgroundService : IBackgroundService
        {
            public bool Started;
            public void Dispose() { }
        }

        private sealed class FakeDevice : IDeviceManager
        {
            public FakeDevice(string deviceId) { DeviceId = deviceId; }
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
            public IDeviceInformation GetDeviceInformation() { return null; }
            public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
            public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Disconnected; }
            public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Disconnected; }
            public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
            public void GetAndCopyOpcServerFiles() { }
            public void Dispose() { }
        }
    }
}
