/*
 * Carries the controller type read from a target's hardware.xml.
 */
namespace LansaLin.DA.PeldaTra
{
    public struct HardwareFile
    {
        public string ControllerType;
    }
}
