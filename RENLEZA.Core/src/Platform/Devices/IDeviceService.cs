using System;

namespace RENLEZA.Core.Platform.Devices
{

  /// <summary>
  /// Device service interface. A device service provides access to additional services and extends the feature spectrum.
  /// </summary>
  public interface IDeviceService : _Model.Devices.Services.IService, IDisposable
  {
    string DeviceId { get; }

    /// <summary>
    /// When set to <c>true</c>, the device manager will react if a connection is lost
    /// and automatically reconnect.
    /// </summary>
    bool IsAutoRestarted { get; }

    void InitService(IDeviceManager deviceManager);
  }
}
