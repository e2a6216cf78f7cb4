namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    /// <summary>A step (page) of the licence install wizard.</summary>
    public interface IInstallationStep
    {
        bool IsValid();

        bool Execute();
    }
}
