using System;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    /// <summary>
    /// State bits of an OPC condition as sent in <see cref="OpcEvent.NewState"/>.
    /// </summary>
    [Flags]
    internal enum OpcEventConditionState : short
    {
        Enabled = 0x1,
        Active = 0x2,
        Acknowledged = 0x4,
    }
}
