#region Using Directives

using System;
using System.Collections.Generic;
using RENLEZA.Core.Util;

#endregion

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Defines extension methods for CtDataType
  /// </summary>
  public static class CtDataTypeExtensions
  {
    /// <summary>
    /// Returns the minimum and maximum values that can be represented by the specified <see cref="CTDataType"/> data type.
    /// </summary>
    /// <param name="dataType">The data type whose minimum and maximum values to retrieve.</param>
    /// <returns>The range containing the minimum and maximum values of the specified data type.</returns>
    public static Range<double> GetMinMax(this CTDataType dataType)
    {
      double min, max;
      switch (dataType)
      {
        case CTDataType.SByte:
          min = sbyte.MinValue;
          max = sbyte.MaxValue;
          break;
        case CTDataType.Byte:
          min = byte.MinValue;
          max = byte.MaxValue;
          break;
        case CTDataType.Int16:
          min = short.MinValue;
          max = short.MaxValue;
          break;
        case CTDataType.UInt16:
          min = ushort.MinValue;
          max = ushort.MaxValue;
          break;
        case CTDataType.Int32:
          min = int.MinValue;
          max = int.MaxValue;
          break;
        case CTDataType.UInt32:
          min = uint.MinValue;
          max = uint.MaxValue;
          break;
        case CTDataType.Int64:
          min = long.MinValue;
          max = long.MaxValue;
          break;
        case CTDataType.UInt64:
          min = ulong.MinValue;
          max = ulong.MaxValue;
          break;
        case CTDataType.Single:
          min = float.MinValue;
          max = float.MaxValue;
          break;
        case CTDataType.Double:
          min = double.MinValue;
          max = double.MaxValue;
          break;
        default:
          throw new ArgumentException("Type not supported: " + dataType, "dataType");
      }

      return new Range<double>(min, max);
    }
  }

  /// <summary>
  /// Defines extensions methods for the <see cref="CTDataType"/> enumeration.
  /// </summary>
  public static class DpValueTypeExtensions
  {
    /// <summary>
    /// Returns true if the data type is an integer data type (not floating point, not string, not enumeration, not date/time).
    /// </summary>
    /// <param name="dataType">The data type.</param>
    /// <returns>True for integer data types, false for all others.</returns>
    public static bool IsIntegerType(this CTDataType dataType)
    {
      return dataType != CTDataType.Double &&
             dataType != CTDataType.Single &&
             dataType != CTDataType.String &&
             dataType != CTDataType.Enumeration &&
             dataType != CTDataType.DateTime;
    }

    /// <summary>
    /// Returns the length of the <see cref="CTDataType"/> in bits.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>Width in bits.</returns>
    public static int LengthInBits(this CTDataType type)
    {
      switch (type)
      {
        case CTDataType.Int16:
        case CTDataType.UInt16:
          return 16;
        case CTDataType.Int32:
        case CTDataType.UInt32:
        case CTDataType.Single:
        case CTDataType.Enumeration:
          return 32;
        case CTDataType.SByte:
        case CTDataType.Byte:
          return 8;
        case CTDataType.Boolean:
          return 1;
        case CTDataType.Int64:
        case CTDataType.UInt64:
        case CTDataType.Double:
        case CTDataType.DateTime:
          return 64;
        case CTDataType.Undefined:
          return 0;
        default:
          throw new ArgumentException("Call valid only for fixed-size types", "type");
      }
    }

    /// <summary>
    /// Returns true if the data type is a type with fixed size. Boolean is considered a fixed size type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>False for Undefined and String only, true otherwise.</returns>
    public static bool HasFixedSize(this CTDataType type)
    {
      switch (type)
      {
        case CTDataType.Undefined:
        case CTDataType.String:
          return false;
        default:
          return true;
      }
    }

    /// <summary>
    /// Returns all supported <see cref="CTDataType"/> values.
    /// </summary>
    /// <returns>All supported <see cref="CTDataType"/> values.</returns>
    public static IEnumerable<CTDataType> GetAllTypes()
    {
      return (CTDataType[]) Enum.GetValues(typeof (CTDataType));
    }
  }

  /// <summary>
  /// An event that contains an exception object.
  /// </summary>
  public class ExceptionEventArgs : EventArgs
  {
    private readonly Exception exception;

    /// <summary>
    /// The exception of this event.
    /// </summary>
    public Exception Exception
    {
      get { return exception; }
    }

    /// <summary>
    /// Initilizes a new instance of this class.
    /// </summary>
    /// <param name="exception">The exception of this event</param>
    public ExceptionEventArgs(Exception exception)
    {
      this.exception = exception;
    }
  }

  /// <summary>
  /// An event that contains an exception object as well as the requests that were not executed.
  /// </summary>
  /// <typeparam name="T">The type of the requests.</typeparam>
  public class RequestExceptionEventArgs<T> : ExceptionEventArgs
  {
    private readonly List<T> requests;

    /// <summary>
    /// The requests that were not executed.
    /// </summary>
    public List<T> Requests
    {
      get { return requests; }
    }

    /// <summary>
    /// Initilizes a new instance of this class.
    /// </summary>
    /// <param name="exception">The exception of this event</param>
    /// <param name="requests">The requests that were not executed.</param>
    public RequestExceptionEventArgs(Exception exception, List<T> requests)
      : base(exception)
    {
      this.requests = requests;
    }
  }
}
