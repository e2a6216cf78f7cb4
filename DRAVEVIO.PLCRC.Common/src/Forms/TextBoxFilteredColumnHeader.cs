using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Header cell for TextBoxColumns
    /// </summary>
    public class TextBoxFilteredColumnHeader : FilteredColumnHeader<FilterTextComboControl>
    {
        #region Construction
        /// <summary>
        /// Construcs a new instance of an <see cref="TextBoxFilteredColumnHeader"/>.
        /// </summary>
        public TextBoxFilteredColumnHeader()
            : base(new FilterTextComboControl(OperatorsProvider.TextOperator))
        {
        }

        #endregion
    }
}
