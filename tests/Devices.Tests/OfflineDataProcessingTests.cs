using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using RENLEZA.Core.OfflineDataProcessing;
using DRAVEVIO.CT.Plugins.TasksCore;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.ComponentInformation;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceLoad;
using RENLEZA.Devices.Services.TransientRecorder;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Devices.Tests
{
    // Saving a device's runtime data (046): the collection tasks of the device's services write into a temp folder,
    // which is zipped and removed; a service the controller does not answer (here the load) leaves its data out.
    // The offline device loads what was saved.
    public class OfflineDataProcessingTests
    {
        [Fact]
        public void RuntimeDataIsSavedToAZipAndLoadedByTheOfflineDevice()
        {
            int port = PecSubscriptionTests.FreePort();
            var configuration = new PecConfiguration("pec-zip", "PEC zip") { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" };
            var services = new PecServiceProvider(new[]
            {
                new Lazy<IDeviceService>(() => new ComponentInformationProvider()),
                new Lazy<IDeviceService>(() => new DeviceLoadProvider())
            });
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string temp = Path.Combine(root, "temp");
            string zip = Path.Combine(root, "out", "pec-zip.zip");
            using (PecSubscriptionTests.Serve(port, new Dictionary<string, string> { { "GetModuleInfo", "<GetModuleInfoResponse xmlns=\"urn:pecv1-webservices\"><Modules>"
                + "<ModuleInfoBSP><sName>BSP</sName><sDescription>Board</sDescription><sVersion>5.1</sVersion><iSize>1</iSize></ModuleInfoBSP></Modules></GetModuleInfoResponse>" } }))
            using (var manager = new PecManager(configuration, services, new IpAddressProvider()))
            {
                var tasks = new TasksCreator(temp, manager, new NoTrecs(), _ => true).CreateTasks().ToArray();
                Assert.Equal(new[] { "Controller Load", "Software Versions" }, tasks.Select(t => t.Name));

                new SaveRuntimeDataOperation(manager.DeviceId, zip, tasks, new ManualResetEvent(false), temp).Execute();
            }

            using (var archive = new ZipFile(zip))
            {
                Assert.Equal(new[] { "Software Versions/Software Versions.bin" }, archive.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name));
            }
            Assert.False(Directory.Exists(temp));

            // The saved data is loaded by the offline device (051), whose factory the plug-in registers.
            new FastZip().ExtractZip(zip, temp, null);
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new PecOfflinePlugin());
            // The offline events read the SOAP event settings, which the PEC plug-in (050) registers in the program.
            builder.RegisterType<RENLEZA.Devices.AC800Pec.Net.Services.Events.EventServiceSoapSettingsProvider>().AsSelf().SingleInstance();
            using (var container = builder.Build())
            {
                IDeviceFactory factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecOfflineManager.ManagerId);
                using (IDeviceManager offline = factory.CreateManager(factory.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                {
                    var versions = offline.ServiceProvider.GetDeviceService<IComponentInformationProvider>();
                    Assert.True(((IOfflineDeviceService)versions).LoadRuntimeData(temp));
                    Assert.Equal("5.1", versions.GetComponentInformation().Single(c => c.Category == "BSP").Version);
                }
            }
        }

        private sealed class NoTrecs : IConsumer<TrecLogGroup>
        {
            public void Consume(TrecLogGroup result)
            {
            }
        }
    }
}
