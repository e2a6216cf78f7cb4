using System.Collections.Generic;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Tells which transient recorders of a device are hidden, from the device's entry of the hidden data
    /// (none without an entry).
    /// </summary>
    public class HiddenTrecsReader
    {
        private readonly List<string> _hiddenTrecs;

        public HiddenTrecsReader(List<string> hiddenTrecs)
        {
            _hiddenTrecs = hiddenTrecs ?? new List<string>();
        }

        public bool IsHiddenTrec(string recorderName)
        {
            return _hiddenTrecs.Contains(recorderName);
        }
    }
}
