using System;
using RENLEZA.Devices.Services.Infobuffer;

namespace DRAVEVIO.CT.UI.Infobuffer.Common
{
    /// <summary>
    /// This is the minum interface all infobuffers must implement.
    /// </summary>
    public interface IInfobufferUI : IDisposable
    {
        /// <summary>
        /// Lists the entries and refreshes the view.
        /// </summary>
        void ListEntriesAndRefresh(DeviceInfobufferEntryCollection entries);

        /// <summary>
        /// Sets the value indicating whether the open infobuffer file command is available.
        /// </summary>
        bool OpenInfobufferFileEnabled { set; }

        /// <summary>
        /// Sets the value indicating whether the clear command is available.
        /// </summary>
        bool ClearInfobufferEnabled { set; }

        /// <summary>
        /// Sets the value indicating whether the refresh command is available.
        /// </summary>
        bool RefreshEnabled { set; }
    }
}
