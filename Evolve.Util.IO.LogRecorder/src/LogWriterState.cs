namespace Evolve.Util.IO.LogRecorder
{
    /// <summary>
    /// Defines the logger internal state.
    /// </summary>
    public enum LogWriterState
    {
        Running,
        Paused,
        Stopped
    }
}
