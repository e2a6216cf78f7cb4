using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using FlashUtility.UI;
using RENLEZA.Win.UI.Common.MainTabs;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")]
    public partial class FlashUtilityTabTests : IDisposable
    {
        private readonly string _compactFlash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StandIn _pec;

        public FlashUtilityTabTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
            Directory.CreateDirectory(Path.Combine(_compactFlash, "PcConfImg"));
            Directory.CreateDirectory(Path.Combine(_compactFlash, "PcRunImg"));
            File.WriteAllText(Path.Combine(_compactFlash, "PcConfImg", "App.conf"), "configuration image");
            File.WriteAllText(Path.Combine(_compactFlash, "PcRunImg", "App.rrsXml"), "<rrs/>");
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", _compactFlash);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", null);
            Directory.Delete(_compactFlash, true);
        }

        // Flash Utility tab (093 on 092) on an online controller node: "Download" with OPC data ticked writes the application
        // and its zipped OPC data to the controller; "Delete" with "Reboot" ticked stops the application, deletes it and
        // reboots the controller.
        [Fact]
        public void ApplicationWithOpcDataIsDownloadedThenDeletedWithReboot()
        {
            var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pecTarget.Open();
            var updateManager = new UpdateManager(new PecTargetList(), new OperationRunner());
            var provider = new FlashUtilityProvider(new Lazy<IStatusControl>(() => new Status()), new Lazy<UpdateManager>(() => updateManager));
            using (var form = new Form())
            {
                var tab = (Control)provider.GetModule();
                form.Controls.Add(tab);
                form.Show();
                ((IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new OnlinePec(pecTarget));

                Application.DoEvents();
                Find<CheckBox>(tab, "cbDownloadOPC").Checked = false; // the user ticks it
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find<CheckBox>(tab, "cbDownloadOPC"), new object[] { EventArgs.Empty });
                Find<CheckBox>(tab, "ckboxReboot").Checked = false;
                Find<Button>(tab, "btnCITapplDownload").PerformClick();
                Wait(() => _pec.Read("flash/project/ContrIT/RunImg/OpcData.zip") != null && Directory.GetFiles(Path.Combine(_pec.Flash, "project/ContrIT/ConfImg"), "App.conf*").Any());
                Wait(() => Find<Button>(tab, "btnCITapplDelete").Enabled);

                Func<string, int> count = call => _pec.Calls.Count(c => c.EndsWith(call)); // (the stand-in serves the other tests of the collection too)
                int stops = count("SOAP 19080 StopApplication"), reboots = count("reboot") + count(" Reboot");
                Find<CheckBox>(tab, "ckboxReboot").Checked = true;
                Find<Button>(tab, "btnCITapplDelete").PerformClick();
                Wait(() => count("reboot") + count(" Reboot") > reboots);
                Assert.True(count("SOAP 19080 StopApplication") > stops);
                Assert.Empty(Directory.GetFiles(Path.Combine(_pec.Flash, "project/ContrIT/ConfImg")));
            }
        }

        private static T Find<T>(Control tab, string name) where T : Control
        {
            return (T)tab.Controls.Find(name, true).Single();
        }

        private void Wait(Func<bool> condition)
        {
            for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(30); Thread.Sleep(10))
                Application.DoEvents();
            Assert.True(condition(), string.Join("|", _pec.Calls) + string.Join(",", Directory.GetFiles(_pec.Flash, "*", SearchOption.AllDirectories)) + string.Join("#", Application.OpenForms.Cast<Form>().Select(f => f.Text + ":" + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Text)))));
        }

        // The main window's status bar: the tab reports its steps there.
        internal sealed class Status : IStatusControl
        {
            public event EventHandler StatusWorking { add { } remove { } }
            public event EventHandler StatusIdle { add { } remove { } }
            public void AddEntry(string id, int value, int max, string info, string tooltip, bool hideProgress) { }
            public void RemoveEntry(string id) { }
            public void UpdateEntry(string id, string info) { }
            public void IncreaseMaximum(string id, int value) { }
        }

        private sealed class OnlinePec : CombinedPecTarget, IOnlineCombinedPecTarget
        {
            public OnlinePec(PECConfigurator.BL.Core.Target.IPecTarget pec, RENLEZA.Core.Platform.Devices.IDeviceManager deviceManager = null) : base(pec) { DeviceManager = deviceManager; }
            public RENLEZA.Core.Platform.Devices.IDeviceManager DeviceManager { get; }
            public void SaveRuntimeData(string targetZipFile) { }
            public void Reconnect(UpdateManager updateManager) { }
        }
    }
}
