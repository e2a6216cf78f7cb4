using System;
using System.IO;
using System.Linq;
using System.Threading;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using Xunit;

namespace VirtualDevices.Tests
{
    // The snapshot device (011/012 over 010): registered by its module, started from tiny files, served over SOAP
    // on 127.0.0.1 from port 8888 and used by the PEC device manager (050) and the SOAP client (007).
    public class SnapshotDeviceTests
    {
        internal const string SnapshotManagerId = "SoapContractManager_Snapshot_Device";

        [Fact]
        public void PecManagerConnectsToTheStartedSnapshotDevice()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                DeviceEventArgs status = null;
                var reported = new ManualResetEvent(false);
                device.Manager.StatusChange += (s, e) => { status = e; reported.Set(); };

                device.Manager.Connect();

                Assert.True(reported.WaitOne(20000));
                device.Client.Url = "http://127.0.0.1:" + device.Configuration.SoapPort;
                Assert.Equal(DeviceStatusCode.Ok, status.StatusCode);
                Assert.True(device.Manager.IsInitialized);
                Assert.InRange(device.Configuration.SoapPort, 8889, 65535);
                Assert.Equal("1.1", device.Client.GetRelease());
                Assert.Equal(SnapshotManagerId, device.Client.GetControllerType());
            }
        }

        [Fact]
        public void SignalsAreReadWrittenAndStoredBackToTheLogFile()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                bool input, more;
                FullSignalInfo[] inputs, outputs;
                device.Client.GetAllSignals(true, 0, out input, out inputs, out more);
                device.Client.GetAllSignals(false, 0, out input, out outputs, out more);
                var all = inputs.Concat(outputs).ToArray();
                ShortSignalInfo[] read;
                device.Client.GetSignalValuesShort(new uint[] { 7, 8 }, out read);
                WriteSignalInfo[] written;
                device.Client.SetSignalValues(new[] { new BaseSignalInfo { uiGlobalId = 7, dValue = 55, eType = DataTypes.SoapDtDouble } }, out written);
                bool stored = device.Client.StoreSignals();

                Assert.Contains(all, s => s.uiGlobalId == 7 && s.sName == "Speed" && s.eType == DataTypes.SoapDtDouble);
                Assert.Contains(all, s => s.uiGlobalId == 8 && s.eType == DataTypes.SoapDtInt16);
                Assert.Equal(42, read.Single(s => s.uiGlobalId == 7).dValue);
                Assert.Equal(3, read.Single(s => s.uiGlobalId == 8).dValue);
                Assert.Equal(55, written.Single().dWrittenValue);
                Assert.True(stored);
                Assert.StartsWith("55;", File.ReadAllText(device.LogFile));
            }
        }

        [Fact]
        public void SimulatedEventsAreRaisedAndInformationEventsWaitAsPending()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                var raised = Enumerable.Range(0, 2).SelectMany(i =>
                {
                    Thread.Sleep(1100);
                    return device.Client.ReadEventBuffer(0, true).pEventVectorEB ?? new EventEB[0];
                }).ToArray();
                EventPSE[] pending = device.Client.GetPendingEvents(true);

                Assert.Equal(10u, raised.Single().id);
                Assert.Equal(11u, pending.Single().id);
            }
        }

        [Fact]
        public void ControllerLoadCyclesThroughTheLoadSnapshots()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                var loads = Enumerable.Range(0, 3).Select(i => device.Client.GetControllerLoad().fTotalLoad).ToArray();

                Assert.Equal(2, loads.Distinct().Count());
                Assert.Equal(loads[0], loads[2]);
                Assert.Contains(2000f, loads); // total load on the wire in % x100, as the items
            }
        }

        [Fact]
        public void RecordersAreListedConfiguredAndRead()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                TransRec[] transient = device.Client.ListTransRecs();
                TransRec configurable = transient.First(t => t.StaticConfig.eRecorderMode == TransRecMode.ConfigurableMode);
                uint id = configurable.StaticConfig.uiRecorderId;
                device.Client.ConfigureTransRecCfg(id, new TransRecConfigCfg
                {
                    SampleConfig = new TransRecSampleConfig { uiNumSamples = 10, uiNumDec = 1, uiNumPretrig = 2 },
                    SignalConfig = new[] { new TransRecSignalConfigShort { bEnabled = true, uiChannel = 0, uiGlobalId = 7 } },
                    TriggerConfig = new TransRecSignalConfigShort[0],
                });
                device.Client.TriggerTransRec(id);
                TransRec triggered = device.Client.ListTransRecs().Single(t => t.StaticConfig.uiRecorderId == id);
                TransRecRecord record = device.Client.ReadTransRecFile(id, triggered.Records.Single().uiFileNumber);
                TrendRec[] trend = device.Client.ListTrendRecs();
                TrendRecRecord trendRecord = device.Client.ReadTrendRec(trend[0].StaticConfig.uiRecorderId, 0);

                Assert.Equal(6, transient.Length);
                Assert.Equal(10u, triggered.SampleConfig.uiNumSamples);
                Assert.Equal(id, record.Header.uiRecorderId);
                Assert.Equal(7u, record.SignalConfig.Single().uiGlobalId);
                Assert.Equal(6, trend.Length);
                Assert.NotNull(trendRecord);
            }
        }

        // Trend recorder read with two signals: each signal's samples start at the same time, not where the
        // previous signal's ended (010 TrendingRecorderBase).
        [Fact]
        public void TrendSamplesOfEverySignalStartAtTheSameTime()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                uint id = device.Client.ListTrendRecs()[0].StaticConfig.uiRecorderId;
                device.Client.ConfigureTrendRec(id, new TrendRecConfig
                {
                    SampleConfig = new TrendRecSampleConfig { uiNumSamples = 3, uiNumDec = 1 },
                    SignalConfig = new[]
                    {
                        new TrendRecSignalConfigShort { bEnabled = true, uiChannel = 0, uiGlobalId = 7 },
                        new TrendRecSignalConfigShort { bEnabled = true, uiChannel = 1, uiGlobalId = 8 },
                    },
                });
                byte[] timestamps = device.Client.ReadTrendRec(id, 0).Timestamps;

                Assert.Equal(48, timestamps.Length);
                Assert.Equal(timestamps.Take(24), timestamps.Skip(24)); // channel 1's three timestamps are channel 0's
            }
        }

        // A reboot rebuilds the trend and transient recorders under the ids they had (010 StaticTrendingRecorderModelProvider,
        // 011 SnapshotTransientRecorderModelProvider).
        [Fact]
        public void RecordersKeepTheirIdsAcrossAReboot()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                var before = device.Client.ListTrendRecs().Select(t => t.StaticConfig.uiRecorderId).ToArray();
                var transientBefore = device.Client.ListTransRecs().Select(t => t.StaticConfig.uiRecorderId).ToArray();
                device.Client.Reboot();

                Assert.Equal(before, device.Client.ListTrendRecs().Select(t => t.StaticConfig.uiRecorderId));
                Assert.Equal(transientBefore, device.Client.ListTransRecs().Select(t => t.StaticConfig.uiRecorderId));
            }
        }

        [Fact]
        public void EventBufferIsReadWhenTheSimulatedEventsFileHasNoEvents()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId,
                (configuration, folder) => File.WriteAllText(Path.Combine(folder, "simulated.xml"), "<events></events>")))
            {
                device.Start();
                Thread.Sleep(1100);
                EventVectorEB buffer = device.Client.ReadEventBuffer(0, true);

                Assert.Empty(buffer.pEventVectorEB ?? new EventEB[0]);
            }
        }

        [Fact]
        public void ControllerLoadIsReadAfterAMeasurementFindsFewerLoadSnapshots()
        {
            using (var device = new RunningDevice(new RandomVirtualDeviceModule(), SnapshotManagerId))
            {
                device.Start();
                device.Client.GetControllerLoad();
                File.Delete(Path.Combine(device.Folder, "load", "20.xml"));
                device.Client.TriggerLoadMeasurement();

                Assert.Equal(1000f, device.Client.GetControllerLoad().fTotalLoad);
            }
        }
    }
}
