namespace RENLEZA.Framework.Plugins.Environment
{
    public interface IAppEnvironmentSettings
    {
        string GetExportFolder();
    }
}
