/*
 * Extends the standard grid with fixed operator-screen styling, a vertical gradient behind the
 * selected row, and restoration of the selection after the bound list is reset. The constructor
 * attaches three handlers and applies the defaults, with the gradient colors taken from
 * application settings. A click on a column header records the data item behind the selected row.
 * When binding later completes with a reset, the row holding that same object is selected again,
 * and row pre-painting draws the gradient for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common
{
    public class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// Read from settings once per instance; the constructor copies them into the public
        /// gradient properties as their starting values.
        /// </summary>
        readonly Color _selectedRowGradientFrom = Win.UI.Common.Properties.Settings.Default.CustomGridSelectionGradientColorFrom;
        readonly Color _selectedRowGradientTo = Win.UI.Common.Properties.Settings.Default.CustomGridSelectionGradientColorTo;

        public CustomDataGridView()
        {
            if (DesignMode) return;

            // The handlers are attached to the grid's own events, so every instance gets this
            // behaviour without any call from the owning form.
            DataBindingComplete += CustomDataGridViewDataBindingComplete;
            CellMouseDown += CustomDataGridViewCellMouseDown;
            RowPrePaint += EventMappingGridRowPrePaint;

            CellBorderStyle = DataGridViewCellBorderStyle.None;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;

            BackgroundColor = Color.White;

            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MultiSelect = false;
            RowHeadersVisible = false;
            SelectedRowGradientFrom = Color.Empty;
            SelectedRowGradientTo = Color.Empty;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            SelectedRowGradientFrom = _selectedRowGradientFrom;
            SelectedRowGradientTo = _selectedRowGradientTo;
        }

        [Localizable(false), Browsable(false), DefaultValue(typeof(Color), "181 , 181 , 181")]
        public Color SelectedRowGradientFrom { get; set; }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Color), "21 , 21 , 21")]
        public Color SelectedRowGradientTo { get; set; }

        #region Borrowed Properties

        /// <summary>
        /// Base properties are redeclared with new only to carry their own designer attributes;
        /// each getter and setter passes straight through to the base grid.
        /// </summary>
        [Localizable(false), Browsable(true), DefaultValue(typeof(DataGridViewCellBorderStyle), "0")]
        public new DataGridViewCellBorderStyle CellBorderStyle { get { return base.CellBorderStyle; } set { base.CellBorderStyle = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Boolean), "false")]
        public new bool AllowUserToAddRows { get { return base.AllowUserToAddRows; } set { base.AllowUserToAddRows = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Boolean), "false")]
        public new bool AllowUserToDeleteRows { get { return base.AllowUserToDeleteRows; } set { base.AllowUserToDeleteRows = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Boolean), "true")]
        public new bool AllowUserToOrderColumns { get { return base.AllowUserToOrderColumns; } set { base.AllowUserToOrderColumns = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(BorderStyle), "0")]
        public new BorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(DataGridViewHeaderBorderStyle), "0")]
        public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle { get { return base.ColumnHeadersBorderStyle; } set { base.ColumnHeadersBorderStyle = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(DataGridViewColumnHeadersHeightSizeMode), "3")]
        public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode { get { return base.ColumnHeadersHeightSizeMode; } set { base.ColumnHeadersHeightSizeMode = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Boolean), "false")]
        public new bool MultiSelect { get { return base.MultiSelect; } set { base.MultiSelect = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(Boolean), "false")]
        public new bool RowHeadersVisible { get { return base.RowHeadersVisible; } set { base.RowHeadersVisible = value; } }

        [Localizable(false), Browsable(true), DefaultValue(typeof(DataGridViewSelectionMode), "FullRowSelect")]
        public new DataGridViewSelectionMode SelectionMode { get { return base.SelectionMode; } set { base.SelectionMode = value; } }

        #endregion
        #region Helpers

        /// <summary>
        /// Holds the object reference, not the row index, behind the selected row at the last
        /// header click; it is kept until the next header click.
        /// </summary>
        object _databoundSelectedItem;

        private void CustomDataGridViewDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            //When bound collection changes, reset selected row to the current item in the original collection.
            if (_databoundSelectedItem != null && e.ListChangedType == ListChangedType.Reset)
            {
                // With MultiSelect off there is at most one selected row, and it is cleared first;
                // if no row holds the saved object, the grid ends with nothing selected.
                if (SelectedRows.Count > 0) SelectedRows[0].Selected = false;
                foreach (DataGridViewRow row in Rows)
                {
                    // Reference comparison, so the same object must still be in the rebound list.
                    if (row.DataBoundItem == _databoundSelectedItem)
                    {
                        row.Selected = true;
                        // Moving the current cell makes the restored row the current row as well
                        // as the selected one.
                        var firstVisibleColumn = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                        if (firstVisibleColumn != null) CurrentCell = row.Cells[firstVisibleColumn.Index];
                        break;
                    }
                }
            }
        }

        private void CustomDataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header row, where a click can re-sort the bound list; the
            // item is captured here, before that rebinding.
            if (e.RowIndex == -1 && SelectedRows.Count > 0) _databoundSelectedItem = SelectedRows[0].DataBoundItem;
        }

        private void EventMappingGridRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Clearing the Focus part stops the focus rectangle from being drawn on the row.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
            var row = Rows[e.RowIndex];
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected || row.Selected)
            {
                // Width covers the visible columns less the horizontal scroll, plus one pixel;
                // columns totalling 500 pixels scrolled by 120 give a 381-pixel gradient from the
                // row's left edge.
                var rowBounds = new Rectangle(e.RowBounds.X, e.RowBounds.Top, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1, e.RowBounds.Height);
                // Blends from the From color at the top to the To color at the bottom; the brush
                // is disposed as soon as the fill is done.
                using (Brush gradientBrush = new LinearGradientBrush(rowBounds, SelectedRowGradientFrom, SelectedRowGradientTo, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(gradientBrush, rowBounds);
                }
            }
        }
        #endregion
    }
}
