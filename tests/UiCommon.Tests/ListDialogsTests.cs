using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using Infragistics.Win.UltraWinDataSource;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.TouchPanel;
using Xunit;

namespace UiCommon.Tests
{
    // List dialogs: the list editor dialog (event type pickers) gives back the row the user picked; the item list dialog
    // shows the information of the data point the user right-clicks, and OK closes it.
    public class ListDialogsTests
    {
        // Runs the steps one per timer tick while the modal dialog is open, each on the form that is then on top.
        private static Timer Steps(params Action<Form>[] steps)
        {
            var queue = new Queue<Action<Form>>(steps);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var top = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (top != null && queue.Count > 0)
                {
                    queue.Dequeue()(top);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ListEditorDialogGivesBackThePickedRow()
        {
            using (var dialog = new PecToolEditorProvider().GetListEditorDialog())
            {
                dialog.ListEditor.Items = Enum.GetNames(typeof(DayOfWeek));
                var timer = Steps(form =>
                {
                    var grid = (DataGridView)((List)dialog.ListEditor).GridControl;
                    grid.CurrentCell = grid.Rows[2].Cells[0]; // the user's click on the third row
                    form.AcceptButton.PerformClick();
                });

                DialogResult result = dialog.ShowEditor();
                timer.Dispose();

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Tuesday", dialog.ListEditor.ActiveItem);
            }
        }

        [Fact]
        public void ItemListDialogShowsTheRightClickedDataPointsInformation()
        {
            using (var dialog = new ItemListDialog())
            {
                dialog.Items.ListDataPoints(new[]
                {
                    new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Int32 },
                    new DataPointDescriptor(8) { Name = "torque", DataType = CTDataType.Int32 }
                }, true);
                string shown = null;
                var timer = Steps(
                    form =>
                    {
                        var grid = (DataGridView)dialog.ItemList.GetType().GetField("itemGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ItemList);
                        var row = grid.Rows.Cast<DataGridViewRow>().First(r => ((IDataPoint)((UltraDataRow)r.DataBoundItem).Tag).Descriptor.DataPointId == 8);
                        var at = grid.GetRowDisplayRectangle(row.Index, false);
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X + 5, at.Y + at.Height / 2, 0) });
                        form.BeginInvoke(new Action(() => dialog.ItemList.ContextMenuStrip.Items[0].PerformClick()));
                    },
                    form =>
                    {
                        shown = form.Text;
                        form.Close();
                    },
                    form => form.AcceptButton.PerformClick());

                DialogResult result = dialog.ShowDialog();
                timer.Dispose();

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("torque", shown);
            }
        }

        [Fact]
        public void ListEditorShowsColumnHeadersByDefault()
        {
            using (var editor = new RENLEZA.Win.UI.Common.ListEditor())
            {
                editor.Items = Enum.GetNames(typeof(DayOfWeek));

                Assert.True(editor.GridControl.DisplayLayout.Bands[0].ColHeadersVisible);
            }
        }
    }
}
