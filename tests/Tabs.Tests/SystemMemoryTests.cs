using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using ICSharpCode.SharpZipLib.Zip;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.PlugIns.SystemMemory;
using Xunit;

namespace Tabs.Tests
{
    public class SystemMemoryTests
    {
        // System Memory (066) against the controller stand-in: one collection pass of the running background service
        // saves the runtime data of every online controller as <path>/yyyy/MM-MMM/dd/<controller>/<time>_<controller>.zip.
        [Fact]
        public void CollectionPassZipsTheRuntimeDataOfTheOnlineController()
        {
            string data = TabJobsTests.TempFolder();
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(TabJobsTests.TempFolder(), port))
            {
                var builder = new ContainerBuilder();
                builder.RegisterModule(new CtCorePluginsModule());
                builder.RegisterModule(new SystemMemoryPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.ResourceInfo.ResourceInfoPlugin());
                builder.RegisterType<OfflineDataProcessing>().As<IOfflineDataProcessing>();
                builder.RegisterType<OperationRunner>().AsSelf();
                using (var container = builder.Build())
                using (var manager = new PecManager(new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" },
                    new PecServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>().Concat(new[] { new Lazy<IDeviceService>(() => new PecRecorderService()) })),
                    new RENLEZA.Device.Identification.IpAddressProvider()))
                {
                    // switched on as the options dialog does: the new settings start the collection
                    var settings = container.Resolve<SystemMemoryConfigurationSection>();
                    var enabled = (SystemMemorySettings)settings.Model.Clone();
                    enabled.SystemMemoryDataPath = data;
                    enabled.SystemMemoryEnabled = true;
                    settings.Model = enabled;
                    var target = new OnlineTarget(manager);
                    MainPecTargetList.GetInstance().Add(target);
                    try
                    {
                        object service = container.Resolve<IBackgroundService>();
                        object running = service.GetType().GetField("_currentState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
                        MethodInfo pass = running.GetType().GetMethod("GetOfflineData", BindingFlags.Instance | BindingFlags.NonPublic);
                        Assert.True(Task.Run(() => pass.Invoke(running, null)).Wait(TimeSpan.FromSeconds(90)));
                        ((IDisposable)service).Dispose();
                    }
                    finally
                    {
                        MainPecTargetList.GetInstance().RemoveTarget(target);
                    }

                    string zip = Directory.GetFiles(data, "*_pec-1.zip", SearchOption.AllDirectories).Single();
                    Assert.Equal("pec-1", Path.GetFileName(Path.GetDirectoryName(zip)));
                    using (var archive = new ZipFile(zip))
                        Assert.Contains(archive.Cast<ZipEntry>(), e => e.Name.StartsWith("Resource Info/", StringComparison.Ordinal));
                }
            }
        }

        private sealed class OnlineTarget : IOnlineCombinedPecTarget
        {
            public OnlineTarget(IDeviceManager manager) { DeviceManager = manager; }
            public string Identification { get { return DeviceManager.DeviceId; } }
            public PECConfigurator.BL.Core.Target.IPecTarget PecTarget { get { return null; } }
            public IDeviceManager DeviceManager { get; private set; }
            public void Update(bool forced) { }
            public void SaveRuntimeData(string targetZipFile) { }
            public void Reconnect(UpdateManager updateManager) { }
            public void Dispose() { }
        }
    }
}
