namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    /// <summary>
    /// Event classes (the event model's DeviceEventType values) the simulation raises as pending events
    /// instead of putting them into the event buffer.
    /// </summary>
    internal enum EventFilterClass
    {
        VALID = 0,
        INFORMATION = 1,
    }

    /// <summary>
    /// State sent with buffered events; the simulation knows no on/off edge for them.
    /// </summary>
    internal enum EventState
    {
        SecOff = 0,
        SecOn = 1,
        SecUnknown = 2,
    }
}
