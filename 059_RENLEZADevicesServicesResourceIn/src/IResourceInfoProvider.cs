using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    public interface IResourceInfoProvider : IDeviceService
    {
        event EventHandler<ResourceInfoEventArgs> ResourceInfoAvailable;
        void GetResourceInfoAsync();
    }
}
