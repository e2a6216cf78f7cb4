namespace PECConfigurator.PecScanner.BL
{
  // Enumerates PecScanner communication protocols as textual Command-Arguments messages

  /// <summary>
  /// PacScanner Comm Protocol Constants
  /// </summary>
  internal static class PecScannerProtocol
  {
    // scanner bcast message preamble is "DRAVEVIO VERSION<SPACE>" - V=1.0 / V=2.0
    public const string PREFIX = "DRAVEVIO ";

    public const string VERSION = "V=1.0 ";
    public const string VERSION20 = "V=2.0 ";
    public const int PORT_TARGET = 5002;
    public const int PORT_LISTEN = 5003;

    public const string MSG_CALLFORINFO = "DEST=ALL CMD=CALLFORINFO";
    public const string MSG_BLINK = "DEST={0} CMD=BLINK";
    public const string MSG_NEWCFG = "DEST={0} CMD=NEWCFG IP={1} NM={2} GW={3}";
    public const string MSG_REBOOT = "DEST={0} CMD=REBOOT";
    public const string REC_INFO = "CMD=INFO";
  }
}
