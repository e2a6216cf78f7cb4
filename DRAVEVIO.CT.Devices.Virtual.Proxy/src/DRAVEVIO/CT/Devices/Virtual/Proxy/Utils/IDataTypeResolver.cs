using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    /// <summary>
    /// Represents an object capable to resolve details about a specific recorder supported data type.
    /// </summary>
    public interface IDataTypeResolver
    {
        /// <summary>
        /// Gets the data type size.
        /// </summary>
        /// <param name="dataType">The data type being resolved.</param>
        /// <returns>The system index for the specified data type.</returns>
        uint DataTypeSize(DataTypes dataType);

        /// <summary>
        /// Determines the default value for the specified data type.
        /// </summary>
        /// <param name="dataType">The data type being resolved.</param>
        /// <returns>The default value for the specified data type.</returns>
        double DefaultValue(DataTypes dataType);

        /// <summary>
        /// Determines the minimum recorder compatible value. For integer types it is actually the minimum value that can be encoded on a specific data type.
        /// </summary>
        /// <param name="dataType">The data type being resolved.</param>
        /// <returns>The minimum value for the given recorder data type.</returns>
        double MinValue(DataTypes dataType);

        /// <summary>
        /// Determines the maximum recorder compatible value. For integer types it is actually the maximum value that can be encoded on a specific data type.
        /// </summary>
        /// <param name="dataType">The data type being resolved.</param>
        /// <returns>The maximum value for the given recorder data type.</returns>
        double MaxValue(DataTypes dataType);

        /// <summary>
        /// Uses a data-type lookup method to return the proper data converter to be applied for a given data type.
        /// </summary>
        /// <param name="dataType">The data type to return the converter to.</param>
        /// <returns>A method which represents data conversion methods.</returns>
        Action<byte[], int, double> DetermineConverter(DataTypes dataType);
    }
}
