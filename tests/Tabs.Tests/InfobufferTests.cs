using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DRAVEVIO.CT.UI.Infobuffer.Common;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800PecOffline.Services;
using RENLEZA.Devices.Services.Infobuffer;
using Xunit;

namespace Tabs.Tests
{
    public class InfobufferTests
    {
        // The Info Buffer tab (030 ModuleHandler) on an offline controller (051): opening a saved .bin lists its entries,
        // only "open" is offered, and the CSV export writes one line per entry.
        [Fact]
        public void OfflineInfobufferFileIsListedAndExportedAsCsv()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tabs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var saved = new DeviceInfobufferEntryCollection();
            saved.Add(new InfobufferEntry("1", 1, new DateTime(2026, 1, 2, 3, 4, 5), "Power up", "Controller started", 7, 0.5, 0x1F));
            saved.Add(new InfobufferEntry("2", 2, new DateTime(2026, 1, 2, 3, 4, 6), "Link down", "Fibre 2", 1, 0, 0x20));
            string bin = Path.Combine(folder, "Infobuffer.bin");
            using (var file = File.Create(bin))
                new BinaryFormatter().Serialize(file, saved);

            var provider = new PecOfflineProvider();
            using (var manager = (IDisposable)provider.CreateManager(provider.GetDefaultConfiguration(PecOfflineManager.ManagerId)))
            {
                var ui = new FakeInfobufferUi();
                var handler = new ModuleHandler(ui);
                handler.UpdateCombinedPecTarget((IDeviceManager)manager, null);
                handler.ValidateCommandAvailability();
                Assert.Equal(new bool?[] { true, false, false }, new[] { ui.Open, ui.Clear, ui.Refresh });

                var service = ((IDeviceManager)manager).ServiceProvider.GetDeviceService<IDeviceInfobufferService>();
                service.Deserialize(bin);
                Assert.Equal(new[] { "Power up", "Link down" }, ui.Listed.ConvertAll(e => e.Message));

                string csv = Path.Combine(folder, "infobuffer.csv");
                service.WriteCsvData(csv);
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(3, lines.Length);
                Assert.Equal("1;2026-01-02 03:04:05.0000000;Power up;Controller started;0x1F;7;0.5", lines[1]);
            }
        }

        private sealed class FakeInfobufferUi : IInfobufferUI
        {
            public List<IInfobufferEntry> Listed = new List<IInfobufferEntry>();
            public bool? Open, Clear, Refresh;

            public void ListEntriesAndRefresh(DeviceInfobufferEntryCollection entries)
            {
                Listed = new List<IInfobufferEntry>();
                foreach (IInfobufferEntry entry in entries)
                    Listed.Add(entry);
            }

            public bool OpenInfobufferFileEnabled { set { Open = value; } }
            public bool ClearInfobufferEnabled { set { Clear = value; } }
            public bool RefreshEnabled { set { Refresh = value; } }
            public void Dispose() { }
        }
    }
}
