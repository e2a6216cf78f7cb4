namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// The FPGA an FPGA file is meant for: the processor module, an IO device or a remote device.
    /// </summary>
    public enum FpgaTargetType
    {
        PM,
        IO,
        Remote
    }
}
