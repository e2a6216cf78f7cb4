/*
 * Lists data points whose values differ between a snapshot and the live target, using the pair
 * lists that SnapshotImporter holds. Each grid row shows the first data point, and Value2Column
 * shows the formatted second one. The IsSelected column is shown so items can be ticked. The
 * ticked ids are kept in _checkedItems, which survives ShowItemValues rebuilding the grid on
 * filter changes, and they are exposed afterwards through CheckedItemsDataPointsIds.
 */
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Controls;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using Infragistics.Win.UltraWinGrid;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    internal partial class DpTargetMismatchDialog : DpMismatchDialogBase
    {
        /// <summary>
        /// Ticked data point ids. This set, not the grid, is the source ShowItemValues uses to
        /// restore ticks.
        /// </summary>
        private readonly HashSet<int> _checkedItems;
        private readonly SnapshotImporter _snapshotImporter;
        private List<Pair<IDataPoint, IDataPoint>> _items;

        /// <summary>
        /// Starts with nothing ticked.
        /// </summary>
        public DpTargetMismatchDialog(SnapshotImporter importer, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : this(importer, null, appEnvironmentSettings)
        {
        }

        public DpTargetMismatchDialog(SnapshotImporter importer, IEnumerable<int> checkedItemsDataPointsIds, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(importer, appEnvironmentSettings)
        {
            InitializeComponent();

            _snapshotImporter = importer;
            // A null argument gives an empty set, and duplicate ids collapse into one entry.
            _checkedItems = checkedItemsDataPointsIds == null ? new HashSet<int>() : new HashSet<int>(checkedItemsDataPointsIds);

            LabelText = DRAVEVIO.CT.Common.WinForms.Parameters.Properties.CommonResources.DpTargetValuesMismatchDialogLabelText;
            // Places the button panel 3 px to the right of the export button, on the same Y.
            flowLayoutPanel1.Location = new System.Drawing.Point(btnExportList.Location.X + btnExportList.Width + 3, btnExportList.Location.Y);
        }

        /// <summary>
        /// Returns the live set itself, so later tick changes show through a reference the caller
        /// already holds.
        /// </summary>
        public IEnumerable<int> CheckedItemsDataPointsIds
        {
            get { return _checkedItems; }
        }

        /// <summary>
        /// After the base setup, makes the IsSelected column of the first band visible. Only this
        /// dialog does that.
        /// </summary>
        protected override void InitControl()
        {
            base.InitControl();

            UltraGrid grid = itemListControl.GridControl;
            ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
            columns["IsSelected"].Hidden = false;
        }

        /// <summary>
        /// Same filter choice as the snapshot comparison, but reading the importer's lists of data
        /// point pairs.
        /// </summary>
        protected override void ShowItemValues()
        {
            switch (Filter)
            {
                case AccessFilter.ReadOnly:
                    _items = _snapshotImporter.DifferentReadOnlyValueItems;
                    break;
                case AccessFilter.Writeable:
                    _items = _snapshotImporter.DifferentWritableValueItems;
                    break;
                case AccessFilter.All:
                    _items = _snapshotImporter.DifferentValueItems;
                    break;
                case AccessFilter.None:
                    _items = new List<Pair<IDataPoint, IDataPoint>>();
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            progressBar.Value = 0;
            progressBar.Visible = true;

            itemListControl.Items.Clear();
            this.Refresh();

            for (var i = 0; i < _items.Count; i++)
            {
                // Integer percentage of rows done. For 4 items this gives 25, 50, 75 and 100.
                progressBar.Value = (((i + 1) * 100) / _items.Count);
                progressBar.Refresh();

                IDataPoint desc1 = _items[i].First;
                itemListControl.Items.ListDataPoint(desc1, false);
                UltraGrid grid = itemListControl.GridControl;
                UltraGridRow ugRow = grid.Rows[i];
                ugRow.Cells[Value2Column].Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                // Second is formatted without a null test, so every pair from the importer must
                // carry a second data point.
                ugRow.Cells[Value2Column].Value = _items[i].Second.FormatValue(TargetLocale.UI);

                // Re-ticks rows whose ids were ticked before, including ids passed to the
                // constructor.
                if (_checkedItems.Contains(desc1.Descriptor.DataPointId))
                {
                    itemListControl.Items.SetCheckedState(desc1.Descriptor, true, false);
                }
            }

            if (_items.Count > 0)
            {
                itemListControl.Items.ActiveItemIndex = 0;
            }
            progressBar.Visible = false;
        }

        /// <summary>
        /// Mirrors each tick change into _checkedItems by data point id. Adding an id twice or
        /// removing an absent one leaves the set as it was.
        /// </summary>
        private void ItemListControlDataPointCheckStateChanged(IDataPointDescriptor item, bool isChecked)
        {
            if (isChecked)
            {
                if (!_checkedItems.Contains(item.DataPointId))
                {
                    _checkedItems.Add(item.DataPointId);
                }
            }
            else
            {
                if (_checkedItems.Contains(item.DataPointId))
                {
                    _checkedItems.Remove(item.DataPointId);
                }
            }
        }

        private void ItemListControlDataPointDoubleClicked(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            InvetCurentItemChecked(descriptor);
        }

        /// <summary>
        /// Double-click never toggles data points with Read access. For all others it inverts the
        /// checked state through the list.
        /// </summary>
        private void InvetCurentItemChecked(IDataPointDescriptor descriptor)
        {
            if (descriptor.Access != DPAccess.ReadOnly)
                itemListControl.Items.InvertCheckedState(ItemListTarget.CurrentItem);
        }

        /// <summary>
        /// Exports the rows the current filter shows.
        /// </summary>
        private void BtnExportListClick(object sender, System.EventArgs e)
        {
            SaveCsv();
        }
    }
}
