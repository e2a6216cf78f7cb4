/*
 * Device service contract: a caller starts a fetch with GetResourceInfoAsync, which returns
 * nothing, and gets the result only through ResourceInfoAvailable.
 */
using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    public interface IResourceInfoProvider : IDeviceService, IToSingleFileSerializer
    {
        event EventHandler<ResourceInfoEventArgs> ResourceInfoAvailable;
        void GetResourceInfoAsync();
    }
}
