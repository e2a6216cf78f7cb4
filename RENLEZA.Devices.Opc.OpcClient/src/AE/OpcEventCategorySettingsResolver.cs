/*
 * Picks the category mapping for an OPC event severity: the first entry in the configured list
 * whose IsMatch accepts it, or the default mapping when none does.
 */
using System;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
  internal class OpcEventCategorySettingsResolver
  {
    private readonly OpcEventCategoryMappings _mappings;

    public OpcEventCategorySettingsResolver( OpcEventCategoryMappings mappings )
    {
      if ( mappings == null ) {
        throw new ArgumentNullException( "mappings" );
      }
      _mappings = mappings;
    }

    public EventCategoryMapping ResolveSeverity( int severity )
    {
      // List order decides overlapping ranges, and later matches are never checked.
      foreach ( var mapping in _mappings.Mappings ) {
        if ( mapping.IsMatch( severity ) ) {
          return mapping;
        }
      }
      return _mappings.DefaultMapping;
    }
  }
}
