using System;
using System.Linq;
using OpcRcw;

namespace RENLEZA.Devices.Opc.OpcClient
{
  /// <summary>
  ///   Returns available OPC servers sorted by OPC access type.
  /// </summary>
  public static class OpcConnectionStringsResolver
  {
    /// <summary>
    ///   Returns list of available OPC DA servers.
    /// </summary>
    public static string[] GetDaConnectionStrings()
    {
      return EnumerateServers( Utils.CATID_OPCDAServer20 );
    }

    /// <summary>
    ///   Returns list of available OPC AE servers.
    /// </summary>
    public static string[] GetAeConnectionStrings()
    {
      return EnumerateServers( Utils.CATID_OPCAEServer10 );
    }

    private static string[] EnumerateServers( params Guid[] catids )
    {
      using ( var enumerator = new ServerEnumerator() ) {
        enumerator.Connect();
        var availableServers = enumerator.GetAvailableServers( catids );
        return availableServers.Select( server => server.ProgId ).ToArray();
      }
    }
  }
}
