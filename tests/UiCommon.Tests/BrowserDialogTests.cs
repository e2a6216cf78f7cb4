using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Infragistics.Win.UltraWinDataSource;
using DRAVEVIO.CT.Security.PecTool;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.DataPointBrowser;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Data point browser (picking the source of a recording, an event, a trend): checked data points are collected across
    // groups; beyond the maximum the oldest pick is dropped, and OK is enabled only from the minimum on.
    public class BrowserDialogTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // What the user's tick in the list's check box column does.
        private static void Tick(ItemList list, int dataPointId)
        {
            var grid = (DataGridView)Field(list, "itemGrid");
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => ((IDataPoint)((UltraDataRow)r.DataBoundItem).Tag).Descriptor.DataPointId == dataPointId);
            grid.CurrentCell = row.Cells["IsSelected"];
            row.Cells["IsSelected"].Value = !(bool)row.Cells["IsSelected"].Value;
        }

        [Fact]
        public void CheckingBeyondTheMaximumDropsTheOldestPickAndOkNeedsTheMinimum()
        {
            var speed = new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Int32 };
            var torque = new DataPointDescriptor(8) { Name = "torque", DataType = CTDataType.Int32 };
            var group = new DataPointGroup(1, "Drive");
            group.DataPointDescriptors.Add(speed);
            group.DataPointDescriptors.Add(torque);
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());

            using (var container = builder.Build())
            {
                container.Resolve<ICTEnvironment>(); // the program's environment, which the dialog asks for the user
                using (var dialog = new BrowserDialog("dev", null, new DataPointGroup(-2, "My groups")) { MaxSelectedItems = 1, MinSelectedItems = 1 })
                {
                    dialog.Show();
                    dialog.SetGroup(group);
                    var list = (ItemList)Field(dialog, "groupItems");
                    var ok = (Control)Field(dialog, "btnOk");

                    Tick(list, 7);
                    Assert.True(ok.Enabled);
                    Tick(list, 8);
                    Assert.Equal(new[] { 8 }, dialog.SelectedItems.DataPointDescriptors.Select(d => d.DataPointId));

                    Tick(list, 8);
                    Assert.Empty(dialog.SelectedItems.DataPointDescriptors);
                    Assert.False(ok.Enabled);
                }
            }
        }
    }
}
