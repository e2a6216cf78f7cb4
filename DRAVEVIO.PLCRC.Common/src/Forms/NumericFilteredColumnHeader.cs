using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Header cell for Numeric Columns
    /// </summary>
    public class NumericFilteredColumnHeader : FilteredColumnHeader<FilterNumericComboControl>
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of a <see cref="NumericFilteredColumnHeader"/>
        /// </summary>
        public NumericFilteredColumnHeader()
            : base(new FilterNumericComboControl(OperatorsProvider.NumerticOperator) { Value = null })
        {            
        }

        #endregion
                
        /// <summary>
        /// Decimal places to use
        /// </summary>
        public int DecimalPlaces
        {
            get { return InputControl.DecimalPlaces; }
            set { InputControl.DecimalPlaces = value; }
        }
    }
}
