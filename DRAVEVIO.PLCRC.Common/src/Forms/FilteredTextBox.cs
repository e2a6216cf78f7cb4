/*
 * Text box that asks the IFilterKeyboard given to its constructor which characters and keys it
 * takes as input itself, instead of leaving them to the containing form.
 */
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    internal class FilteredTextBox : TextBox
    {
        private readonly IFilterKeyboard _keyboardFilter;
        public FilteredTextBox(IFilterKeyboard feyboardFilter)
        { 
            _keyboardFilter = feyboardFilter;
        }

        protected override bool IsInputChar(char charCode)
        {
            return _keyboardFilter.IsInputChar(charCode);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return _keyboardFilter.IsInputKey(keyData);
        }
    }
}
