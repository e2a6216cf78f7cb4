using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time;
using Xunit;

namespace Tabs.Tests
{
    public class DeviceDiagnosticsTests
    {
        // Device Diagnostics tab (070): the sub-tab plug-ins register their providers, the host's module provider picks
        // the licensed ones and shows them in its fixed order (Time, SWVersions, ResourceInfo, CitLog, TerminalOutput,
        // ControllerLoad); an unlicensed sub-tab is left out.
        [Fact]
        public void SubTabsOfThePluginsAreShownInTheHostsOrder()
        {
            var builder = new ContainerBuilder();
            foreach (var plugin in new Autofac.Module[] { new TerminalOutputPlugin(), new CitLogPlugin(), new TimeUIPlugin(), new SwVersionsPlugin(), new DeviceDiagnosticsHostPlugin() })
                builder.RegisterModule(plugin);
            builder.RegisterInstance(new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()));
            builder.RegisterInstance<IAvailabilitySource>(new Licence("PecTool/DeviceDiagnostics/CitLog"));
            using (var container = builder.Build())
            {
                var host = (Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(p => p.ModuleId == "PecTool/DeviceDiagnostics").GetModule();
                var tabs = Find<UltraTabControl>(host).Tabs.Cast<UltraTab>().Select(t => t.Key);
                Assert.Equal(new[] { "Time", "SWVersions", "TerminalOutput" }, tabs);
            }
        }

        // Save and Export on a sub-tab before any controller node was shown: there is nothing to save, and nothing happens.
        [Fact]
        public void SaveAndExportWithoutAControllerDoNothing()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new SwVersionsPlugin());
            builder.RegisterModule(new DeviceDiagnosticsHostPlugin());
            builder.RegisterInstance(new AppEnvironmentSettingsProvider(new ApplicationDataPathSettingsProvider()));
            builder.RegisterInstance<IAvailabilitySource>(new Licence(null));
            using (var container = builder.Build())
            {
                var host = (Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(p => p.ModuleId == "PecTool/DeviceDiagnostics").GetModule();
                var toolbars = (UltraToolbarsManager)DiagnosticsSubTabsTests.Node.Field(host, "ultraToolbarsManager1");
                foreach (var key in new[] { "SaveDeviceDiagnostics", "ExportDeviceDiagnostics" })
                    typeof(ToolBase).GetMethod("Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toolbars.Tools[key], null);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                var found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private sealed class Licence : IAvailabilitySource
        {
            private readonly string _missing;
            public Licence(string missing) { _missing = missing; }
            public bool IsAvailable(string key) { return key != _missing; }
        }
    }
}
