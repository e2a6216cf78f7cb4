namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public interface IInstallLicenseConductor
    {
        bool HasNext(IInstallationStep step);

        IInstallationStep GetNext(IInstallationStep step);

        IInstallationStep GetFirst();
    }
}
