namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Text box interface.
    /// </summary>
    interface ITextBox
    {
        /// <summary>
        /// Gets or sets the the contents of the text area.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Indicates whether the content of the text area is valid.
        /// </summary>
        /// <remarks>In case it is false the GUI will highlight the text area.</remarks>
        bool IsValid { set; }
    }
}
