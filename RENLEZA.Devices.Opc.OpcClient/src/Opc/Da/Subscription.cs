/*
 * Wraps one OPC DA group and acts as its data callback. Server-pushed value changes arrive through
 * OnDataChange, are turned into ManagedItemState objects and raised as one
 * ManagedDataChangeEventArgs. The internal methods pass add, remove, validate, read, write,
 * refresh and group-state requests from the managed side to the raw group. They do this by casting
 * the group to the matching COM interface and unpacking the pointer arrays the server returns.
 * Active and UpdateRate cache the group state, and their setters write through to the server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RENLEZA.Devices.Opc.OpcClient.Opc;
using OpcRcw.Da;
using RENLEZA.Core.Log;
using System.Diagnostics;
using System.Linq;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Da
{
    internal class Subscription :
        SubscriptionBase<IOPCItemMgt, IOPCDataCallback, ManagedDataChangeEventArgs>,
        IOPCDataCallback
    {
        #region Data Members
        private bool _active;
        private int _updateRate;
        /// <summary>
        /// Stays null until Refresh first sees the second recognised error code, so only that first
        /// occurrence is logged as Critical and later ones are silent.
        /// </summary>
        private COMException _dirtyHack = null;
        #endregion Data Members

        #region Constructor/Desctructor
        /// <summary>
        /// Fields are assigned directly instead of through the Active and UpdateRate setters, so
        /// creating the object makes no SetState call to the server.
        /// </summary>
        internal Subscription(IOPCItemMgt rawGroup, string name, bool isActive, int updateRate, int clientHandle, int serverHandle)
            : base(rawGroup)
        {
            string text = String.Format(
                "Subscription '{0}' created:{5}Update rate: {1}{5}Client handle: {2}{5}Server handle: {3}{5}Active state: {4}",
                name, updateRate, clientHandle, serverHandle, isActive, Environment.NewLine);
            CTLog.Instance.Log(text, TraceEventType.Information);
            _active = isActive;
            _updateRate = updateRate;
            ServerHandle = serverHandle;
            ClientHandle = clientHandle;
            Name = name;
        }
        #endregion Constructor/Desctructor
        #region public props
        internal int ClientHandle { get; private set; }
        internal int ServerHandle { get; private set; }
        /// <summary>
        /// The getter returns the cached value; the setter pushes the value to the server first and
        /// changes the cache only if that call does not throw.
        /// </summary>
        internal bool Active { get { return _active; } set { SetActive(value); } }
        internal int UpdateRate { get { return _updateRate; } set { SetUpdateRate(value); } }
        #endregion public props
        #region Unmanaged Response Handlers

        /// <summary>
        /// The item arrays are parallel and are read only for indexes below dwCount. Any exception
        /// is logged and not rethrown, so it never reaches the COM caller.
        /// </summary>
        void IOPCDataCallback.OnDataChange(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount, int[] phClientItems, object[] pvValues, short[] pwQualities, OpcRcw.Da.FILETIME[] pftTimeStamps, int[] pErrors)
        {
            try
            {
                List<ManagedItemState> itemStates = new List<ManagedItemState>();
                for (int i = 0; i < dwCount; i++)
                {
                    // convert the timestamp to local time.
                    DateTime timestamp = Interop.FileTimeToDateTime(pftTimeStamps[i]);

                    // create a new item value.
                    ManagedItemState itemState = new ManagedItemState(
                        phClientItems[i],
                        timestamp,
                        pvValues[i],
                        pwQualities[i],
                        pErrors[i]);
                    itemStates.Add(itemState);
                }

                // All changed items in one callback are raised together as a single event tagged
                // with the group handle.
                OnDataChanged(new ManagedDataChangeEventArgs(hGroup, itemStates.ToArray()));
            }
            catch (Exception e)
            {
                CTLog.Instance.Log("Failure in IOPCDataCallback.OnDataChange", e);
            }
        }

        void IOPCDataCallback.OnReadComplete(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount, int[] phClientItems, object[] pvValues, short[] pwQualities, OpcRcw.Da.FILETIME[] pftTimeStamps, int[] pErrors)
        {
            CTLog.Instance.Log("OnReadComplete OnWriteComplete.", TraceEventType.Warning);
        }

        void IOPCDataCallback.OnWriteComplete(int dwTransid, int hGroup, int hrMastererr, int dwCount, int[] pClienthandles, int[] pErrors)
        {
            CTLog.Instance.Log("OnWriteComplete OnWriteComplete.", TraceEventType.Warning);
        }

        void IOPCDataCallback.OnCancelComplete(int dwTransid, int hGroup)
        {
            CTLog.Instance.Log("OnCancelComplete invoked.", TraceEventType.Warning);
        }
        #endregion Unmanaged Response Handlers

        #region Wrappers around unmanaged functions
        private void SetActive(bool active)
        {
            IOPCGroupStateMgt groupState = (IOPCGroupStateMgt)_rawGroup;
            // SetState takes the active flag by pointer, so the bool is turned into 1 or 0 and
            // pinned so its address stays valid during the call.
            int groupActive = (active == true) ? 1 : 0;
            GCHandle activeHandle = GCHandle.Alloc(groupActive, GCHandleType.Pinned);
            try
            {
                int revisedUpdateRate;
                // Every other state argument is IntPtr.Zero, which SetState treats as leave
                // unchanged, so only the active flag is changed.
                groupState.SetState(IntPtr.Zero, out revisedUpdateRate, activeHandle.AddrOfPinnedObject(), IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

                _active = active;
            }
            finally
            {
                // The pinned handle is always freed, even when SetState throws, so the boxed int
                // does not stay pinned.
                if (activeHandle.IsAllocated)
                {
                    activeHandle.Free();
                }
            }
        }

        private void SetUpdateRate(int updateRate)
        {
            IOPCGroupStateMgt groupState = (IOPCGroupStateMgt)_rawGroup;
            GCHandle updateRateHandle = GCHandle.Alloc(updateRate, GCHandleType.Pinned);
            try
            {
                int revisedUpdateRate;
                groupState.SetState(updateRateHandle.AddrOfPinnedObject(), out revisedUpdateRate, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                // The rate the server returns is cached, not the requested one: asking for 100 ms
                // when the server revises to 250 ms leaves UpdateRate at 250.
                _updateRate = revisedUpdateRate;
            }
            finally
            {
                if (updateRateHandle.IsAllocated)
                {
                    updateRateHandle.Free();
                }
            }
        }

        internal OpcItem[] AddItems(ItemDef[] definitions)
        {
            OPCITEMDEF[] opcItemDefs = ItemDef.ToOpcItemDefs(definitions);

            IntPtr pErrors, pResults;
            // Each definition is sent in one call; the server fills two unmanaged arrays, one with
            // per-item errors and one with per-item results.
            _rawGroup.AddItems(definitions.Length, opcItemDefs, out pResults, out pErrors);
            // The errors are read first because GetItemResults takes them to build each item's
            // result.
            int[] errors = Interop.GetIntArray(ref pErrors, definitions.Length, true);

            ItemResult[] addItemResults = Interop.GetItemResults(ref pResults, definitions.Length, true, errors);
            List<OpcItem> addedItems = new List<OpcItem>();
            for (int i = 0; i < definitions.Length; i++)
            {
                // Results come back in definition order, so index i pairs each definition with its
                // own server result.
                OpcItem opcItem = new OpcItem(definitions[i], addItemResults[i]);
                addedItems.Add(opcItem);
            }
            return addedItems.ToArray();
        }

        internal void RemoveItems(OpcItem[] opcItems)
        {
            IntPtr pErrors;
            // Items with no server handle are skipped and never sent to the server.
            int[] serverHandles = (from i in opcItems where i.ServerHandle != null select i.ServerHandle.Value).ToArray();
            _rawGroup.RemoveItems(serverHandles.Length, serverHandles, out pErrors);
            // The per-item errors are read back but not returned, so failures on single items are
            // not reported to the caller.
            Interop.GetIntArray(ref pErrors, serverHandles.Length, true);
        }

        internal int[] Write(OpcItem[] opcItems, object[] vals)
        {
            IOPCSyncIO syncIO = (IOPCSyncIO)_rawGroup;
            IntPtr ptrErrors;
            int[] serverHandles = (from i in opcItems where i.ServerHandle != null select i.ServerHandle.Value).ToArray(); ;
            // Values are dropped at the same positions as the skipped items, so the remaining
            // values line up with serverHandles. Values past the end of opcItems are kept.
            vals = vals.Where((v, idx) => idx >= opcItems.Length || opcItems[idx].ServerHandle != null).ToArray();
            syncIO.Write(serverHandles.Length, serverHandles, vals, out ptrErrors);
            // The returned error array has one entry per item actually sent, not one per entry in
            // opcItems.
            return Interop.GetIntArray(ref ptrErrors, serverHandles.Length, true);
        }

        internal ManagedItemState[] Read(bool fromDevice, OpcItem[] opcItems)
        {
            if (opcItems == null) throw new ArgumentNullException("opcItems");
            try
            {
                IOPCSyncIO syncIO = (IOPCSyncIO)_rawGroup;
                // fromDevice selects a device read, which asks the device, or a cache read, which
                // returns the server's last known values.
                OPCDATASOURCE opcSource = (fromDevice == true) ? OPCDATASOURCE.OPC_DS_DEVICE : OPCDATASOURCE.OPC_DS_CACHE;
                int[] serverHandles = (from i in opcItems where i.ServerHandle != null select i.ServerHandle.Value).ToArray();
                IntPtr pErrors, pValues;
                syncIO.Read(opcSource, serverHandles.Length, serverHandles, out pValues, out pErrors);
                int[] errors = Interop.GetIntArray(ref pErrors, serverHandles.Length, true);
                // The result holds only items that had a server handle, so it can be shorter than
                // opcItems.
                return Interop.GetItemValues(ref pValues, serverHandles.Length, true, errors);
            }
            catch (COMException)
            {
                // On a COM failure every requested item id is logged, including those without a
                // handle, and the exception is then rethrown unchanged.
                string itemsString = string.Join(";", (from i in opcItems select i.ItemId).ToArray());
                string msg = string.Format("Failed to read items from OPC server. FromDevice is set to {0}, and is called for the following '{1}' items.", fromDevice, itemsString);
                CTLog.Instance.Log(msg, TraceEventType.Error);
                throw;
            }
        }

        internal void Refresh()
        {
            // A refresh on a disposed group is logged and skipped instead of touching the released
            // COM object.
            if (_disposed == true)
            {
                CTLog.Instance.Log("Refresh on disposed group", TraceEventType.Error);
            }
            else
            {
                int cancelId;
                try
                {
                    ((IOPCAsyncIO2)_rawGroup).Refresh2(OPCDATASOURCE.OPC_DS_CACHE, ClientHandle, out cancelId);
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException exc)
                {
                    // An InvalidComObjectException is logged and swallowed, so a group whose COM
                    // object is no longer usable does not throw from Refresh.
                    CTLog.Instance.Log(exc);
                }
                catch (System.Runtime.InteropServices.COMException exc)
                {
                    // This error code returns quietly with no log entry.
                    if (exc.ErrorCode == unchecked((int)0x80004005))
                    {
                        return;
                    }
                    // This error code is logged once per subscription, through _dirtyHack, and
                    // then ignored on every later refresh.
                    if (exc.ErrorCode == unchecked((int)0x80040201))
                    {
                        if (_dirtyHack == null)
                        {
                            CTLog.Instance.Log(string.Format("COMException while Refresh OPC group '{0}' with Client Handle {1}.", Name, ClientHandle), exc, TraceEventType.Critical);
                            _dirtyHack = exc;
                        }
                        return;
                    }
                    // Any other COM error is logged as Error on each call and not rethrown.
                    CTLog.Instance.Log(string.Format("COMException while Refresh OPC group '{0}' with Client Handle {1}.", Name, ClientHandle), exc, TraceEventType.Error);
                }
            }
        }

        internal ItemResult[] ValidateItems(ItemDef[] defs)
        {
            OpcRcw.Da.OPCITEMDEF[] items = ItemDef.ToOpcItemDefs(defs);
            IntPtr errors, results;
            // The zero argument leaves out the optional blob, so items are only checked and never
            // added to the group.
            _rawGroup.ValidateItems(items.Length, items, 0, out results, out errors);
            int[] ierrors = Interop.GetIntArray(ref errors, defs.Length, true);
            // One result per definition is returned, in input order, with each item's error
            // attached.
            return Interop.GetItemResults(ref results, defs.Length, true, ierrors);
        }
        #endregion Wrappers around unmanaged functions
    }
}
