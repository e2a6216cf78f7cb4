/*
 * Integer firm codes that license context requests pass for firmware and for features.
 */
namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    public class WibuFirmCodes
    {
        public const int Firmware = 5000208;
        public const int Features = 5000174;
    }
}
