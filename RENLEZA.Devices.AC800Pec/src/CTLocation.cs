/*
 * Enumerates a location: undefined, local, or one of four remotes.
 */
namespace RENLEZA.Devices.AC800Pec
{
    public enum CTLocation
    {
        Undefined,

        Local,

        Remote1,

        Remote2,

        Remote3,

        Remote4
    }
}
