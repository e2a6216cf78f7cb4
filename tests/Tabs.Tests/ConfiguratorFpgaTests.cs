using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Infragistics.Win.UltraWinTabControl;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using Xunit;

namespace Tabs.Tests
{
    // FPGA configuration page of the Configurator tab (069) on an online controller node (the stand-in), just behind the licence
    // check: it lists the configuration items of FpgaConfig.xml; an FPGA file added for the processor module and one for an
    // I/O device (with its device link column) are stored compressed with their commands; a deleted one leaves the flash.
    public class ConfiguratorFpgaTests
    {
        [Fact]
        public void FpgaFilesAreAddedStoredAndDeleted()
        {
            string flash = TabJobsTests.TempFolder(), local = TabJobsTests.TempFolder();
            Directory.CreateDirectory(Path.Combine(flash, "sys", "config"));
            File.WriteAllText(Path.Combine(flash, "sys", "release.txt"), "5.1.1.4/77");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "FpgaConfig.xml"), "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>"
                + "<Command Routine=\"SCF_LoadModule\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"SYS\" Arg0=\"fpga.o\" />"
                + "<Command Routine=\"FPGA_ActivateDeviceLinks\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"FPGA\" Arg0=\"0x1\" /></Commands></Configuration>");
            File.WriteAllText(Path.Combine(flash, "sys", "config", "SoftwareConfig.xml"), "<Configuration><Header Name=\"startup\" Descr=\"Software configuration\" /><Components>"
                + "<Component Name=\"SYS\" Descr=\"System\" Installed=\"1\" /></Components><Commands /></Configuration>");
            File.WriteAllText(Path.Combine(local, "board.fpf"), "pm fpga image");
            File.WriteAllText(Path.Combine(local, "io.tar"), "io fpga image");
            using (Process process = DiagnosticsSubTabsTests.StartStandIn(flash, 18781, new ConcurrentQueue<string>()))
            using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
            using (var form = new Form())
            {
                try
                {
                    pec.Open();
                    pec.ReadConfig();
                    using (IContainer container = ConfiguratorTabTests.Container())
                    {
                        Control module = ConfiguratorTabTests.Show(container, form, pec);
                        Control page = Find(module, "FpgaConfigUserControl");
                        module.Controls.OfType<UltraTabControl>().Single().Tabs.Cast<UltraTab>().Single(t => t.TabPage == page.Parent).Selected = true; // the user opens the page
                        Application.DoEvents();
                        Assert.Equal(1, Grid(page, "configurationItems").Rows.Count);

                        using (FileDialogs.Answer(Path.Combine(local, "board.fpf"), Path.Combine(local, "io.tar")))
                        {
                            Click(page, "buttonAddPmFpgaFile");
                            Click(page, "buttonAddIoFpgaFile");
                        }
                        Assert.Equal("board.fpz", Grid(page, "dataGridViewPmFpga").Rows[0].Cells["File"].Value);
                        Assert.Equal("io.tgz", Grid(page, "dataGridViewIoFpga").Rows[0].Cells["File"].Value);
                        Assert.True(Grid(page, "dataGridViewIoFpga").Columns.Cast<DataGridViewColumn>().Any(c => c.Visible && c.Name.Contains("Link")));

                        pec.WriteConfig(); // "Store"
                        Assert.True(File.Exists(Path.Combine(flash, "sys", "config", "board.fpz")));
                        Assert.True(File.Exists(Path.Combine(flash, "sys", "config", "io.tgz")));
                        Assert.Contains("board.fpz", File.ReadAllText(Path.Combine(flash, "sys", "config", "FpgaConfig.xml")));

                        Grid(page, "dataGridViewPmFpga").CurrentCell = Grid(page, "dataGridViewPmFpga").Rows[0].Cells["File"];
                        Click(page, "buttonDeletePmFpgaFile");
                        Assert.False(File.Exists(Path.Combine(flash, "sys", "config", "board.fpz")));
                    }
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                }
            }
        }

        private static DataGridView Grid(Control page, string name)
        {
            return (DataGridView)page.Controls.Find(name, true).Single();
        }

        private static void Click(Control page, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.Controls.Find(button, true).Single(), new object[] { System.EventArgs.Empty });
        }

        private static Control Find(Control parent, string type)
        {
            foreach (Control child in parent.Controls)
            {
                var found = child.GetType().Name == type ? child : Find(child, type);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
