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
    // Data point browser: a click on a data point's row (not on its check box) checks it, and a second click unchecks it.
    public class BrowserRowClickTests
    {
        private static void ClickName(ItemList list, int dataPointId)
        {
            var grid = (DataGridView)list.GetType().GetField("itemGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => ((IDataPoint)((UltraDataRow)r.DataBoundItem).Tag).Descriptor.DataPointId == dataPointId);
            var cell = row.Cells["Name"];
            grid.CurrentCell = cell;
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, row.Index) });
        }

        [Fact]
        public void ClickingADataPointsRowChecksAndUnchecksIt()
        {
            var group = new DataPointGroup(1, "Drive");
            group.DataPointDescriptors.Add(new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Int32 });
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            using (var container = builder.Build())
            {
                container.Resolve<ICTEnvironment>();
                using (var dialog = new BrowserDialog("dev", null, new DataPointGroup(-2, "My groups")) { MaxSelectedItems = 1, MinSelectedItems = 1 })
                {
                    dialog.Show();
                    dialog.SetGroup(group);
                    var list = (ItemList)dialog.GetType().GetField("groupItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

                    ClickName(list, 7);
                    Assert.Equal(new[] { 7 }, dialog.SelectedItems.DataPointDescriptors.Select(d => d.DataPointId));

                    ClickName(list, 7);
                    Assert.Empty(dialog.SelectedItems.DataPointDescriptors);
                }
            }
        }
    }
}
