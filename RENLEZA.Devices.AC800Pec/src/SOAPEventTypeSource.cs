/*
 * Enumerates where a SOAP event type comes from: undefined, device or database.
 */
namespace RENLEZA.Devices.AC800Pec
{
    public enum SOAPEventTypeSource
    {
        Undefined,

        Device,

        Database,
    }
}
