using System.Collections.Generic;

namespace RENLEZA.Core.Platform.Devices
{
  #region Interfaces

  /// <summary>
  /// Interface of a device service provider to provide device services.
  /// </summary>
  public interface IDeviceServiceProvider
  {
    #region Methods

    /// <summary>
    /// Gets a flag indicating if this <see cref="IDeviceServiceProvider"/> can deliver
    /// a service of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    bool ProvidesService<T>() where T : class, IDeviceService;

    /// <summary>
    /// Gets the device service of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    T GetDeviceService<T>() where T : class, IDeviceService;

    /// <summary>
    /// Tries to get the device service of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    T TryGetDeviceService<T>() where T : class, IDeviceService;

    IList<TService> GetDeviceServices<TService>() where TService : IDeviceService;
    #endregion Methods
  }
  #endregion Interfaces
}
