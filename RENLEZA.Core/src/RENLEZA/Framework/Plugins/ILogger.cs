namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Logger handed to plugins.
    /// </summary>
    public interface ILogger
    {
        void Log(string message);
    }
}
