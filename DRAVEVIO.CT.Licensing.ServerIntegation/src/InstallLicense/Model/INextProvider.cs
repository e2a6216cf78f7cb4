namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public interface INextProvider
    {
        IInstallationStep GetNext();
    }
}
