/*
 * Base of the filter input controls shown in filtered column headers: reports a new filter value
 * and operator through FilterValueChanged and lets its text box ask it which keys it handles.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public abstract class FilterControl : UserControl, IFilterKeyboard
    {
        public event EventHandler<FilterValueEventArgs> FilterValueChanged;

        public new virtual bool Focused
        {
            get { return base.Focused; }
        }

        public abstract FilterInfo Filter { get; set; }

        public abstract void FocusFilter();

        protected virtual void OnFilterChanged(FilterValue value, FilterOperator @operator)
        {
            var handler = FilterValueChanged;
            if (handler != null)
                handler(this, new FilterValueEventArgs(value, @operator));
        }

        bool IFilterKeyboard.IsInputChar(char keyCode)
        {
            return IsInputChar(keyCode);
        }

        bool IFilterKeyboard.IsInputKey(Keys keyData)
        {
            return IsInputKey(keyData);
        }
    }
}
