/*
 * A filter combo control with no operators whose popup hosts a checked list box.
 */
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilterMultiselectComboControl : FilterTextComboControl
    {
        private readonly CheckedListBox _listBox;

        public FilterMultiselectComboControl() 
            : base(OperatorsProvider.Empty)
        {
           _listBox = new CheckedListBox();
        }

        protected override FilterPopupWindow CreatePopupWindow()
        {
            // Each call builds a new popup around the same list box and adds one fixed string to
            // its Items.
            return new FilterPopupWindow(_listBox) {Items = {"test"}};
        }
    }
}
