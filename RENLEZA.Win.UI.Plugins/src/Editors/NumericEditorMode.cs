namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Used for displaying numbers in different formats, and in the future for new specialized editor procedures.
    /// </summary>
    public enum NumericEditorMode
    {
        /// <summary>
        /// Regural editor for decimal numbers.
        /// </summary>
        Decimal = 0,
        /// <summary>
        /// For displaying hex numbers.
        /// </summary>
        Hex = 1,
        /// <summary>
        /// For displaying binary numbers
        /// </summary>
        Binary = 2
    }
}
