using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Collection Class of DeviceConfiguration objects keyed be the DeviceConfiguraion.DeviceId property
    /// </summary>
    public class DeviceConfigurationCollection : KeyedCollection<string, IDeviceConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigurationCollection"/> class.
        /// </summary>
        public DeviceConfigurationCollection() { }

        /// <summary>
        /// Instantiate a new DeviceConfigurationCollection from an IEnumerable.
        /// </summary>
        /// <param name="collection">A collection of objects that implement the IDeviceConfiguration interface </param>
        public DeviceConfigurationCollection(IEnumerable<IDeviceConfiguration> collection)
        {
            foreach (var item in collection)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Specifies how to extract the key from an <see cref="IDeviceConfiguration"/> instance
        /// In this case the keys are generated from the Device Id Property
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override String GetKeyForItem(IDeviceConfiguration item)
        {
            return item.DeviceId;
        }
    }
}
