using System.Globalization;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// numeric editor
    /// </summary>
    public interface INumericEditor : IEditor
    {
        /// <summary>
        /// Gets the data type value which is set
        /// </summary>
        CTDataType DataType { get; set; }

        /// <summary>
        /// Gets or sets the minimum value accepted.
        /// </summary>
        double MinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value accepted.
        /// </summary>
        double MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the localized number format instance.
        /// </summary>
        NumberFormatInfo NumberFormat { get; set; }
    }
}
