using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RENLEZA.Devices.Services.Infobuffer
{
    /// <summary>
    /// The entries of a device's info buffer, in buffer order.
    /// </summary>
    [Serializable]
    public class DeviceInfobufferEntryCollection : Collection<IInfobufferEntry>
    {
        public object SyncRoot
        {
            get { return ((ICollection)this).SyncRoot; }
        }

        public void AddRange(IEnumerable<IInfobufferEntry> entries)
        {
            foreach (IInfobufferEntry entry in entries)
            {
                Add(entry);
            }
        }
    }

    public class InfobufferEventArgs : EventArgs
    {
        public InfobufferEventArgs(DeviceInfobufferEntryCollection entries, DateTime lastUpdateTime)
        {
            Entries = entries;
            LastUpdateTime = lastUpdateTime;
        }

        public DeviceInfobufferEntryCollection Entries { get; private set; }

        public DateTime LastUpdateTime { get; private set; }
    }
}
