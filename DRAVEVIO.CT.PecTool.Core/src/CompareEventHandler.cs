/*
 * Callback that reports how a comparison ended for an archive identification and IP address.
 */
namespace DRAVEVIO.CT.PecTool.Core
{
    public delegate void CompareEventHandler(string archiveIdentification, string ipAddress, CompareEventType compareEventType);

    public enum CompareEventType
    {
        CompareDone,
        PecNotAvailable,
        Error
    }
}
