namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils
{
    /// <summary>
    /// Represents a data type converter.
    /// </summary>
    public interface IDataConverter<in TSourceType, out TTargetType>
    {
        /// <summary>
        /// Converts the source value to a value of target type.
        /// </summary>
        /// <param name="dataType">The datatype to be converted.</param>
        /// <returns>The converted value.</returns>
        TTargetType Convert(TSourceType dataType);
    }
}
