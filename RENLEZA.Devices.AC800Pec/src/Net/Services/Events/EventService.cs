/*
 * Logs clear and resolve commands issued on devices, and builds event descriptors on request.
 * EventServiceLogger turns each command into one line on the plugin's ILogger.
 * TransientEventDataProvider creates a fresh descriptor for each query, filled from its arguments
 * and the manager's current device information.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
  /// <summary>
  /// A logger to deliver messages from device service via <see cref="ILogger"/>
  /// </summary>
  internal class EventServiceLogger : IEventServiceLogger
  {
    private readonly ILogger _logger;
    
    /// <summary>
    /// Constructs a new instance of EventServiceLogger.
    /// </summary>
    /// <param name="logger">Logger of plugin.</param>
    public EventServiceLogger(ILogger logger)
    {
      // Rejecting null here lets ClearEvents and ResolveEvents call _logger without checking it.
      if (logger == null)
      {
        throw new System.ArgumentNullException("logger");
      }
      _logger = logger;
    }

    public void ClearEvents(IDeviceInformation device)
    {
      // The message carries both the display name and the id, so two devices that share a name can
      // still be told apart in the log.
      var text = string.Format("Clear events command was executed for device '{0}'[{1}].", device.DeviceName, device.DeviceId);
      _logger.Log(text);
    }

    public void ResolveEvents(IDeviceInformation device)
    {
      var text = string.Format("Resolve events command was executed for device '{0}'[{1}].", device.DeviceName, device.DeviceId);
      _logger.Log(text);
    }
  }

  internal class TransientEventDataProvider : IEventMetaDataProvider
  {
    private readonly IDeviceManager _manager;
    public List<string> Tags { get { return _tags; } }
    private readonly List<string> _tags = new List<string>();

    public TransientEventDataProvider(IDeviceManager manager)
    {
      _manager = manager;
    }

    public virtual IDeviceEventDescriptor GetEvent(string sourceId, string qualifiedName)
    {
      // Only the two source ids "M/S" and "OPC" are accepted; any other id, including null, throws
      // before a descriptor is built.
      if (sourceId != "M/S" && sourceId != "OPC")
      {
        throw new System.ArgumentOutOfRangeException("sourceId", string.Format("Source ID '{0}' is unknown.", sourceId));
      }
      // A new descriptor is made on every call and nothing is cached, so Name just copies the
      // qualified name and the device information is read from the manager each time.
      var result = new DeviceEventDescriptor {
        SourceId = sourceId, 
        QualifiedName = qualifiedName, 
        Name = qualifiedName,
        DeviceInformation = _manager.GetDeviceInformation(),
      };
      return result;
    }

    public string GetEventDescription(string sourceId, string qualifiedName)
    {
      return "";
    }
  }
}
