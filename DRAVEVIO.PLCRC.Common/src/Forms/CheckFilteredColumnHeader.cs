/*
 * Header cell for check box columns: a three-state check box filters on true, on false, or (in
 * its middle state) not at all.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class CheckFilteredColumnHeader : FilteredColumnHeader<FilterCheckControl>
    {
        public CheckFilteredColumnHeader()
            : base(new FilterCheckControl())
        {
        }
    }

    public class FilterCheckControl : FilterControl
    {
        private readonly CheckBox _checkBox;

        public FilterCheckControl()
        {
            _checkBox = new CheckBox { ThreeState = true, CheckState = CheckState.Indeterminate, Dock = DockStyle.Fill, CheckAlign = System.Drawing.ContentAlignment.MiddleCenter };
            _checkBox.CheckStateChanged += CheckStateChanged;
            Controls.Add(_checkBox);
            Height = 20;
        }

        public override bool Focused
        {
            get { return _checkBox.Focused; }
        }

        public override FilterInfo Filter
        {
            get { return new FilterInfo(FilterOperator.Equality, _checkBox.CheckState == CheckState.Indeterminate ? string.Empty : _checkBox.Checked.ToString()); }
            set { _checkBox.CheckState = value == null || string.IsNullOrEmpty(value.Text) ? CheckState.Indeterminate : bool.Parse(value.Text) ? CheckState.Checked : CheckState.Unchecked; }
        }

        public override void FocusFilter()
        {
            _checkBox.Focus();
        }

        private void CheckStateChanged(object sender, EventArgs e)
        {
            OnFilterChanged(_checkBox.CheckState == CheckState.Indeterminate ? FilterValue.Empty : FilterValue.Empty.Add(FilterValueIndex.First, _checkBox.Checked), FilterOperator.Equality);
        }
    }
}
