namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Tells which parts of the FPGA configuration the user may edit.
    /// </summary>
    public interface IFpgaAvailabilitySource
    {
        bool CanEditController();

        bool CanEditIoDevice();

        bool CanEditConfigurationItems();
    }
}
