/*
 * Turns a scan result into a device object that can send commands.
 */
namespace PECConfigurator.PecScanner.BL
{
    public interface IPecCreator
    {
        IPec CreateFor(PecScanResult scanResult);
    }
}
