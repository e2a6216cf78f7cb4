/*
 * Builds a dialog that shows imported snapshot items with two value columns. After the base init,
 * it fills the three filter texts with the importer's counts of differing items: all, read-only
 * and writable. It then turns the existing value column into the first of two and adds a second
 * column, keyed by the value2 constant, right after it. Changing Filter redraws the item values.
 */
using Infragistics.Win.UltraWinGrid;

using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.TouchPanel;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    /// <summary>
    /// Base for two column dialogs.
    /// </summary>
    internal partial class ItemListDialogBase : ItemListDialog
    {
        protected const string Value2Column = "value2";

        protected virtual AccessFilter Filter
        {
            get { return mFilter; }
            set
            {
                // Setting the same filter again returns early, so the grid is not redrawn for
                // nothing.
                if (mFilter == value)
                {
                    return;
                }

                mFilter = value;
                ShowItemValues();
            }
        }

        private readonly SnapshotImporterBase mImporter;
        private AccessFilter mFilter;

        public ItemListDialogBase()
        {
            InitializeComponent();
        }

        public ItemListDialogBase(SnapshotImporterBase importer)
            : this()
        {
            mImporter = importer;
        }

        protected override void InitControl()
        {
            base.InitControl();

            // Each text serves as a format string, and its {0} placeholder takes the matching
            // count, e.g. 12.
            ShowAllText = string.Format(ShowAllText, mImporter.DifferentValueItemsCount);
            ShowReadOnlyText = string.Format(ShowReadOnlyText, mImporter.DifferentReadOnlyValueItemsCount);
            ShowWritableText = string.Format(ShowWritableText, mImporter.DifferentWritableValueItemsCount);

            UltraGrid grid = itemListControl.GridControl;
            ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
            #region Layout
            columns["Unit"].Hidden = false;
            columns["Min"].Hidden = false;
            columns["Max"].Hidden = false;
            columns["Name"].Width = 400;

            UltraGridColumn valueColumn = columns["Value"];
            string caption = valueColumn.Header.Caption;
            // The original caption is reused, so a header "Value" becomes "Value 1" and the new
            // column "Value 2".
            valueColumn.Header.Caption = caption + " 1";
            valueColumn.Hidden = false;

            UltraGridColumn valueColumn2 = columns.Add(Value2Column);
            valueColumn2.MinWidth = 20;
            valueColumn2.MaxWidth = 300;
            valueColumn2.Width = 120;
            // One position after the first value column keeps the two values side by side.
            valueColumn2.Header.VisiblePosition = valueColumn.Header.VisiblePosition + 1;
            valueColumn2.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            valueColumn2.Header.Caption = caption + " 2";
            #endregion
        }

        protected enum AccessFilter
        {
            None = 0,
            ReadOnly,
            Writeable,
            All
        }
    }
}
