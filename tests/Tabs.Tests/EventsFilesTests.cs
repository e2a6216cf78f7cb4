using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Environment;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using Xunit;

namespace Tabs.Tests
{
    public class EventsFilesTests
    {
        // Events tab (078) on a controller online (the stand-in, three events in its log): "Save" writes the events as .bin and
        // "Export" as CSV (through their save dialogs); filtered by a date after the last event, the log shows the events just before it.
        [Fact]
        public void EventsTabSavesExportsAndFiltersByDate()
        {
            string flash = TabJobsTests.TempFolder(), folder = TabJobsTests.TempFolder(), bin = Path.Combine(folder, "ev.bin"), csv = Path.Combine(folder, "ev.csv");
            Directory.CreateDirectory(Path.Combine(flash, "log"));
            File.WriteAllLines(Path.Combine(flash, "log", "events.txt"), new[] { "1;1;Overspeed;SoapEventClass-Trip;SoapEventTrigger-Raising",
                "2;1;Fan warning;SoapEventClass-Warning;SoapEventTrigger-Raising", "3;0;Gone;SoapEventClass-Alarm;SoapEventTrigger-Falling" });
            int port = EventsOnlineTests.FreePorts();
            using (TabJobsTests.StandIn(flash, port))
            using (IContainer container = EventsOnlineTests.Container())
            {
                ICTEnvironment environment = container.Resolve<ICTEnvironment>();
                using (PecManager manager = EventsOnlineTests.Online(environment, port))
                using (var form = new Form())
                {

                    var module = (EventsModule)container.Resolve<IModuleProvider>().GetModule();
                    module.Dock = DockStyle.Fill;
                    form.Controls.Add(module);
                    form.Show();
                    var log = (PecToolDeviceEventLog)module.Controls.Find("eventLog", true).Single();
                    EventsOnlineTests.Pump(() => log.GridHandler.Items != null && log.GridHandler.Items.Count == 3);

                    using (FileDialogs.Answer(bin, csv))
                    {
                        Click(module, "SaveEventData");
                        Click(module, "ExportEventData");
                    }
                    Assert.True(new FileInfo(bin).Length > 0);
                    Assert.Contains("Fan warning", File.ReadAllText(csv));

                    module.FilterByDate(DateTime.Now.AddHours(1), 2);
                    EventsOnlineTests.Pump(() => log.GridHandler.Items.Count == 2);
                    Assert.Equal(new[] { "Fan warning", "Gone" }, log.GridHandler.Items.Select(e => e.EventDescriptor.Name));
                }
            }
        }

        // Saving opens the chosen folder in the file manager afterwards, which a machine without one refuses.
        private static void Click(EventsModule module, string key)
        {
            try { typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(module.Tools()[key], null); }
            catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
        }
    }
}
