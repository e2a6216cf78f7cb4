/*
 * Wraps a raw OPC DA server COM interface to create and remove groups, read single items
 * synchronously, query server status and browse the server's address space. Each group made
 * through AddGroup, and the lazily made sync group, is tracked in one set. RemoveGroup uses that
 * set to refuse groups it did not create, and Disconnect uses it to tear them all down before the
 * base class disconnects. ReadItem borrows the sync group: it adds the item, reads it and removes
 * it again in a finally block, so the item does not stay in the group even when the read throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using RENLEZA.Core.Log;
using OpcRcw.Comn;
using OpcRcw.Da;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Da
{
    using Properties = RENLEZA.Devices.Opc.OpcClient.Properties.Resources;

    /// <summary>
    /// Represents the data access server logical entity.
    /// </summary>
    internal class OpcServer : ServerBase<IOPCServer>
    {
        /// <summary>
        /// Holds every group this instance created, including the sync group; RemoveGroup checks
        /// membership here and Disconnect walks a copy of it.
        /// </summary>
        private readonly HashSet<Subscription> _groups = new HashSet<Subscription>();
        private Subscription _syncGroup;
        
        /// <summary>
        /// Gets a Subscription that will be used for reading and writing items synchronously.
        /// </summary>
        private Subscription SyncGroup
        {
            get
            {
                // Created on first use as an inactive group with a requested rate of 1000 ms and
                // group id 0; the tick count in the name gives a new sync group a different name
                // when one is created again after Disconnect has cleared the field.
                if (_syncGroup == null)
                {
                    var groupName = String.Format("Sync ReadWrite Group {0}", DateTime.UtcNow.Ticks);
                    _syncGroup = InternalCreateGroup(groupName, false, 1000, 0);
                    _groups.Add(_syncGroup);
                }
                return _syncGroup;
            }
        }

        /// <summary>
        /// Creates and adds the specified group to the server.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        internal Subscription AddGroup(string groupName, bool isActive, int interval, int groupId)
        {
            var grp = InternalCreateGroup(groupName, isActive, interval, groupId);
            _groups.Add(grp);
            return grp;
        }

        /// <summary>
        /// Asks the server for a group that exposes IOPCItemMgt, passing no time bias or deadband
        /// pointers and locale 0. The revised interval the server returns is discarded, so the
        /// Subscription records the requested interval. Any failure is rethrown as a COM exception
        /// built by OpcRcw.Utils.
        /// </summary>
        private Subscription InternalCreateGroup(string groupName, bool isActive, int interval, int groupId)
        {
            try
            {
                object objGrp;
                int clientHandle;
                int revisdedInterval;
                Guid interfaceId = typeof(IOPCItemMgt).GUID;
                _rawOpcServer.AddGroup(
                   groupName,
                   isActive ? 1 : 0,
                   interval,
                   groupId,
                   IntPtr.Zero,
                   IntPtr.Zero,
                   0,
                   out clientHandle,
                   out revisdedInterval,
                   ref interfaceId,
                   out objGrp);
                var itemMgt = (IOPCItemMgt)objGrp;
                return new Subscription(itemMgt, groupName, isActive, interval, groupId, clientHandle);
            }
            catch (Exception e)
            {
                throw OpcRcw.Utils.CreateComException(e);
            }
        }

        /// <summary>
        /// Removes the specified group from the server and releases the unmanaged COM resources.
        /// </summary>
        /// <param name="group">The group to remove.</param>
        /// <param name="force">if set to <c>true</c> the group will be removed even if it still has items.</param>
        internal void RemoveGroup(Subscription group, bool force)
        {
            // Only groups tracked by this instance can be removed; any other group raises
            // InvalidOperationException naming the group and server.
            if (!_groups.Contains(group))
            {
                var message = String.Format("Group {0} does not belong to server {1}.", group.Name, _opcServerAddress);
                throw new InvalidOperationException(message);
            }
            // The server call runs first, so if it throws, the group is neither disposed nor
            // dropped from the set and stays tracked.
            _rawOpcServer.RemoveGroup(group.ServerHandle, force ? 1 : 0);
            group.Dispose();
            _groups.Remove(group);
        }

        internal void SetClientName(string clientId)
        {
            var common = (IOPCCommon)_rawOpcServer;
            common.SetClientName(clientId);
        }

        internal ServerStatus GetStatus()
        {
            IntPtr serverStatus;
            _rawOpcServer.GetStatus(out serverStatus);
            // Converts the status block that the server returns through the pointer into a managed
            // ServerStatus.
            return Interop.GetServerStatus(ref serverStatus, true);
        }

        /// <summary>
        /// Synchronously reads an item's value.
        /// </summary>
        internal object ReadItem(string itemId, bool fromDevice)
        {
            //add item to internal group
            var itemDef = new ItemDef(itemId, false, 0);
            // The item is added inactive with client handle 0; if adding fails, the exception
            // names the item, group and server but carries no server error code.
            var item = SyncGroup.AddItems(new[] { itemDef });
            if (item[0].IsError)
            {
                var message = string.Format(Properties.FailedToAddItemToGroup, itemId, SyncGroup.Name, _opcServerAddress);
                throw new InvalidOperationException(message);
            }

            ManagedItemState[] readStates;
            try
            {
                // fromDevice is passed straight to the group's Read.
                readStates = SyncGroup.Read(fromDevice, new[] { item[0] });
            }
            finally
            {
                //remove item from internal group
                SyncGroup.RemoveItems(new[] { item[0] });
            }

            // A per-item read error becomes a COM exception carrying that item's error code,
            // thrown after the item has already been removed from the group.
            if (readStates[0].IsError)
            {
                var ex = OpcRcw.Utils.CreateComException(readStates[0].Error, "Failed to read item: {0} in group: {1} on server: {2}:{3}.", itemId, SyncGroup.Name, _hostAddress, _opcServerAddress);
                throw ex;
            }
            return readStates[0].Value;
        }

        /// <summary>
        /// Returns the itemId of a given localName
        /// </summary>
        internal string GetItemId(string localName)
        {
            var browser = (IOPCBrowseServerAddressSpace)_rawOpcServer;
            string fullItemID;
            browser.GetItemID(localName, out fullItemID);

            return fullItemID;
        }

        internal string[] BrowseOpcItemIDs(OPCBROWSETYPE opcbrowsetype)
        {
            var browser = (IOPCBrowseServerAddressSpace)_rawOpcServer;

            IEnumString iEnumString;
            // Browses from the current browse position with an empty filter string and zero data
            // type and access rights, then copies the enumerator's strings into an array.
            browser.BrowseOPCItemIDs(opcbrowsetype, "", 0, 0, out iEnumString);

            return Interop.EnumStringToStringArray(iEnumString);
        }

        internal void ChangeBrowsePosition(OPCBROWSEDIRECTION browseDirection, string item)
        {
            var browser = (IOPCBrowseServerAddressSpace)_rawOpcServer;
            // Moves the browse position that later BrowseOpcItemIDs calls start from.
            browser.ChangeBrowsePosition(browseDirection, item);
        }

        internal override void Disconnect()
        {
            // Iterates a copy because RemoveGroup removes entries from _groups during the loop; a
            // failed removal is logged as a warning, the loop continues, and that group stays in
            // the set.
            var groups = _groups.ToArray();
            foreach (var group in groups)
            {
                try
                {
                    RemoveGroup(group, false);
                }
                catch (Exception exc)
                {
                    var message = String.Format("Failed to Remove group {0} from OPC Server {1}", group.Name, _opcServerAddress);
                    CTLog.Instance.Log(message, exc, TraceEventType.Warning);
                }
            }
            // Cleared so the next ReadItem creates a new sync group instead of reusing one that
            // was just removed.
            _syncGroup = null;
            base.Disconnect();
        }
    }
}
