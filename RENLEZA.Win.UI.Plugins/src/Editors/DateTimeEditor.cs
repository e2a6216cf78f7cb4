using System;
using System.Globalization;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// List of all possible DateTime editors.
    /// </summary>
    public enum DateTimeEditorMode
    {
        /// <summary>
        /// Date and time are both included
        /// </summary>
        DateTime = 0,
        /// <summary>
        /// Just the date is editable, not time
        /// </summary>
        Date = 1,
        /// <summary>
        /// Only the time component is editable
        /// </summary>
        Time = 2,
    }

    /// <summary>
    /// Editor for displaying <see cref="DateTime"/> values.
    /// </summary>
    public interface IDateTimeEditor : IEditor
    {
        /// <summary>
        /// Gets or sets the current <see cref="DateTimeFormatInfo"/> to use for displaying DateTime values in the editor.
        /// </summary>
        DateTimeFormatInfo DateTimeFormat { get; set; }
    }

}
