namespace LansaLin.DA.PecSoap
{
    /// <summary>
    /// State of an I/O device link, in the order of the SOAP reply's DeviceLinkStatus values; an
    /// idle link (update finished) is Good.
    /// </summary>
    public enum PecDeviceLinkStatus
    {
        Unknown,
        Good,
        Busy,
        NotConnected,
        NotEnabled
    }
}
