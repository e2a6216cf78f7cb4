using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Util.Logs.Serialization;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using VirtualDevices.Tests;
using Xunit;

namespace Modules.Tests
{
    // 084: a batch project (.PecToolBatchProject zip) of batch devices, written and read back; a TREC model file from a device.
    public class BatchTests
    {
        private const string BatchManagerId = "SoapContractManager_Batch_Device";

        [Fact]
        public void BatchProjectIsWrittenAndReadBack()
        {
            using (var device = new RunningDevice(new BatchVirtualDeviceModule(), BatchManagerId, (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", WriteRecorderModel(folder))))
            {
                string project = Path.Combine(device.Folder, "test.PecToolBatchProject");
                using (var store = new ZipStore(new FileStream(project, FileMode.Create)))
                {
                    new BatchProjectWriter().SaveBatchProject(new[] { device.Manager }, store);
                }
                var reader = new BatchProjectReader();
                string target = Directory.CreateDirectory(Path.Combine(device.Folder, "opened")).FullName;
                bool opened;
                using (var input = File.OpenRead(project))
                {
                    Assert.Equal(new[] { device.Manager.DeviceName }, reader.GetDevicesNamseFromProject(input).ToArray());
                }
                using (var input = File.OpenRead(project))
                {
                    opened = reader.OpenBatchProject(input, target);
                }

                Assert.True(opened);
                string deviceFolder = Path.Combine(target, device.Manager.DeviceName);
                Assert.StartsWith("<snapshot><data-model>", File.ReadAllText(Path.Combine(deviceFolder, "dataModel.snapshot")));
                Assert.Contains("Batch recorder", File.ReadAllText(Path.Combine(deviceFolder, "transientRecorders.trecmodel")));
            }
        }

        [Fact]
        public void TransientRecorderModelFileIsCreatedFromConnectedDevice()
        {
            using (var device = new RunningDevice(new BatchWithRecorderService(), BatchManagerId, (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", WriteRecorderModel(folder))))
            {
                var connected = new ManualResetEvent(false);
                device.Manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
                device.Manager.Connect();
                Assert.True(connected.WaitOne(20000));
                var creator = new TransientRecorderModelFileCreator();
                var model = new MemoryStream();

                Assert.True(creator.CanCreate(device.Manager, model));
                creator.Create(device.Manager, model);

                TransientRecorderConfigurations configurations;
                Assert.True(new TrecsConfigurationDeserializer().Deserialize(new MemoryStream(model.ToArray()), out configurations));
                var configuration = configurations.Configurations.Single();
                Assert.Equal("Batch recorder", configuration.DisplayName);
                Assert.Equal(7u, configuration.SignalConfigs.Single().Id);
            }
        }

        // A recorder that keeps every second sample: the model file from the device holds its minimum sampling interval.
        [Fact]
        public void TransientRecorderModelFileKeepsTheMinimumSamplingIntervalOfADecimatingRecorder()
        {
            using (var device = new RunningDevice(new BatchWithRecorderService(), BatchManagerId, (c, folder) =>
                   {
                       string file = WriteRecorderModel(folder);
                       File.WriteAllText(file, File.ReadAllText(file).Replace("NumDec=\"1\"", "NumDec=\"2\""));
                       c.SetPropertyValue("TransientRecordersModelFile", file);
                   }))
            {
                var connected = new ManualResetEvent(false);
                device.Manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
                device.Manager.Connect();
                Assert.True(connected.WaitOne(20000));
                var model = new MemoryStream();
                new TransientRecorderModelFileCreator().Create(device.Manager, model);

                TransientRecorderConfigurations configurations;
                Assert.True(new TrecsConfigurationDeserializer().Deserialize(new MemoryStream(model.ToArray()), out configurations));
                var configuration = configurations.Configurations.Single();
                Assert.Equal(2u, configuration.NumDec);
                Assert.Equal(1000u, configuration.MinSamplingInterval);
            }
        }

        // The batch device with the PEC recorder service, registered as the AC 800PEC controller plugin does.
        internal sealed class BatchWithRecorderService : Autofac.Module
        {
            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterModule(new BatchVirtualDeviceModule());
                builder.RegisterType<PecRecorderService>().As<IDeviceService>().WithMetadata("DeviceType", "PEC").InstancePerDependency();
            }
        }

        internal static string WriteRecorderModel(string folder)
        {
            string file = Path.Combine(folder, "recorders.xml");
            File.WriteAllText(file, "<TransientRecorderConfigurations><Version>1</Version><Configurations>"
                + "<TransientRecorderConfiguration RecorderId=\"3\" DisplayName=\"Batch recorder\" MaxMonitoredDataPoints=\"4\" MaxNumberOfSamples=\"100\""
                + " MinSamplingInterval=\"1000\" PreTriggerItemCount=\"10\" LogSize=\"1\" NumDec=\"1\" WriteToFile=\"true\">"
                + "<ConfigurationMode>" + (int)ConfigurationMode.Configurable + "</ConfigurationMode><SignalConfigs><SignalConfig>"
                + "<Channel>0</Channel><Id>7</Id><Name>Speed</Name><Unit>rpm</Unit><DataType>" + (int)CTDataType.Double + "</DataType>"
                + "</SignalConfig></SignalConfigs></TransientRecorderConfiguration></Configurations></TransientRecorderConfigurations>");
            return file;
        }
    }
}
