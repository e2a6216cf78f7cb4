using System.IO;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Services;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using Xunit;

namespace VirtualDevices.Tests
{
    // The batch device (009): transient recorders come from a model file, which configuring rewrites;
    // its batch service hands the batch tool the model files as streams.
    public class BatchDeviceTests
    {
        private const string BatchManagerId = "SoapContractManager_Batch_Device";

        [Fact]
        public void RecorderConfigurationsAreReadFromTheModelFileAndRewrittenOnConfigure()
        {
            string modelFile = null;
            using (var device = new RunningDevice(new BatchVirtualDeviceModule(), BatchManagerId, (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", modelFile = WriteRecorderModel(folder))))
            {
                device.Start();
                TransRec recorder = device.Client.ListTransRecs().Single();
                device.Client.ConfigureTransRecCfg(recorder.StaticConfig.uiRecorderId, new TransRecConfigCfg
                {
                    SampleConfig = new TransRecSampleConfig { uiNumSamples = 50, uiNumDec = 2, uiNumPretrig = 5 },
                    SignalConfig = new[] { new TransRecSignalConfigShort { bEnabled = true, uiChannel = 0, uiGlobalId = 8 } },
                    TriggerConfig = new[] { new TransRecSignalConfigShort { bEnabled = true, uiGlobalId = 7 }, new TransRecSignalConfigShort { bEnabled = true, uiChannel = 1, uiGlobalId = 8 } },
                });
                TransientRecorderConfigurations rewritten;
                using (var stream = File.OpenRead(modelFile))
                {
                    Assert.True(new DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization.TrecsConfigurationDeserializer().Deserialize(stream, out rewritten));
                }

                Assert.Equal("Batch recorder", recorder.StaticConfig.sRecorderName);
                Assert.Equal(7u, recorder.SignalConfig.Single().uiGlobalId);
                var configuration = rewritten.Configurations.Single();
                Assert.Equal(8u, configuration.SignalConfigs.Single().Id);
                Assert.Equal(CTDataType.Int16, configuration.SignalConfigs.Single().DataType);
                Assert.Equal(50u, configuration.LogSize);
                Assert.Equal(7u, configuration.TriggerSignal.Id);
                Assert.Equal(8u, configuration.CancelSignal.Id);
            }
        }

        [Fact]
        public void BatchServiceOpensTheDeviceModelFiles()
        {
            string modelFile = null;
            using (var device = new RunningDevice(new BatchVirtualDeviceModule(), BatchManagerId, (c, folder) => c.SetPropertyValue("TransientRecordersModelFile", modelFile = WriteRecorderModel(folder))))
            {
                var service = device.Manager.ServiceProvider.GetDeviceService<IBatchService>();
                string dataModel, recorders;
                using (var reader = new StreamReader(service.OpenDataModelStream())) dataModel = reader.ReadToEnd();
                using (var reader = new StreamReader(service.OpenTransientRecordersModelStream())) recorders = reader.ReadToEnd();

                Assert.StartsWith("<snapshot><data-model>", dataModel);
                Assert.Contains("Batch recorder", recorders);
            }
        }

        private static string WriteRecorderModel(string folder)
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
