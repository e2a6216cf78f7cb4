using System;
using System.Collections.Generic;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    /// <summary>
    /// Class that stores OPC event.
    /// </summary>
    public class OpcAeEventArgs : EventArgs
    {
        /// <summary>
        /// Opc event.
        /// </summary>
        public List<OpcEvent> OpcEvents { get; private set; }

        public OpcAeEventArgs(IEnumerable<OpcEvent> opcEvents)
        {
            OpcEvents = new List<OpcEvent>(opcEvents);
        }
    }
}
