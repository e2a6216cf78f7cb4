using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog
{
    using System;

    /// <summary>
    /// IIntegerTextBoxPresenter interface.
    /// </summary>
    interface IIntegerTextBoxPresenter
    {
        /// <summary>
        /// Gets a value indicating whether the text is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Initializes the presenter.
        /// </summary>
        /// <param name="textBox">The controlled text box.</param>
        /// <param name="showEditDialog">The edit dialog to show.</param>
        void Init(ITextBox textBox, Func<uint, uint, uint, uint?> showEditDialog);

        /// <summary>
        /// Validates the content of the text box.
        /// </summary>
        void Validate();

        /// <summary>
        /// Opens an edit dialog to change the text box content.
        /// </summary>
        void Edit();
    }
}
