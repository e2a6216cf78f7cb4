using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Common.Resx
{
    using RENLEZA.Win.UI.Common.Resx.Images.Data_Types;

    /// <summary>
    ///   Icon provider: use it whenever you need an icon for CTDataType
    /// </summary>
    public class DataTypeImageProvider
    {
        /// <summary>
        /// Gets the image of the datatype
        /// </summary>
        /// <param name="dataType">The datatype to retrieve the image of</param>
        /// <returns>The image of the datatype</returns>
        public static System.Drawing.Image GetImage(CTDataType dataType)
        {
            // Return type icon based on data type
            switch (dataType)
            {
                case CTDataType.Boolean: return DataTypes.Bool;
                case CTDataType.SByte: return DataTypes.S1;
                case CTDataType.Byte: return DataTypes.U1;
                case CTDataType.Int16: return DataTypes.S2;
                case CTDataType.UInt16: return DataTypes.U2;
                case CTDataType.Int32: return DataTypes.S4;
                case CTDataType.UInt32: return DataTypes.U4;
                case CTDataType.Int64: return DataTypes.S8;
                case CTDataType.UInt64: return DataTypes.U8;
                case CTDataType.Single: return DataTypes.Single;
                case CTDataType.Double: return DataTypes.Double;
                case CTDataType.String: return DataTypes.Text;
                case CTDataType.Enumeration: return DataTypes.Enum;
                case CTDataType.DateTime: return DataTypes.DateTime;
            }
            return DataTypes.Empty;
        }
    }
}
