/*
 * Lists the snapshot data points that were not applied and gives each one a reason. Each pair's
 * first descriptor is listed as a row. A row is marked as a data type mismatch, with the target
 * type's icon beside it, when the second descriptor is present, and as an unknown data point when
 * it is null. The context menu exports the listed items to a CSV file, reading their values
 * through the snapshot provider. The context menu and a double-click both open an information
 * dialog for a data point.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.TouchPanel;
using RENLEZA.Framework.Plugins.Snapshots;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots {
	internal partial class SnapshotMismatchDialog : CTDialog {
		/// <summary>
		/// First is the descriptor that is listed and exported; Second, when not null, is the
		/// descriptor whose data type differs from First's.
		/// </summary>
		private readonly List<Pair<IDataPointDescriptor, IDataPointDescriptor>> _items;
		/// <summary>
		/// Its reader supplies the stored value and timestamp of each item when exporting.
		/// </summary>
		private readonly SnapshotDataProvider _provider;
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

		/// <summary>
		///     Implements <see cref="SnapshotMismatchDialog" /> class constructor.
		/// </summary>
		/// <param name="items">List of items</param>
		/// <param name="provider">Snapshot data provider object</param>
		/// <exception cref="ArgumentNullException"></exception>
		public SnapshotMismatchDialog(List<Pair<IDataPointDescriptor, IDataPointDescriptor>> items,
            SnapshotDataProvider provider, AppEnvironmentSettingsProvider appEnvironmentSettings) {
			// Only this argument is null-checked; items and provider are stored as given.
			if (appEnvironmentSettings == null) {
				throw new ArgumentNullException("appEnvironmentSettings");
			}

			_items = items;
			_provider = provider;
		    _appEnvironmentSettings = appEnvironmentSettings;

            InitializeComponent();
		}

		/// <summary>
		///     Item list associated to the control.
		/// </summary>
		public ItemListStore Items
		{
			get { return itemListControl.Items; }
		}

		/// <summary>
		///     Item list control associated to the dialog.
		/// </summary>
		public ItemList ItemList
		{
			get { return itemListControl; }
		}

		/// <summary>
		///     Implemens InitControl method of <see cref="CTDialog" />.
		/// </summary>
		/// <exception cref="InvalidOperationException"></exception>
		protected override void InitControl() {
			base.InitControl();
			var grid = itemListControl.GridControl;
			var columns = grid.DisplayLayout.Bands[0].Columns;
			// The Reason column is fixed at 100 pixels wide and shown first.
			var reasonCol = columns.Add("Reason");
		    reasonCol.MinWidth = reasonCol.MaxWidth = reasonCol.Width = 100;
		    reasonCol.Header.VisiblePosition = 0;
            reasonCol.Header.Caption = Strings.ReasonHeader;
			var typeCol = columns.Add("TargetType");
		    typeCol.Header.Caption = string.Empty;
		    // The target type column copies the width of the existing DataType column and sits
		    // right after it, so the two type icons line up side by side; a column named DataType
		    // must already exist in band 0.
		    var originalType = columns["DataType"];
            typeCol.MinWidth = typeCol.MaxWidth = typeCol.Width = originalType.Width;
            typeCol.Header.VisiblePosition = originalType.Header.VisiblePosition + 1;

			// grid.Rows[i] is taken as the row just listed for _items[i], so each ListDataPoint
			// call must add exactly one row, in order.
			for (var i = 0; i < _items.Count; i++) {
				itemListControl.Items.ListDataPoint(_items[i].First, false);
				var row = grid.Rows[i];
				var second = _items[i].Second;
				if (second != null) {
					row.Cells[reasonCol].Value = Strings.DataTypeMismatch;
					var image = DataTypeImageProvider.GetImage(second.DataType);
					row.Cells[typeCol].Appearance.Image = image;
				} else {
					row.Cells[reasonCol].Value = Strings.UnknownDataPoint;           
				}
			}
		}

		private void ExportCvsToolStripMenuItemClick(object sender, EventArgs e) {
            var fileName = GetExportFileName();

			if (fileName == null) {
				return;
			}
			// FileMode.Create makes a new file or overwrites an existing one. Each value is looked
			// up by the First descriptor's id and written with the item's own timestamp.
			using (var writer = new CsvSnapshotWriter(new System.IO.FileStream(fileName, System.IO.FileMode.Create))) {
				foreach (var pair in _items) {
					var item = _provider.Reader.GetItem(pair.First.DataPointId);
					var itemValue = item.DeserializeItemValue(pair.First);
					writer.Write(pair.First, new DataPointValueItem(itemValue, item.Timestamp));
				}
				writer.Close();
			}
		}

        /// <summary>
        /// Returns null if the user cancels. Otherwise returns the chosen path, starting from the
        /// configured export folder and a default file name from resources.
        /// </summary>
        private string GetExportFileName()
        {
            string fileName;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "Comma separated values(*.csv)|*.csv|All files (*.*)|*.*";
                saveFileDialog.InitialDirectory = _appEnvironmentSettings.GetExportFolder();
                saveFileDialog.FileName = Strings.SkippedSnapshotItemFileName;
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return null;
                fileName = saveFileDialog.FileName;
            }
            return fileName;
        }

		private void InfoToolStripMenuItemClick(object sender, EventArgs e) {
			// Menu clicks on anything other than a data point are ignored.
			if (itemListControl.SelectedItemType != ListItemType.DataPoint) {
				return;
			}
			var descr = Items.SelectedDataPoint;
			using (var info = new DataPointInformationDialog(descr)) {
				info.ShowDialog(this);
			}
		}

		/// <summary>
		/// Applies the same selection check as the menu, but shows the descriptor passed by the
		/// event rather than the list selection.
		/// </summary>
		private void ItemListControlDataPointDoubleClicked(IDataPointDescriptor descriptor,
		                                                   IDataPointValueItem valueItem) {
			if (itemListControl.SelectedItemType != ListItemType.DataPoint) {
				return;
			}

			using (var info = new DataPointInformationDialog(descriptor)) {
				info.ShowDialog(this);
			}
		}
	}
}
