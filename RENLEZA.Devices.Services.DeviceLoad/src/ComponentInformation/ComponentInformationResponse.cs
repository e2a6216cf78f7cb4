using System;
using System.Collections.Generic;

namespace RENLEZA.Devices.Services.ComponentInformation
{
    /// <summary>
    /// Version information of one software or hardware component of a device.
    /// </summary>
    [Serializable]
    public class ComponentInformationResponse
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public int Size { get; set; }
        public int Link { get; set; }
    }

    public class ComponentInformationEventArgs : EventArgs
    {
        public ComponentInformationEventArgs(List<ComponentInformationResponse> entries)
        {
            Entries = entries;
        }

        public List<ComponentInformationResponse> Entries { get; private set; }
    }
}
