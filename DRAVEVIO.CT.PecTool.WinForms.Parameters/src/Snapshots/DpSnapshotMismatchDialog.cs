/*
 * Lists data points whose values differ between two snapshot providers, based on the pair lists
 * that SnapshotComparer holds. ShowItemValues adds each pair's first item from snapshot 1 as a
 * grid row and puts snapshot 2's formatted value into that row's Value2Column cell. Row i always
 * matches _items[i], and the edit handlers rely on this when they locate a row through
 * ActiveItemIndex. The context menu opens an info dialog, edits either side through an editor
 * dialog that writes into that snapshot's provider, and exports CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Devices;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ItemGridUtil = RENLEZA.Win.UI.Common.Controls.ItemGridUtil;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    internal partial class DpSnapshotMismatchDialog : DpMismatchDialogBase
    {
        /// <summary>
        /// Also passed to the base as its importer, and it supplies the filtered lists of differing
        /// pairs.
        /// </summary>
        private readonly SnapshotComparer _comparer;
        /// <summary>
        /// Left side: its data points fill the grid rows and the "Value" column.
        /// </summary>
        private readonly SnapshotDataProvider _snapshot1;
        /// <summary>
        /// Right side: its values fill only Value2Column.
        /// </summary>
        private readonly SnapshotDataProvider _snapshot2;
        /// <summary>
        /// Pairs currently shown. ShowItemValues replaces the list on each filter change, and its
        /// indexes line up with the grid rows.
        /// </summary>
        private List<Pair<IDataPoint, IDataPoint>> _items;

        public DpSnapshotMismatchDialog(SnapshotComparer snapshotComparer, SnapshotDataProvider dataProvider1, SnapshotDataProvider dataProvider2, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(snapshotComparer, appEnvironmentSettings)
        {
            InitializeComponent();

            _comparer = snapshotComparer;
            _snapshot1 = dataProvider1;
            _snapshot2 = dataProvider2;

            LabelText = DRAVEVIO.CT.Common.WinForms.Parameters.Properties.CommonResources.DpValuesMismatchDialogLabelText;
            // Right-aligns the button panel with the grid's right edge, 5 px below the grid. For
            // example, with a grid 800 wide and a panel 200 wide, X is 600.
            flowLayoutPanel1.Location = new System.Drawing.Point(itemListControl.Width - flowLayoutPanel1.Width, itemListControl.Location.Y + itemListControl.Height + 5);
        }

        /// <summary>
        /// Picks the pair list for the active filter. None gives an empty grid, and any other enum
        /// value throws.
        /// </summary>
        protected override void ShowItemValues()
        {
            switch (Filter)
            {
                case AccessFilter.ReadOnly:
                    _items = _comparer.DifferentReadOnlyValueItems;
                    break;
                case AccessFilter.Writeable:
                    _items = _comparer.DifferentWritableValueItems;
                    break;
                case AccessFilter.All:
                    _items = _comparer.DifferentValueItems;
                    break;
                case AccessFilter.None:
                    _items = new List<Pair<IDataPoint, IDataPoint>>();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            progressBar.Value = 0;
            progressBar.Visible = true;

            itemListControl.Items.Clear();
            // Repaints so the cleared grid and the zeroed bar show before the loop occupies the UI
            // thread.
            this.Refresh();

            for (var i = 0; i < _items.Count; i++)
            {
                // Integer percentage of rows done. For 3 items this gives 33, 66 and 100. The loop
                // body never runs with a count of zero, so there is no division by zero.
                progressBar.Value = (((i + 1) * 100) / _items.Count);
                progressBar.Refresh();

                // pridanie DP hodnoty zo snapshotu 1
                IDataPoint desc1 = _snapshot1.GetDataPoint(_items[i].First.DataPointId, true);
                itemListControl.Items.ListDataPoint(desc1, false);

                // nastavenie HALignu prislusnej hodnoty zo snapshotu 2
                UltraGrid grid = itemListControl.GridControl;
                // The row just added is taken by position i, which assumes ListDataPoint appends
                // rows in order.
                UltraGridRow ugRow = grid.Rows[i];
                ugRow.Cells[Value2Column].Appearance.TextHAlign = HAlign.Right;

                // If the pair has no second item, or snapshot 2 has no descriptor for it, the
                // second value cell stays empty.
                if (_items[i].Second != null)
                {
                    var descriptor = _snapshot2.GetDescriptor(_items[i].Second.DataPointId);
                    if (descriptor != null)
                    {
                        // pridanie hodnoty zo snapshotu 2(Value2Columnu)
                        var dp = _snapshot2.GetDataPoint(_items[i].Second.DataPointId);
                        // Formatted with snapshot 2's own descriptor and the operating system
                        // locale.
                        ugRow.Cells[Value2Column].Value = descriptor.FormatValue(dp.CurrentValue, TargetLocale.UI);
                    }
                }
            }

            // With no rows, only left editing is disabled here.
            if (_items.Count > 0)
            {
                itemListControl.Items.ActiveItemIndex = 0;
            }
            else
            {
                editLeftDatapointToolStripMenuItem.Enabled = false;
            }
            progressBar.Visible = false;
        }

        /// <summary>
        /// Both edit entries are enabled only for Write or ReadWrite access, so read-only data
        /// points can't be edited from the menu.
        /// </summary>
        private void ItemListControlDataPointSelected(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            var enabled = descriptor.Access == DPAccess.Write || descriptor.Access == DPAccess.ReadWrite;
            editLeftDatapointToolStripMenuItem.Enabled = enabled;
            editRightDatapointToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Double-click opens the information dialog only when the selected item is a data point.
        /// </summary>
        private void ItemListControlDataPointDoubleClicked(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            if (itemListControl.SelectedItemType != ListItemType.DataPoint)
            {
                return;
            }

            using (var dialog = new DataPointInformationDialog(descriptor))
            {
                dialog.ShowDialog(this);
            }
        }

        private void InfoToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (itemListControl.SelectedItemType != ListItemType.DataPoint)
            {
                return;
            }

            var descriptor = itemListControl.Items.SelectedDataPoint;
            using (var dialog = new DataPointInformationDialog(descriptor))
            {
                dialog.ShowDialog(this);
            }
        }

        private void ExportCsvFileToolStripMenuItemClick(object sender, EventArgs e)
        {
            SaveCsv();
        }

        /// <summary>
        /// Edits snapshot 1's value, then re-reads and formats it into the "Value" cell and the
        /// pair's First.
        /// </summary>
        private void EditLeftDatapointToolStripMenuItemClick(object sender, EventArgs e)
        {
            var descriptor = itemListControl.Items.SelectedDataPoint;
            if (descriptor == null)
            {
                return;
            }

            // The displayed value supplies only the timestamp. The edited value itself comes from
            // the snapshot 1 reader.
            var firstValue = itemListControl.Items.GetDisplayedValue(descriptor.DataPointId);
            if (firstValue == null)
            {
                return;
            }

            var item = new DataPointValueItem(_snapshot1.Reader.GetItem(descriptor.DataPointId).SerializedValue, firstValue.Timestamp);
            var provider = _snapshot1;
            // EditDataPoint writes only on OK. The lines below still re-read and reformat the
            // value even after a cancel, which leaves the cell unchanged.
            EditDataPoint(this, provider, descriptor, item);
            UltraGrid grid = itemListControl.GridControl;
            var activeIndex = itemListControl.Items.ActiveItemIndex;
            // The row is found by ActiveItemIndex, so the active row must be the selected data
            // point.
            UltraGridRow ugRow = grid.Rows[activeIndex];

            var dp = _snapshot1.GetDataPoint(descriptor.DataPointId);
            var value = descriptor.FormatValue(dp.CurrentValue, TargetLocale.UI);

            ugRow.Cells["Value"].Value = value;
            // The pair keeps the edited value.
            _items[activeIndex].First.SetValue(dp.CurrentValue);
        }

        /// <summary>
        /// Same flow as the left edit, but against snapshot 2 and Value2Column. It returns early
        /// when snapshot 2 holds no current value.
        /// </summary>
        private void EditRightDatapointToolStripMenuItemClick(object sender, EventArgs e)
        {
            var descriptor = itemListControl.Items.SelectedDataPoint;
            if (descriptor == null)
            {
                return;
            }

            UltraGrid grid = itemListControl.GridControl;
            var activeIndex = itemListControl.Items.ActiveItemIndex;
            UltraGridRow ugRow = grid.Rows[activeIndex];

            if (_items[activeIndex].Second == null || _snapshot2.GetDescriptor(descriptor.DataPointId) == null)
            {
                return;
            }

            var tempDpValue = _snapshot2.GetDataPoint(descriptor.DataPointId).CurrentValue;
            if (tempDpValue == null)
            {
                return;
            }
            var item = new DataPointValueItem(tempDpValue.Value, tempDpValue.Timestamp);

            var provider = _snapshot2;
            EditDataPoint(this, provider, descriptor, item);

            var dp = _snapshot2.GetDataPoint(descriptor.DataPointId);
            var value = descriptor.FormatValue(dp.CurrentValue, TargetLocale.UI);

            ugRow.Cells[Value2Column].Value = value;
            _items[activeIndex].Second.SetValue(dp.CurrentValue);
        }

        /// <summary>
        /// Opens the PecTool editor for the descriptor, pre-filled when a value is given, and
        /// writes through the provider only when the result is OK. The dialog is disposed in either
        /// case.
        /// </summary>
        private static void EditDataPoint(IWin32Window owner, IDeviceDataProvider data, IDataPointDescriptor descriptor,
            IDataPointValueItem valueItem)
        {
            using (IEditorDialog<IEditor> editorDialog = new PecToolEditorProvider().GetEditorDialog(descriptor))
            {
                if (valueItem != null)
                {
                    editorDialog.Editor.Value = valueItem.Value;
                }

                var result = editorDialog.ShowDialog(owner);
                if (result != DialogResult.OK)
                {
                    return;
                }

                data.WriteDataPoint(descriptor, editorDialog.Editor.Value);
            }
        }
    }
}
