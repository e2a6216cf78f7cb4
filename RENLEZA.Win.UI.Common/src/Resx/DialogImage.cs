/*
 * Selects the image shown in a dialog; members run from Process at 0 to ExportData at 14.
 */
namespace RENLEZA.Win.UI.Common.Resx
{
    public enum DialogImage
    {
        Process = 0,
        Connect = 1,
        Excecute = 2,
        Exit = 3,
        Find = 4,
        Key = 5,
        MsgCritical = 6,
        MsgInformation = 7,
        MsgWarning = 8,
        Receive = 9,
        Send = 10,
        Stop = 11,
        Timer = 12,
        SnapshotImport = 13,
        ExportData = 14
    }
}
