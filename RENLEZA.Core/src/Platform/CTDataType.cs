namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Specifies the data type of a device data point or a file entry.
  /// </summary>
  public enum CTDataType
  {
    /// <summary>
    /// No data type specified.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// Denotes a Boolean type.
    /// </summary>
    Boolean,
    /// <summary>
    /// Denotes an 8-Bit signed integer type.
    /// </summary>
    SByte,
    /// <summary>
    /// Denotes an 8-Bit unsigned integer type.
    /// </summary>
    Byte,
    /// <summary>
    /// Denotes a 16-Bit signed integer type.
    /// </summary>
    Int16,
    /// <summary>
    /// Denotes a 16-Bit unsigned integer type.
    /// </summary>
    UInt16,
    /// <summary>
    /// Denotes a 32-Bit signed integer type.
    /// </summary>
    Int32,
    /// <summary>
    /// Denotes a 32-Bit unsigned integer type.
    /// </summary>
    UInt32,
    /// <summary>
    /// Denotes a 64-Bit signed integer type.
    /// </summary>
    Int64,
    /// <summary>
    /// Denotes a 64-Bit unsigned integer type.
    /// </summary>
    UInt64,
    /// <summary>
    /// Denotes a single precision floating point type.<br />
    /// This is the default floating point type.
    /// </summary>
    Single,
    /// <summary>
    /// Denotes a double precision floating point type.
    /// </summary>
    Double,
    /// <summary>
    /// Denotes a <see cref="System.String"/> type.
    /// </summary>
    String,
    /// <summary>
    /// Denotes an Enumeration type.
    /// </summary>
    Enumeration,
    /// <summary>
    /// Denotes a <see cref="System.DateTime"/> type.
    /// </summary>
    DateTime,
    /// <summary>
    /// Denotes a type the device reports but the tool cannot handle.
    /// </summary>
    NotSupported,
    Pointer,
    Param,
    Struct,
    BitField_8,
    BitField_16,
    BitField_32,
    SOE_8,
    SOE_16,
    SOE_32
  }
}
