/*
 * Stores event definitions keyed by their id field, so an indexer lookup by id goes through the
 * collection's key index, and adding a second item with an existing id throws ArgumentException.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System.Collections.ObjectModel;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class EventModelCollection : KeyedCollection<uint, EventPSEDetailedV11>
    {
        protected override uint GetKeyForItem(EventPSEDetailedV11 item)
        {
            return item.id;
        }
    }
}
