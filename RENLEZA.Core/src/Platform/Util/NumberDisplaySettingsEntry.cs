using System;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// Number display setting for a given data type
    /// </summary>
    public class NumberDisplaySettingsEntry : ICloneable
    {
        /// <summary>
        /// Corresponding data type
        /// </summary>
        public CTDataType DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Formatting expression
        /// </summary>
        public string FormattingExpression
        {
            get;
            set;
        }

        /// <summary>
        /// Clones the entry
        /// </summary>
        /// <returns>NumberDisplaySettingsEntry</returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
