using System;

namespace RENLEZA.Core.Platform._Model.Devices.Services
{
  /// <summary>
  /// Defines the behavior of a service provider of an implementation of <see cref="IService"/>.
  /// </summary>
  public interface IServiceProvider : IDisposable
  {
    /// <summary>
    /// Gets the event that is fired upon addition of a service to the service provider.
    /// </summary>
    event EventHandler<ServiceEventArgs> ServiceAdded;

    /// <summary>
    /// Gets the event that is fired upon removal of a service from the service provider.
    /// </summary>
    event EventHandler<ServiceEventArgs> ServiceRemoved;

    /// <summary>
    /// Gets a specific service of the device service provider.
    /// </summary>
    T GetService<T>() where T : class, IService;
  }
}
