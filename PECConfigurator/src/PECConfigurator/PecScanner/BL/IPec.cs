/*
 * Describes one discovered device: its reported hardware, protocol version and interfaces, plus
 * commands to reconfigure its addresses, blink its LED or reboot it.
 */
namespace PECConfigurator.PecScanner.BL
{
    public interface IPec
    {
        string Hardware { get; }

        string ProtocolVersion { get; }

        PecNetInterface[] NetInterfaces { get; }
        PecNetInterface ActiveNetInterface { get; }

        void UpdateNetSettings(bool checkIpAddress);
        void LetBlinkLed();
        void Reboot();
    }
}
