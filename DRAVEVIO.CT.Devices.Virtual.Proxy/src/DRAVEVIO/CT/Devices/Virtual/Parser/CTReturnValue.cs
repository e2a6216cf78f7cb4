namespace DRAVEVIO.CT.Devices.Virtual.Parser
{
    /// <summary>
    /// Result of a signal request as the program reports it (from the controller's ReturnType).
    /// </summary>
    public enum CTReturnValue
    {
        OK,
        Warning,
        Error,
        SignalNoAccess,
        SignalNotSupported,
    }
}
