using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinTabControl;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Modules.Configurator;
using RENLEZA.Win.UI.Modules.Configurator.Controls;
using RENLEZA.Win.UI.Modules.Configurator.GridView;
using Xunit;

namespace Tabs.Tests
{
    // Configurator tab (069) on an online controller node: the tab built as its plug-in registers it, just behind the licence
    // check, shows the controller info and the software configuration (IP ports, SYS commands, components, component tabs)
    // the controller stand-in holds on its flash.
    public class ConfiguratorTabTests
    {
        [Fact]
        public void ConfiguratorTabShowsTheControllersInfoAndSoftwareConfiguration()
        {
            string flash = TabJobsTests.TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "sys", "config"));
            Directory.CreateDirectory(Path.Combine(flash, "project"));
            File.WriteAllText(Path.Combine(flash, "sys", "release.txt"), "5.1.1.4/77");
            File.WriteAllText(Path.Combine(flash, "project", "MSVersion.xml"), "<MSVersion><Software><MSApp Description=\"Traction\" Version=\"1.2\"/></Software></MSVersion>");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "FpgaConfig.xml"), "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>"
                + "<Command Routine=\"FPGA_WriteConfig\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"FPGA\" Arg0=\"0x1\" /></Commands></Configuration>");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "SoftwareConfig.xml"), "<Configuration><Header Name=\"startup\" Descr=\"Software configuration\" /><Components>"
                + "<Component Name=\"SYS\" Descr=\"System\" Installed=\"1\" /><Component Name=\"CIT\" Descr=\"ControlIT\" Installed=\"1\" /></Components><Commands>"
                + "<Command Routine=\"SOAP_Init\" Execute=\"1\" EvalRet=\"1\" Component=\"SYS\" Arg0=\"8080\" />"
                + "<Command Routine=\"AC_Init\" Execute=\"1\" EvalRet=\"1\" Component=\"CIT\" Arg0=\"80\" Arg1=\"90\" /></Commands></Configuration>");
            using (Process process = DiagnosticsSubTabsTests.StartStandIn(flash, EventsOnlineTests.FreePorts(), new ConcurrentQueue<string>()))
            using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
            using (var form = new Form())
            {
                try
                {
                    pec.Open();
                    pec.ReadConfig();
                    using (IContainer container = Container())
                    {
                        Control module = Show(container, form, pec);
                        Application.DoEvents();

                        var info = (DataTable)((DataGridView)module.Controls.Find("dataGridViewControllerInfo", true).Single()).DataSource;
                        Assert.Equal(new[] { "PEC800", "5.1.1.4/77", "Traction", "1.2" }, info.Rows.Cast<DataRow>().Select(r => (string)r["Value"]));
                        IPortConfiguration port = Rows<IPortConfiguration>(module, "ipGrid").First(); // the stand-in's own network port
                        Assert.Equal("127.0.0.1/255.0.0.0", port.Ip + "/" + port.Netmask);
                        Assert.Equal(new[] { "SOAP Server" }, Rows<CommandItem>(module, "generalGrid").Select(c => c.Description));
                        Assert.Contains("CIT", Rows<ComponentConfiguration>(module, "_componentsGrid").Select(c => c.ComponentName));
                        var tabs = module.Controls.OfType<UltraTabControl>().Single();
                        Assert.Contains(tabs.Tabs.Cast<UltraTab>(), t => t.Text == "CIT");
                        string error = null; // store asks the tab to validate its pages first
                        Assert.True(((IConfigViewProvider)module).ValidateConfigView(pec, ref error));
                    }
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        // A licence with the FPGA page but without the software configuration page: the FPGA page stays on the tab.
        [Fact]
        public void FpgaPageStaysWithoutTheSoftwareConfigurationPage()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new ConfiguratorPlugin());
            builder.RegisterInstance<IAvailabilitySource>(new Without("PecTool/Configurator/SoftwareConfig"));
            using (IContainer container = builder.Build())
            using (var form = new Form())
            {
                Control module = Show(container, form, null);
                var tabs = module.Controls.OfType<UltraTabControl>().Single();
                Assert.Equal(new[] { "tabPageControllerInfo", "tabPageFpgaConfig" }, tabs.Tabs.Cast<UltraTab>().Select(t => t.Key));
            }
        }

        private sealed class Without : IAvailabilitySource
        {
            private readonly string _missing;
            public Without(string missing) { _missing = missing; }
            public bool IsAvailable(string key) { return key != _missing; }
        }

        // The configurator tab's container as its plug-in registers it, just behind the licence check.
        internal static IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new ConfiguratorPlugin());
            builder.RegisterInstance<IAvailabilitySource>(new DiagnosticsSubTabsTests.Granted());
            return builder.Build();
        }

        // The tab shown on the form, on the online controller node of the open target.
        internal static Control Show(IContainer container, Form form, PECConfigurator.BL.Core.Target.IPecTarget pec)
        {
            var module = (Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(p => p.ModuleId == "PecTool/Configurator").GetModule();
            form.Controls.Add(module);
            form.Show();
            // Mono's grid takes no font from the grid for a cell style set without one (as .NET does): lend it one
            foreach (DataGridView grid in Grids(module))
                grid.RowsDefaultCellStyle.Font = grid.Font;
            ((IPecTargetSink<ICombinedPecTarget>)module).UpdateView(new DiagnosticsSubTabsTests.OnlineNode(null, pec));
            return module;
        }

        private static IEnumerable<DataGridView> Grids(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => (c is DataGridView ? new[] { (DataGridView)c } : Enumerable.Empty<DataGridView>()).Concat(Grids(c)));
        }

        private static IEnumerable<T> Rows<T>(Control module, string grid)
        {
            return ((IEnumerable<object>)((DataGridView)module.Controls.Find(grid, true).Single()).DataSource).Cast<T>();
        }
    }
}
