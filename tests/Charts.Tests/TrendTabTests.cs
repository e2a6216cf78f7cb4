using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension;
using Xunit;

namespace Charts.Tests
{
    // The trend tab base (023) every trend tab builds on: loaded logs fill one "Log n" tab each; the toolbar
    // switches the legend and the range measure, and the measure labels follow the chart cursor.
    public class TrendTabTests : IDisposable
    {
        private readonly DateTime _t0 = new DateTime(2026, 3, 4, 5, 6, 7);
        private readonly string _folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "charts-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            System.IO.Directory.Delete(_folder, true);
        }

        private sealed class Tab : TrendModuleBase
        {
            public Tab(ILogInfoControlProvider logInfo) : base(new Editors(), logInfo, null)
            {
                DeviceManager = (IDeviceManager)new Device().GetTransparentProxy();
            }

            public void Load(params LogGroupInfo[] logs)
            {
                LoadOfflineFiles(logs, Chart.Configuration.MaximumRange, null);
            }

            public TrendConfiguration Current { get { return Configuration; } }
            public ScrollableTrendingChart TrendChart { get { return Chart; } }
        }

        private sealed class Editors : IEditorProvider
        {
            public INumericEditorDialog GetNumericEditorDialog(CTDataType dataType) { return null; }
            public ITextEditorDialog GetTextEditorDialog() { return null; }
            public IListEditorDialog GetListEditorDialog() { return null; }
            public IExportLogsDialog GetExportLogsDialog(string targetFile, string description) { return new ExportDialog(targetFile); }
        }

        // The save dialog of the editor provider, answering OK with the name it suggests.
        private sealed class ExportDialog : IExportLogsDialog
        {
            private readonly string _target;
            public ExportDialog(string target) { _target = target; }
            public DialogResult ShowExportDialog() { return DialogResult.OK; }
            public string FolderName { get { return System.IO.Path.GetDirectoryName(_target); } }
            public string FileName { get { return System.IO.Path.GetFileName(_target) + ".logs"; } }
            public string Remarks { get { return string.Empty; } }
            public string Text { get; set; }
            public string[] Mru { get; set; }
            public void Dispose() { }
        }

        // The active controller, of which the tab reads only the id.
        private sealed class Device : RealProxy
        {
            public Device() : base(typeof(IDeviceManager)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(call.MethodName == "get_DeviceId" ? "pec1" : null, null, 0, call.LogicalCallContext, call);
            }
        }

        private LogGroupInfo Log(string name)
        {
            var group = new LogGroup(1, name);
            var log = new DataPointLog(new DataPoint(new DataPointDescriptor(100) { DataType = CTDataType.Double, Name = "speed" }), 0, false);
            for (int sample = 0; sample < 5; sample++)
                log.AddItem(new DataPointValueItem(sample, _t0.AddMilliseconds(500 * sample)));
            group.Add(log);
            var info = new LogGroupInfo(group, new DeviceInformationBase { DeviceName = "PEC 1", DeviceId = "pec1" });
            info.Refresh();
            return info;
        }

        private static ToolStripItem Tool(Control tab, string key)
        {
            return Descendants(tab).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        // A settings-menu item: the Infragistics stand-in builds a toolbar's popup menu from the instance's own (empty)
        // tool list, so the item is clicked the way the toolbars manager raises it.
        private static void MenuClick(Control tab, string key)
        {
            var manager = (UltraToolbarsManager)typeof(TrendModuleBase).GetField("trendToolbarManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tab);
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(manager, new object[] { manager.Tools[key] });
        }

        private static void Choose(Control tab, string key, string value)
        {
            var box = (ToolStripComboBox)Tool(tab, key);
            box.SelectedIndex = box.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => (string)i.DataValue == value);
        }

        private void ShowTab(Action<Tab> act)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new WinFormsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.RegisterModule(new DefaultLogBrowserExtensionPluginPectool());
            using (var container = builder.Build())
            using (var form = new Form { Width = 900, Height = 600 })
            {
                container.Resolve<ICTEnvironment>();
                container.Resolve<ApplicationDataPathSettingsProvider>().Model.ApplicationDataPath = _folder;
                var tab = new Tab(container.Resolve<ILogInfoControlProvider>()) { Dock = DockStyle.Fill };
                form.Controls.Add(tab);
                form.Show();
                act(tab);
            }
        }

        // Answers the next modal dialog of the given type once it is open.
        private static void WhenOpen(string type, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);
                if (dialog == null || !dialog.Visible) return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        private static T Named<T>(Control parent, string name) where T : Control
        {
            return Descendants(parent).OfType<T>().Single(c => c.Name == name);
        }

        [Fact]
        public void LogsFillOneTabEachAndTheToolbarSwitchesLegendAndRangeMeasure()
        {
            ShowTab(tab =>
            {
                tab.Load(Log("first"), Log("second"));

                Assert.Equal(new[] { "Log 1", "Log 2" }, Enumerable.Range(0, tab.TrendingTabs.Tabs.Count).Select(i => tab.TrendingTabs.Tabs[i].Text));
                Assert.Equal("first", tab.LogInfo.Data.Name);
                tab.TrendingTabs.Tabs[1].Selected = true;
                Assert.Equal("second", tab.LogInfo.Data.Name);
                Assert.True(tab.TrendChart.ChartWrapper.ChartAreas.Single().Series.Single().VisibleCount > 1);

                Choose(tab, "Legend", "LegendLeft");
                Assert.Equal(Orientation.Vertical, tab.Current.LegendConfiguration.Orientation);
                Choose(tab, "Legend", "HideLegend");
                Assert.False(tab.Current.LegendConfiguration.IsEnabled);

                Tool(tab, "TimeMeasure").PerformClick();
                Assert.Equal(CursorMode.Range, tab.Current.CursorMode);
                var cursor = tab.TrendChart.ChartWrapper.XAxis.Cursor;
                cursor.IsSelectingEnabled = true;
                cursor.IsVisible = true;
                cursor.SelectedRange.Update(_t0.AddMilliseconds(500), _t0.AddMilliseconds(1500));
                Assert.Equal(_t0.AddMilliseconds(500).ToString("HH:mm:ss.fffffff"), Tool(tab, "Start").Text);
                Assert.Equal(_t0.AddMilliseconds(1500).ToString("HH:mm:ss.fffffff"), Tool(tab, "Stop").Text);
                Assert.NotEqual(string.Empty, Tool(tab, "Range").Text);
            });
        }

        [Fact]
        public void GroupConfigurationDialogSetsTheGroupScale()
        {
            ShowTab(tab =>
            {
                tab.Load(Log("first"));
                WhenOpen("GroupConfigurationDialog", dialog =>
                {
                    var tabs = Named<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dialog, "groupTabs");
                    tabs.Tabs[1].Selected = true;
                    Named<CheckBox>(dialog, "chkGroupEnabled").Checked = true;
                    Named<Control>(dialog, "txtMinScale").Text = "-5";
                    Named<Control>(dialog, "txtMaxScale").Text = "20";
                    Named<Button>(dialog, "btnOk").PerformClick();
                });

                Tool(tab, "GroupConfiguration").PerformClick();

                var group = tab.LogInfo.VirtualGroups.GetByGroupIndex(0).Configuration;
                Assert.True(group.Enabled);
                Assert.Equal(-5, group.ScaleConfiguration.YAxisRange.Start);
                Assert.Equal(20, group.ScaleConfiguration.YAxisRange.End);
            });
        }

        [Fact]
        public void SignalConfigurationFromTheLegendRenamesTheSignal()
        {
            ShowTab(tab =>
            {
                tab.Load(Log("first"));
                var legend = Descendants(tab).OfType<TrendLegend>().Single();
                WhenOpen("SignalConfigurationDialog", dialog =>
                {
                    Named<Control>(dialog, "displayedSignalNameTextBox").Text = "Motor speed";
                    Named<Button>(dialog, "btnOk").PerformClick();
                });

                ((ToolStripMenuItem)typeof(TrendLegend).GetField("configureSignalToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(legend)).PerformClick();

                Assert.Equal("Motor speed", tab.Current.GetOrCreateSignalConfiguration(tab.LogInfo.LogEntries[0], false).DisplayedName);
            });
        }

        [Fact]
        public void LogInfoDialogSummarisesTheShownLog()
        {
            using (var dialog = new TrendLogGroupInfoDialog(Log("first")))
            {
                Assert.Equal("1", Named<Control>(dialog, "txtNumberOfLogs").Text.Trim());
                Assert.Equal("[5 - 5]", Named<Control>(dialog, "txtNumberOfSamples").Text.Trim());
                Assert.Equal(_t0.AddSeconds(2).ToString("dd.MM.yyyy  HH:mm:ss"), Named<Control>(dialog, "txtLastTimeStamp").Text.Trim());
            }
        }

        // Settings menu: the tab's formatting is saved to the trending configuration folder, changed, loaded back
        // through the log browser, and cleared back to what the tab had before the load. The folder is written
        // "<config>\Trending\<module>", so under Mono this needs MONO_IOMAP=all (as .ci/run sets it).
        [Fact]
        public void ChartFormattingIsSavedLoadedAndCleared()
        {
            ShowTab(tab =>
            {
                tab.Load(Log("first"));
                Tool(tab, "ShowHideMarkers").PerformClick();
                Choose(tab, "Legend", "LegendLeft");
                MenuClick(tab, "SaveSettings");
                tab.TrendChart.ShowMarkers = false;
                Choose(tab, "Legend", "LegendTop");
                Assert.False(tab.Current.ShowMarkers);

                WhenOpen("LogBrowserDialog", dialog =>
                {
                    var logs = Named<DataGridView>(dialog, "logGrid");
                    if (logs.Rows.Count > 0) logs.Rows[0].Selected = true;
                    var ok = Named<Button>(dialog, "btnOk");
                    if (ok.Enabled) ok.PerformClick(); else dialog.DialogResult = DialogResult.Cancel;
                });
                MenuClick(tab, "LoadSettings");

                Assert.True(tab.Current.ShowMarkers);
                Assert.Equal(Orientation.Vertical, tab.Current.LegendConfiguration.Orientation);
                MenuClick(tab, "ClearSettings");
                Assert.False(tab.Current.ShowMarkers);
                Assert.Equal(Orientation.Horizontal, tab.Current.LegendConfiguration.Orientation);
            });
        }

        // Time measure pressed: the chart cursor selects a range, and the labels show its start and end.
        [Fact]
        public void TimeMeasurePressedMeasuresTheRangeSelectedOnTheChart()
        {
            ShowTab(tab =>
            {
                tab.Load(Log("first"));
                tab.TrendingTabs.Tabs[0].Selected = true;

                Tool(tab, "TimeMeasure").PerformClick();
                var cursor = tab.TrendChart.ChartWrapper.XAxis.Cursor;
                cursor.IsVisible = true;
                cursor.SelectedRange.Update(_t0.AddMilliseconds(500), _t0.AddMilliseconds(1500));
                Assert.Equal(_t0.AddMilliseconds(1500).ToString("HH:mm:ss.fffffff"), Tool(tab, "Stop").Text);
            });
        }
    }
}
