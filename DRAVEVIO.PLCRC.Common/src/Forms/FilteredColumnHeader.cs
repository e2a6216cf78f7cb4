/*
 * Column header cell that hosts a filter control in the lower part of the header: the control is
 * added to the grid, kept over the header by Refresh, and each filter it reports is raised as a
 * FilterField on the column's DataPropertyName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilteredColumnHeader<TControl> : DataGridViewColumnHeaderCell where TControl : FilterControl
    {
        private bool _filtered = true;

        public FilteredColumnHeader(TControl inputControl)
        {
            InputControl = inputControl;
            InputControl.Visible = false;
            InputControl.FilterValueChanged += InputControlFilterValueChanged;
        }

        public event EventHandler<FilterEventArgs> FilterChanged;

        protected TControl InputControl { get; private set; }

        public bool Focused
        {
            get { return InputControl.Focused; }
        }

        public int FilterHeight
        {
            get { return InputControl.Height + 2; }
        }

        public bool Filtered
        {
            get { return _filtered; }
            set
            {
                _filtered = value;
                Refresh();
            }
        }

        public FilterInfo Filter
        {
            get { return InputControl.Filter; }
            set { InputControl.Filter = value; }
        }

        public void FocusFilter()
        {
            InputControl.FocusFilter();
        }

        public void Refresh()
        {
            var grid = DataGridView;
            if (grid == null || ColumnIndex < 0)
                return;

            var bounds = grid.GetCellDisplayRectangle(ColumnIndex, -1, false);
            InputControl.Visible = Filtered && grid.ColumnHeadersVisible && bounds.Width > 0;
            if (InputControl.Visible)
                InputControl.SetBounds(bounds.X + 1, bounds.Bottom - FilterHeight + 1, bounds.Width - 2, InputControl.Height);
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (InputControl.Parent != null)
                InputControl.Parent.Controls.Remove(InputControl);
            if (DataGridView != null)
            {
                DataGridView.Controls.Add(InputControl);
                Refresh();
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The caption keeps the upper part; the filter control covers the rest.
            if (Filtered)
                cellBounds.Height -= FilterHeight;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        private void InputControlFilterValueChanged(object sender, FilterValueEventArgs e)
        {
            var handler = FilterChanged;
            if (handler != null)
                handler(this, new FilterEventArgs(new FilterField(OwningColumn != null ? OwningColumn.DataPropertyName : null, e.Value, e.Operator)));
        }
    }
}
