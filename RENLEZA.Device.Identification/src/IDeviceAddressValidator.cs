/*
 * Decides whether an address string is in a supported format.
 */
namespace RENLEZA.Device.Identification
{
    public interface IDeviceAddressValidator
    {
        bool Validate(string address);
    }
}
