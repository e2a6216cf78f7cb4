using RENLEZA.Core.Log;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Plugin logger writing to the application log.
    /// </summary>
    public class CTLogLogger : ILogger
    {
        public void Log(string message)
        {
            CTLog.Instance.Log(message);
        }
    }
}
