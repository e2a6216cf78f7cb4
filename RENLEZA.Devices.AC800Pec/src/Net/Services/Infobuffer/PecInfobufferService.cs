/*
 * Reads the device's info buffer over SOAP, caches the entries and republishes them through the
 * base class's logged-entries event. InitService must run first; it binds the PecManager, clears
 * the cache and creates the SOAP reader only when a device address is configured. ReadTargetBuffer
 * publishes the cached entries first, then replaces the cache when the asynchronous read returns.
 * ClearBuffer empties the device buffer and, in its callback, the cache.
 */
using System;
using System.Threading;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.Services.Infobuffer;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Infobuffer
{
    internal class PecInfobufferService : DeviceInfobufferServiceBase
    {
        /// <summary>
        /// Auto-reset event signalled by SaveRuntimeDataResponse; each Set releases at most one
        /// waiter and then resets.
        /// </summary>
        private readonly EventWaitHandle _waitHandle = new AutoResetEvent(false);
        
        private PecManager _pecManager;
        private PecSoapInfoBuffer _infobufferReader;

        public override bool AllowClearBuffer
        {
            get { return !string.IsNullOrEmpty(_pecManager.GetConfiguration().DeviceAddress); }
        }
        
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        public override void InitService(IDeviceManager deviceManager)
        {
            _pecManager = (PecManager) deviceManager;
            DeviceInformation = _pecManager.GetDeviceInformation();
            base.InitService(deviceManager);

            LoggedEntries.Clear();

            if (string.IsNullOrEmpty(_pecManager.GetConfiguration().DeviceAddress))
            {
                return;
            }

            _infobufferReader = new PecSoapInfoBuffer(_pecManager);
        }

        public override void ReadTargetBuffer()
        {
            // Publishes the cached entries at once; without a device address the reader is null,
            // so this cached copy is the only update.
            RaiseLoggedEntriesAvailableEvent(new InfobufferEventArgs(LoggedEntries, LastUpdateTime));

            _infobufferReader?.ReadInfoBuffer(InfobufferRead);
        }

        private void InfobufferRead(WebReference.PecSoapV1.IBEntry[] entries)
        {
            var collection = new DeviceInfobufferEntryCollection();

            for (var i = 0; i < entries.Length; i++)
            {
                var time = PecDateTimeConverter.PecTimestampToLocalTime(entries[i].dTimestamp);
                // Positions are 1-based and form the entry id; for example, the third entry of
                // device PEC1 gets the id "PEC1.3".
                var bufferPosition = i + 1;
                var entryId = $"{_pecManager.DeviceName}.{bufferPosition}";
                
                var entry = new InfobufferEntry(entryId, bufferPosition, time, entries[i].sMessage, entries[i].sDescription,
                                                entries[i].iUserValue, entries[i].dUserSubValue, entries[i].iCode)
                {
                    DeviceInformation = _pecManager.GetDeviceInformation()
                };
                
                collection.Add(entry);
            }

            // A new collection replaces the cache instead of being merged into it, and the update
            // time is stamped only after every entry is built.
            LoggedEntries = collection;
            LastUpdateTime = DateTime.Now;

            RaiseLoggedEntriesAvailableEvent(new InfobufferEventArgs(LoggedEntries, LastUpdateTime));
        }

        public override void ClearBuffer()
        {
            if (!AllowClearBuffer) return;
            
            _infobufferReader.ClearInfoBuffer(OnDeviceBufferCleared);
        }

        private void OnDeviceBufferCleared()
        {
            LoggedEntries.Clear();
            // Publishes the emptied cache with the current time; LastUpdateTime itself is left
            // unchanged.
            RaiseLoggedEntriesAvailableEvent(new InfobufferEventArgs(LoggedEntries, DateTime.Now));
        }
        
        protected void SaveRuntimeDataResponse(object sender, EventArgs e)
        {
            _waitHandle.Set();
        }
    }
}
