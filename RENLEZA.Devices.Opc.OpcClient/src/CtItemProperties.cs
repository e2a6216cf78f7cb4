using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;

namespace RENLEZA.Devices.Opc.OpcClient
{
  /// <summary>
  /// This class serves as an external representation of OPC Item properties.
  /// It implements the transformation from internal to CT format.
  /// </summary>
  public class CtItemProperties
  {
    internal CtItemProperties( ItemResult result )
    {
      Error = result.Error;
      if ( IsError ) {
        return;
      }
      
      DataType = DataTypeConverter.GetDPValueType( result.DataType, false );
      OpcDataType = result.DataType;
      AccessRight = ConvertAccessFlag( result.AccessRights.Value );
    }

    /// <summary>
    /// OPC method call result.
    /// </summary>
    public int Error { get; private set; }

    /// <summary>
    /// CT Property data type.
    /// </summary>
    public CTDataType DataType { get; internal set; }

    /// <summary>
    /// OPC Property data type.
    /// </summary>
    public Type OpcDataType { get; internal set; }

    /// <summary>
    /// CT Property data access class.
    /// </summary>
    public DPAccess AccessRight { get; internal set; }

    /// <summary>
    /// Indicates wheteher the OPC Item Property retrieval failed.
    /// </summary>
    public bool IsError { get { return Error != 0; } }

    /// <summary>
    /// Converts OPC access flag value to CT Data Point Access Type.
    /// </summary>
    /// <param name="rights">OPC Access rights. Can be read or read/write.</param>
    /// <returns>CT Access type.</returns>
    private static DPAccess ConvertAccessFlag( int rights )
    {
      switch ( rights ) {
        case 1:
          return DPAccess.ReadOnly;
        case 2:
          return DPAccess.Write;
        case 3:
          return DPAccess.ReadWrite;
      }
      return DPAccess.None;
    }
  }
}
