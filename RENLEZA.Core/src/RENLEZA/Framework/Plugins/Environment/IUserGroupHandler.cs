using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The user's own data-point groups ("my groups") of a device.
    /// </summary>
    public interface IUserGroupHandler
    {
        /// <returns>the user group root of the device, null when there is none</returns>
        IDataPointGroup TryGetUserGroup(IDeviceDataProvider dataProvider);
    }
}
