using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog
{
    /// <summary>
    /// IIntegerTextBoxProvider interface.
    /// </summary>
    interface IIntegerTextBoxPresenterProvider
    {
        /// <summary>
        /// Gets the initial value.
        /// </summary>
        /// <returns>The initial value.</returns>
        uint GetInitialValue();

        /// <summary>
        /// Determines whether the value is valid.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>True it is valid, false otherwise.</returns>
        bool IsValueValid(uint value);

        /// <summary>
        /// Gets the min/max values.
        /// </summary>
        /// <returns>The min/max values.</returns>
        Range<uint> GetMinMax();
    }
}
