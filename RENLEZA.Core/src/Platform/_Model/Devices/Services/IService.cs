using System;

namespace RENLEZA.Core.Platform._Model.Devices.Services
{
  /// <summary>
  /// Basic interface specification of a device service.
  /// </summary>
  public interface IService
  {
    bool IsAvailable { get; }

    event EventHandler<AvailabilityChangedEventArgs> AvailabilityChanged;    
  }
}
