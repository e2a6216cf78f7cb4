/*
 * Device-level operations: sending a command message and checking whether an address already
 * answers.
 */
namespace PECConfigurator.PecScanner.BL
{
    internal interface IPecScannerEx
    {
        void SendMessageToPec(string message);
        bool IpAddressExists(string ipAddress);
    }
}
