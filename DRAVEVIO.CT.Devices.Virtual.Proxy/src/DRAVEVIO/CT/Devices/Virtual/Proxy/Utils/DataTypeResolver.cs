/*
 * Gives per-type metadata for the DataTypes values (byte size, default, min and max) and builds
 * converters that write a double into a byte array at an offset, most significant byte first.
 * DataTypeSize returns 0 for any type it does not list. MinValue, MaxValue and DetermineConverter
 * throw ArgumentOutOfRangeException for those types instead. A converter writes DataTypeSize(type)
 * bytes starting at the given index, so the caller must leave that much room.
 */
using System;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    public class DataTypeResolver : IDataTypeResolver
    {
        /// <summary>
        /// Each size equals the number of bytes the matching converter writes: Int16 fills bytes[i]
        /// and bytes[i+1], giving 2. Boolean takes one byte.
        /// </summary>
        public UInt32 DataTypeSize(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.SoapDtUnsignedInt8: return 1;
                case DataTypes.SoapDtInt8: return 1;
                case DataTypes.SoapDtUnsignedInt16: return 2;
                case DataTypes.SoapDtInt16: return 2;
                case DataTypes.SoapDtUnsignedInt32: return 4;
                case DataTypes.SoapDtInt32: return 4;
                case DataTypes.SoapDtSingle: return 4;
                case DataTypes.SoapDtDouble: return 8;
                case DataTypes.SoapDtBoolean: return 1;
                default: return 0;
            }
        }

        public Double DefaultValue(DataTypes dataType)
        {
            // Always 0 for every type, including unknown ones, which do not throw here.
            return 0;
        }

        public Double MinValue(DataTypes dataType)
        {
            // Limits come back as doubles. Single.MinValue and Double.MinValue are the most
            // negative finite values, not the smallest positive ones. Boolean spans 0 to 1.
            switch (dataType)
            {
                case DataTypes.SoapDtUnsignedInt8: return Byte.MinValue;
                case DataTypes.SoapDtInt8: return SByte.MinValue;
                case DataTypes.SoapDtUnsignedInt16: return UInt16.MinValue;
                case DataTypes.SoapDtInt16: return Int16.MinValue;
                case DataTypes.SoapDtUnsignedInt32: return UInt32.MinValue;
                case DataTypes.SoapDtInt32: return Int32.MinValue;
                case DataTypes.SoapDtSingle: return Single.MinValue;
                case DataTypes.SoapDtDouble: return Double.MinValue;
                case DataTypes.SoapDtBoolean: return 0;
                default: throw new ArgumentOutOfRangeException("dataType");
            }
        }

        public Double MaxValue(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.SoapDtUnsignedInt8: return Byte.MaxValue;
                case DataTypes.SoapDtInt8: return SByte.MaxValue;
                case DataTypes.SoapDtUnsignedInt16: return UInt16.MaxValue;
                case DataTypes.SoapDtInt16: return Int16.MaxValue;
                case DataTypes.SoapDtUnsignedInt32: return UInt32.MaxValue;
                case DataTypes.SoapDtInt32: return Int32.MaxValue;
                case DataTypes.SoapDtSingle: return Single.MaxValue;
                case DataTypes.SoapDtDouble: return Double.MaxValue;
                case DataTypes.SoapDtBoolean: return 1;
                default: throw new ArgumentOutOfRangeException("dataType");
            }
        }

        public Action<Byte[], Int32, Double> DetermineConverter(DataTypes dataType)
        {
            // The Convert.ToXxx calls round to the nearest integer, with halves going to even (2.5
            // becomes 2, 3.5 becomes 4). They throw OverflowException when the value is out of
            // range, for example 300 for Int8.
            switch (dataType)
            {
                case DataTypes.SoapDtInt8 :
                    // The cast keeps the two's complement bits, so -1 is stored as 0xFF.
                    return (bytes, i, signal) => { bytes[i] = (Byte)Convert.ToSByte(signal); };

                case DataTypes.SoapDtUnsignedInt8:
                    return (bytes, i, signal) => { bytes[i] = Convert.ToByte(signal); };

                case DataTypes.SoapDtInt16:
                    return (bytes, i, signal) =>
                               {
                                   // 258 is 0x0102, which gives bytes[i]=0x01 and bytes[i+1]=0x02.
                                   // -2 is 0xFFFE, which gives 0xFF and then 0xFE.
                                   var value = Convert.ToInt16(signal);

                                   bytes[i] = (Byte)(value >> 8);
                                   bytes[i + 1] = (Byte)(value & 0xFF);
                               };

                case DataTypes.SoapDtUnsignedInt16:
                    return (bytes, i, signal) =>
                    {
                        var value = Convert.ToUInt16(signal);

                        bytes[i] = (Byte)(value >> 8);
                        bytes[i + 1] = (Byte)(value & 0xFF);
                    };

                case DataTypes.SoapDtInt32:
                    return (bytes, i, signal) =>
                    {
                        // 0x01020304 is written as 01 02 03 04. The masks pick out each byte,
                        // whatever the sign.
                        var value = Convert.ToInt32(signal);

                        bytes[i] = (Byte)(value >> 24);
                        bytes[i + 1] = (Byte)((value & 0x00FF0000) >> 16);
                        bytes[i + 2] = (Byte)((value & 0x0000FF00) >> 8);
                        bytes[i + 3] = (Byte)((value & 0x000000FF));
                    };

                case DataTypes.SoapDtUnsignedInt32:
                    return (bytes, i, signal) =>
                    {
                        var value = Convert.ToUInt32(signal);

                        bytes[i] = (Byte)(value >> 24);
                        bytes[i + 1] = (Byte)((value & 0x00FF0000) >> 16);
                        bytes[i + 2] = (Byte)((value & 0x0000FF00) >> 8);
                        bytes[i + 3] = (Byte)((value & 0x000000FF));
                    };

                case DataTypes.SoapDtBoolean:
                    // Only 0.0 and -0.0 give 0. Every other value, NaN included, gives 1.
                    return (bytes, i, signal) => { bytes[i] = (Byte)(signal.Equals(0) ? 0 : 1); };

                case DataTypes.SoapDtSingle:
                    return (bytes, i, signal) =>
                    {
                        // BitConverter uses the host's byte order. On a little-endian host the
                        // reversal puts the most significant byte first, as in the integer cases,
                        // so 1.0f gives 3F 80 00 00.
                        var data = BitConverter.GetBytes(Convert.ToSingle(signal));
                        bytes[i] = data[3];
                        bytes[i + 1] = data[2];
                        bytes[i + 2] = data[1];
                        bytes[i + 3] = data[0];
                    };

                case DataTypes.SoapDtDouble:
                    return (bytes, i, signal) =>
                    {
                        // The same reversal for eight bytes: on a little-endian host, 1.0 gives 3F
                        // F0 00 00 00 00 00 00.
                        var data = BitConverter.GetBytes(signal);
                        bytes[i] = data[7];
                        bytes[i + 1] = data[6];
                        bytes[i + 2] = data[5];
                        bytes[i + 3] = data[4];
                        bytes[i + 4] = data[3];
                        bytes[i + 5] = data[2];
                        bytes[i + 6] = data[1];
                        bytes[i + 7] = data[0];
                    };

                // Undefined has no converter, even though DataTypeSize returns 0 for it rather
                // than throwing.
                case DataTypes.SoapDtUndefined:
                default: throw new ArgumentOutOfRangeException("dataType");
            }
        }
    }
}
