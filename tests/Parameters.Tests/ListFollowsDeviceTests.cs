using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using Xunit;

namespace Parameters.Tests
{
    // The Parameters list follows the active device: a device chosen before it is connected (its tree still empty)
    // shows none of the rows of the device shown before (a folder row of it, opened, failed for want of a group in the tree).
    public class ListFollowsDeviceTests
    {
        [Fact]
        public void ListShowsNoRowOfTheDeviceShownBefore()
        {
            var tabTests = new ParametersTabTests();
            using (var container = tabTests.BuildLikeTheProgram())
            using (var form = new Form())
            {
                var environment = container.Resolve<ICTEnvironment>();
                foreach (var id in new[] { "pec1", "pec2" })
                {
                    var device = new ParametersTabTests.Device { DeviceId = id, Data = tabTests.Open(id + ".snapshot", 2.5, 8, 3), IsConnected = id == "pec1" };
                    device.Services = new ParametersTabTests.ServiceProvider(container.Resolve<IEnumerable<Lazy<IDeviceService>>>());
                    device.Services.Init(device);
                    environment.DeviceRegistry.RegisterDevice(device);
                }
                environment.ChangeActiveDevice("pec1");
                form.Controls.Add((Control)container.Resolve<IEnumerable<IModuleProvider>>().Single(m => m.ModuleId == "PecTool/Parameters").GetModule());
                form.Show();
                var tree = ParametersTabTests.Descendants(form).OfType<TreeView>().Single();
                var list = ParametersTabTests.Descendants(form).OfType<DataGridView>().Single();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Drive");
                Pump();
                Assert.Equal(3, list.Rows.Count);

                environment.ChangeActiveDevice("pec2");
                Pump();

                Assert.Equal(0, list.Rows.Count);
            }
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(50))
                Application.DoEvents();
        }
    }
}
