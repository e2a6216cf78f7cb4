/*
 * Enumerates the data channels: undefined, ControlIT or Simulink.
 */
namespace RENLEZA.Devices.AC800Pec
{
    public enum DataChannel
    {
        Undefined,

        ControlIT,

        Simulink
    }
}
