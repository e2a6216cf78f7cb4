using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Represents a data point group browser.
    /// </summary>
    public interface IGroupBrowser
    {
        /// <summary>
        /// Browses the file and returns the groups.
        /// </summary>
        /// <returns>The root level group containing data points and subgroups.</returns>
        IDataPointGroup Browse();
    }
}
