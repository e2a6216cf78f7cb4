/*
 * Carries the provider's own ResourceInfo object, not a copy, to ResourceInfoAvailable handlers.
 */
using System;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    public class ResourceInfoEventArgs : EventArgs
    {
        private readonly ResourceInfo _resourceInfo;

        public ResourceInfo ResourceInfo
        {
            get { return _resourceInfo; }
        }

        public ResourceInfoEventArgs(ResourceInfo resourceInfo)
        {
            _resourceInfo = resourceInfo;
        }
    }
}
