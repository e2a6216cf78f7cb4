namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents the static device configuration of a device. Any virtual devices inherits this interface.
    /// </summary>
    public interface IStaticDeviceConfiguration
    {
        #region Persistance of data in the device

        /// <summary>
        /// Gets or sets the number of trending recorders.
        /// </summary>
        int TrendingRecordersCount { get; set; }

        #endregion
    }
}
