using System.Collections.Generic;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
  /// <summary>
  /// Configuration class for OPC event mappings.
  /// </summary>
  public class OpcEventCategoryMappings
  {
    private DeviceEventType _defaultBaseCategory;

    private readonly EventCategoryMapping _defaultMapping = new EventCategoryMapping();

    private List<EventCategoryMapping> _mappings = new List<EventCategoryMapping>();

    /// <summary>
    /// Instantiates a mapping object.
    /// </summary>
    public OpcEventCategoryMappings()
    {
      _defaultMapping.BaseCategory = _defaultBaseCategory;
    }

    /// <summary>
    /// Default mapping for event severities.
    /// </summary>
    public DeviceEventType DefaultBaseCategory
    {
      get
      {
        return _defaultBaseCategory;
      }
      set
      {
        _defaultBaseCategory = value;
        _defaultMapping.BaseCategory = value;
      }
    }

    /// <summary>
    /// Collection of event mappings.
    /// </summary>
    public List<EventCategoryMapping> Mappings
    {
      get
      {
        return _mappings;
      }
      set
      {
        _mappings = value;
      }
    }

    /// <summary>
    /// Default mapping for event severities.
    /// </summary>
    public EventCategoryMapping DefaultMapping
    {
      get
      {
        return _defaultMapping;
      }
    }
  }
}
