using System;
using System.IO;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.Modules.Trending.UI;
using Xunit;

namespace Trending.Tests
{
    // Export runtime data (046) of a controller whose recorder holds a log, imported into an offline controller (051): its
    // Transient Recorder tab (022) charts the log around the recorder's trigger time, with the recorder's name.
    [Collection("CTEnvironmentPlugin.Instance")]
    public class TrecExportedLogTests
    {
        [Fact]
        public void ExportedRecorderLogKeepsItsTriggerTimeAndRecorderOffline()
        {
            string folder = Path.Combine(Path.GetTempPath(), "trecexport-" + Guid.NewGuid().ToString("N")), zip = Path.Combine(folder, "runtime.zip");
            var trigger = new DateTime(2026, 5, 6, 7, 8, 9, 40);
            var recorders = new TrecModuleTests.Recorders(null, new TrecLogInformation { DeviceId = "pec1", RecorderId = 1, FileId = 3, LogSize = 20, SamplingInterval = 20, TriggerTime = trigger })
            {
                Filler = group =>
                {
                    var log = new DataPointLog(new DataPoint(new DataPointDescriptor(10) { DataType = CTDataType.Double, Name = "signal10" }), 0, false);
                    for (int sample = 0; sample < 20; sample++)
                        log.AddItem(new DataPointValueItem((double)sample, trigger.AddMilliseconds(20 * sample - 100)));
                    group.Add(log);
                }
            };
            var controller = new VirtualController("pec1", recorders) { DataProvider = (IDeviceDataProvider)new DataProvider(id => null).GetTransparentProxy() };
            new OfflineDataProcessing().CreateSaveOfflineDataOperation(controller, zip).Execute();
            new FastZip().ExtractZip(zip, Path.Combine(folder, "runtime"), null);

            var provider = new PecOfflineProvider();
            using (var offline = provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
                TrecModuleTests.ShowTab(folder, offline, module =>
                {
                    Assert.True(((IOfflineDeviceService)offline.ServiceProvider.GetDeviceService<ITrecManager>()).LoadRuntimeData(Path.Combine(folder, "runtime")));

                    Assert.Equal(trigger, TrecModuleTests.Descendants(module).OfType<TriggerMarkTrendingChart>().Single().Settings.Timestamp);
                    var shown = (ITrecLogGroupInfo)module.LogInfo; // the time axis is labelled relative to its trigger date
                    Assert.Equal(new object[] { trigger, "recorder 1" }, new object[] { shown.TriggerDate, shown.RecorderName });
                });
            Directory.Delete(folder, true);
        }
    }
}
