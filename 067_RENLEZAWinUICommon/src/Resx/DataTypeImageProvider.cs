using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Resx.Images.Data_Types;

namespace RENLEZA.Win.UI.Common.Resx
{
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
                case CTDataType.Bool: return DataTypes.Bool;
                case CTDataType.S1: return DataTypes.S1;
                case CTDataType.U1: return DataTypes.U1;
                case CTDataType.S2: return DataTypes.S2;
                case CTDataType.U2: return DataTypes.U2;
                case CTDataType.S4: return DataTypes.S4;
                case CTDataType.U4: return DataTypes.U4;
                case CTDataType.S8: return DataTypes.S8;
                case CTDataType.U8: return DataTypes.U8;
                case CTDataType.Single: return DataTypes.Single;
                case CTDataType.Double: return DataTypes.Double;
                case CTDataType.Text: return DataTypes.Text;
                case CTDataType.Enum: return DataTypes.Enum;
                case CTDataType.DateTime: return DataTypes.DateTime;
            }
            return DataTypes.Empty;
        }
    }
}
