using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autofac;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Units;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel;
using VirtualDevices.Tests;
using Xunit;

namespace Modules.Tests
{
    // 084: a .pectoolbatch generated from the recorders of a connected batch device (the generator tab's
    // view model; its save dialog is WPF), read back as the main program reads it, and executed on the device.
    public class BatchExecutionTests
    {
        [Fact]
        public void BatchFileIsGeneratedFromTheSelectedRecordersOfBatchDevices()
        {
            using (var device = ConnectedDevice())
            {
                var batch = ReadBack(Generate(Registry(device)));

                var command = batch.BatchCommands.Single();
                Assert.Equal(device.Manager.DeviceId, command.DeviceId);
                var recorder = command.TrecConfigurations.Single();
                Assert.Equal(3, recorder.RecorderId);
                Assert.Equal("Batch recorder", recorder.Name);
                Assert.Equal(7u, recorder.SignalConfigs.Single().Id);
            }
        }

        [Fact]
        public void ExecutedBatchConfiguresTheDeviceRecordersAndLeavesItsService()
        {
            using (var device = ConnectedDevice())
            {
                var registry = Registry(device);
                var batch = Generate(registry);
                batch.BatchCommands[0].TrecConfigurations[0].LogSize = 50;

                var execution = new ExecuteBatchViewModel(ReadBack(batch), closed => { }, registry);
                for (int i = 0; i < 200 && !execution.IsExecuted.Value; i++) Thread.Sleep(100);

                Assert.True(execution.IsExecuted.Value);
                var node = execution.CommandNodes.Single();
                Assert.Equal(string.Empty, node.Message.Value ?? string.Empty);
                Assert.True(node.IsCorrect.Value);
                Assert.Contains("LogSize=\"50\"", File.ReadAllText(Path.Combine(device.Folder, "recorders.xml")));
                Assert.False(((DisposableBase)device.Manager.ServiceProvider.GetDeviceService<ITrecManager>()).IsDisposed);
            }
        }

        // A batch device without the transient recorder service is listed by the generator, with no recorders.
        [Fact]
        public void GeneratorListsABatchDeviceWithoutARecorderService()
        {
            using (var device = new RunningDevice(new BatchVirtualDeviceModule(), "SoapContractManager_Batch_Device", (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", BatchTests.WriteRecorderModel(folder))))
            using (var generator = new BatchGeneratorViewModel(Registry(device)))
            {
                Assert.Empty(generator.Nodes.Single().TransientRecorderNodes);
            }
        }

        private static RunningDevice ConnectedDevice()
        {
            var device = new RunningDevice(new BatchTests.BatchWithRecorderService(), "SoapContractManager_Batch_Device", (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", BatchTests.WriteRecorderModel(folder)));
            var connected = new ManualResetEvent(false);
            device.Manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
            device.Manager.Connect();
            Assert.True(connected.WaitOne(20000));
            return device;
        }

        private static IDeviceRegistry Registry(RunningDevice device)
        {
            var registry = new DeviceRegistry(new Lazy<IEnumerable<IDeviceFactory>>(() => new IDeviceFactory[0]), new Lazy<IUnitHandler>[0]);
            registry.RegisterDevice(device.Manager);
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            return registry;
        }

        // What the generator's OK command serializes after its save dialog: the selected recorders of each batch device.
        private static Batch Generate(IDeviceRegistry registry)
        {
            using (var generator = new BatchGeneratorViewModel(registry))
            {
                generator.Nodes.Single().TransientRecorderNodes.Single().IsSelected = true;
                return (Batch)typeof(BatchGeneratorViewModel).GetMethod("BatchConfigurationFromDeviceNodes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(generator, null);
            }
        }

        private static Batch ReadBack(Batch batch)
        {
            var file = new MemoryStream();
            Assert.True(new BatchWiter().WriteBatch(batch, file));
            return new BatchReader().ReadBatch(new MemoryStream(file.ToArray()));
        }
    }
}
