/*
 * Stores device managers keyed by their DeviceId, so a manager can be found by that id as well as
 * by position.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Platform.Devices
{
    public class DeviceManagerCollection : KeyedCollection<string, IDeviceManager>
    {
        public DeviceManagerCollection()
        {
        }

        public DeviceManagerCollection(IEnumerable<IDeviceManager> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (IDeviceManager item in items)
            {
                Add(item);
            }
        }
        /// <summary>
        /// KeyedCollection throws when a second manager with an existing DeviceId is added, so
        /// seeding stops at that item.
        /// </summary>
        protected override string GetKeyForItem(IDeviceManager item)
        {
            return item.DeviceId;
        }
    }
}
