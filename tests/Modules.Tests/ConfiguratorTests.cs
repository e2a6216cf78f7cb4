using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configurator.Tests;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.TargetConfigurationElements;
using RENLEZA.Win.UI.Modules.Configurator;
using Xunit;

namespace Modules.Tests
{
    // 069: before a configuration is stored, the FPGA page validates the values of its grids against the target's validator.
    public class ConfiguratorTests
    {
        [Fact]
        public void FpgaPageValidatesLinksBeforeStore()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var files = ArchiveBuilder.Pec800Files();
            files["flash/sys/config/FpgaConfig.xml"] = "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>"
                + "<Command Routine=\"FPGA_RegisterFileToDeviceLinkMapping\" Descr=\"IO\" Execute=\"1\" EvalRet=\"1\" Arg0=\"/flash/sys/config/io.fpf\" Arg1=\"0x3\" Arg2=\"0\" />"
                + "</Commands></Configuration>";
            try
            {
                using (var target = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(dir, "pec800.zip", files)))
                {
                    target.Open();
                    target.ReadConfig();
                    var grid = new IoFilesGrid();
                    grid.Update(target);
                    string valid = null, invalid = null;

                    Assert.True(grid.Validate(target, ref valid));
                    var link = (ArgInt)target.Configuration.Commands.Single(c => c.Component.Value == "FPGA_IO").Arg[1].Item;
                    link.Max.Value = 2;
                    Assert.False(grid.Validate(target, ref invalid));
                    Assert.Null(valid);
                    Assert.Contains("Component: FPGA_IO", invalid);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The IO device grid of the FPGA page; Mono's DataGridView makes no columns for a table filled after binding, so its layout step is left out.
        private sealed class IoFilesGrid : FpgaFilesDataGridView
        {
            public IoFilesGrid() : base(new DataGridView(), FpgaTargetType.IO) { }

            protected override void SetupGridView() { }
        }
    }
}
