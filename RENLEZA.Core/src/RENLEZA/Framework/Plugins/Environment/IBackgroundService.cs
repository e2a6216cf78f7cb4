using System;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// A service that works in the background from its creation until it is disposed.
    /// </summary>
    public interface IBackgroundService : IDisposable
    {
    }
}
